/*
 * Adapts an NLog.Logger to the app's IQualaraLogger interface, passing the message and format
 * arguments through at the matching level. The exception overloads log the exception itself. When
 * it wraps an inner exception, they also log the innermost one from GetBaseException, so the root
 * cause appears next to the outer wrapper.
 */
using System;
using System.Linq;
using QUALARA.Mobile.App.Interfaces;

namespace QUALARA.Mobile.App.Droid
{
    public class NLogLogger : IQualaraLogger
    {
        NLog.Logger _log;

        public NLogLogger(NLog.Logger log)
        {
            _log = log;
        }

        public void Debug(string text, params object[] args)
        {
            _log.Debug(text, args);
        }

        /// <summary>
        /// GetBaseException follows InnerException to the end of the chain. For A wrapping B
        /// wrapping C, this logs A, then "Base exception:", then C; B is not logged on its own.
        /// </summary>
        public void Error(Exception ex)
        {
            _log.Error(ex);
            if (ex.InnerException != null)
            {
                _log.Error("Base exception:");
                _log.Error(ex.GetBaseException());
            }
        }

        public void Error(Exception ex, string text, params object[] args)
        {
            _log.Error(text, args);
            Error(ex);
        }

        /// <summary>
        /// Any Exception objects among the format arguments are then logged in full through
        /// Error(Exception), each after the message.
        /// </summary>
        public void Error(string text, params object[] args)
        {
            _log.Error(text, args);

            args.Where(arg => arg is Exception).Select(arg => (Exception)arg).ToList().ForEach(ex => Error(ex));
        }

        public void Error(string text, Exception exception, params object[] args)
        {
            _log.Error(exception, text, args);
            Error(exception);
        }

        public void Fatal(string text, params object[] args)
        {
            _log.Fatal(text, args);
        }

        public void Fatal(string text, Exception ex, params object[] args)
        {
            _log.Fatal(text);
            _log.Fatal(ex);
            if (ex.InnerException != null)
            {
                _log.Fatal("Base exception:");
                _log.Fatal(ex.GetBaseException());
            }
        }

        public void Info(string text, params object[] args)
        {
            _log.Info(text, args);
        }

        public void Trace(string text, params object[] args)
        {
            _log.Trace(text, args);
        }

        public void Warn(string text, params object[] args)
        {
            _log.Warn(text, args);
        }

        public void Warn(Exception ex, string text, params object[] args)
        {
            _log.Warn(text, args);
            _log.Warn(ex);
            if (ex.InnerException != null)
            {
                _log.Warn("Base exception:");
                _log.Warn(ex.GetBaseException());
            }
        }
    }
}
