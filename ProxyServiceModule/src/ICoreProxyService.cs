/*
 * Contract for starting an operation with a completion callback and untyped parameters.
 */
using System;
using Core.Infrastructure.Settings;

namespace Core.ProxyService
{
    public interface ICoreProxyService
    {
        void BeginOperation(Action operationCompletedCallback, object someParams);
    }
}
