// Stand-in for the maker's X.CommLib (not served by any registry): the logging members that
// HtmlGather calls, written from their callers.
using System;

namespace X.CommLib.Logs
{
    public delegate void LoggingEventHandler(object sender, LoggingEventArgs e);

    public class LoggingEventArgs : EventArgs
    {
        public LoggingEventArgs(string message, Exception exception)
        {
            Message = message;
            Exception = exception;
        }

        public string Message { get; private set; }
        public Exception Exception { get; private set; }
    }

    public interface IWorkLoggingInterface
    {
        event LoggingEventHandler OnLogginEvent;
    }

    /// <summary>
    /// Base of the classes that report their work through OnLogginEvent.
    /// </summary>
    public class NormalLogginger : IWorkLoggingInterface
    {
        public event LoggingEventHandler OnLogginEvent;

        protected void PostLoggingMessage(string message, Exception exception)
        {
            PostLoggingMessage(this, new LoggingEventArgs(message, exception));
        }

        /// <summary>
        /// Hands on an event raised elsewhere, so it can serve as another logger's handler.
        /// </summary>
        protected void PostLoggingMessage(object sender, LoggingEventArgs e)
        {
            var handler = OnLogginEvent;
            if (handler != null)
                handler(sender, e);
        }
    }
}
