/*
 * Implements error reporting by forwarding each Report overload to a delegate given at
 * construction, so callers plug in their own handling without a new class.
 */
using System;

namespace Core.Infrastructure.ErrorReportService {
    public class DelegateErrorReportService : IErrorReportService {
        Action<string> reportMessage;
        Action<Exception> reportException;
        Action<string, Exception> reportMessageException;
        /// <summary>
        /// Only the message delegate must be passed; the other two default to null, which leaves
        /// their overloads unsupported.
        /// </summary>
        public DelegateErrorReportService(Action<string> reportMessage, Action<Exception> reportException = null, Action<string,Exception> reportMessageException = null) {
            this.reportMessage = reportMessage;
            this.reportException = reportException;
            this.reportMessageException = reportMessageException;
	}
        public void Report(string message) {
            if (reportMessage != null) {
                reportMessage(message);
            } else {
                // A missing delegate is not skipped silently: the overload throws
                // NotSupportedException.
                throw new NotSupportedException();
            }
        }
        public void Report(string message, Exception exception) {
            if (reportMessageException != null) {
                reportMessageException(message, exception);
            } else {
                throw new NotSupportedException();
            }
        }
        public void Report(Exception exception) {
            if (reportException != null) {
                reportException(exception);
            } else {
                throw new NotSupportedException();
            }
        }
    }
}
