namespace Logger
{
    using System;
    using System.Collections;

    /// <summary>
    /// Error object logged by ExceptionLogger.LogErrorObj: a message, the exception behind it,
    /// and any nested Error or Exception objects.
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Text of the error.
        /// </summary>
        public string Message;

        /// <summary>
        /// Exception that caused the error, if any.
        /// </summary>
        public Exception InnerException;

        /// <summary>
        /// Nested items, each an Error or an Exception.
        /// </summary>
        public IEnumerable InnerError;
    }
}
