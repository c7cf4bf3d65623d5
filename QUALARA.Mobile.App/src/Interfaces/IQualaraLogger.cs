/*
 * Logging contract with levels from Trace to Fatal, each taking a format text followed by its
 * arguments.
 */
using System;

namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// A named logger of the platform's log manager.
    /// </summary>
    public interface IQualaraLogger
    {
        void Trace(string text, params object[] args);
        void Debug(string text, params object[] args);
        void Info(string text, params object[] args);
        void Warn(string text, params object[] args);
        void Warn(Exception ex, string text, params object[] args);
        void Error(Exception ex);
        void Error(Exception ex, string text, params object[] args);
        void Error(string text, params object[] args);
        /// <summary>
        /// The exception comes after the text here, unlike the overload above. A call like
        /// Error("text", ex) binds to this overload, because Exception is more specific than
        /// object.
        /// </summary>
        void Error(string text, Exception exception, params object[] args);
        void Fatal(string text, params object[] args);
        void Fatal(string text, Exception ex, params object[] args);
    }
}
