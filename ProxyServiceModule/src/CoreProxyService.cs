/*
 * Implements the proxy service contract and keeps the settings object supplied at construction in
 * a public property that callers may replace.
 */
using System;
using System.ComponentModel;
using Core.Infrastructure.Settings;

namespace Core.ProxyService
{
    public class CoreProxyService : ICoreProxyService
    {
        public ISettings Settings { get; set; }

        public CoreProxyService(ISettings settings)
        {
            Settings = settings;
        }

        public void BeginOperation(Action operationCompletedCallback, object someParams)
        {
        }

        private static void OperationCompleted(AsyncCompletedEventArgs e, Action operationCompletedCallback)
        {
            // The callback runs only when the completion arguments carry an error, so a successful
            // completion invokes nothing.
            if (e.Error != null)
            {
                operationCompletedCallback();
            }
        }
    }
}
