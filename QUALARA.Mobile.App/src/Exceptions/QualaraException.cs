/*
 * An exception that carries an integer error code. Passing a null message lets the base Exception
 * supply its default text.
 */
using System;

namespace QUALARA.Mobile.App.Exceptions
{
    [Serializable]
    public class QualaraException : Exception
    {
        public int ErrorCode { get; }

        public QualaraException(int errorCode)
        {
            this.ErrorCode = errorCode;
        }

        public QualaraException(int errorCode, Exception innerException) : base(null, innerException)
        {
            this.ErrorCode = errorCode;
        }
    }
}
