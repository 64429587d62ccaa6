/*
 * Checks DelegateErrorReportService: a string report reaches the first callback given to the
 * constructor, and the overloads whose callbacks were given as null throw NotSupportedException.
 */
using System;
using Core.Infrastructure.ErrorReportService;
using Xunit;

namespace FeedReader.Tests
{
    public class ErrorReportServiceTests
    {
        [Fact]
        public void AReportReachesTheCallbackGivenForIt()
        {
            string reported = null;
            IErrorReportService service = new DelegateErrorReportService(message => reported = message, null, null);

            service.Report("Cannot load articles");

            Assert.Equal("Cannot load articles", reported);
        }

        [Fact]
        public void AnOverloadWithoutCallbackThrows()
        {
            // Only the string callback is given here.
            IErrorReportService service = new DelegateErrorReportService(message => { }, null, null);

            Assert.Throws<NotSupportedException>(() => service.Report(new Exception("x")));
            Assert.Throws<NotSupportedException>(() => service.Report("x", new Exception("x")));
        }
    }
}
