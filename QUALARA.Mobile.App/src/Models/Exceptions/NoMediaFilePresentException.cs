using System;

namespace QUALARA.Mobile.App.Models.Exceptions
{
    /// <summary>
    /// The camera gave no picture (the user cancelled or no file was written).
    /// </summary>
    public class NoMediaFilePresentException : Exception
    {
        public NoMediaFilePresentException() : base("No media file present")
        {
        }
    }
}
