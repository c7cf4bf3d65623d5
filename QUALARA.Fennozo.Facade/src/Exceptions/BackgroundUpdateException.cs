/*
 * Exception type that pairs a message with the exception that caused it.
 */
using System;

namespace QUALARA.Fennozo.Facade.Exceptions
{
    public class BackgroundUpdateException : Exception
    {
        /// <summary>
        /// Passes both arguments unchanged to the base Exception constructor.
        /// </summary>
        public BackgroundUpdateException(string message, Exception exception)
            : base(message, exception)
        {
        }
    }
}
