/*
 * Contract for reporting a message, an exception, or both together.
 */
using System;

namespace Core.Infrastructure.ErrorReportService {
    public interface IErrorReportService {
        void Report(string message);
        void Report(string message, Exception exception);
        void Report(Exception exception);
    }
}
