using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// The platform's log manager: the log file and loggers named after the calling source file.
    /// </summary>
    public interface IQualaraLogManager
    {
        string LogFilePath { get; }

        IQualaraLogger GetLog([CallerFilePath] string callerFilePath = "");

        IEnumerable<string> GetLogFiles();
    }
}
