/*
 * Contract for observers that Proxy notifies whenever a service call fails.
 */
using System;

namespace DaldaVex.ProxyFactory.ExceptionInterceptors
{
    public interface IExceptionInterceptor
    {
        void OnException(Exception exception);
    }
}
