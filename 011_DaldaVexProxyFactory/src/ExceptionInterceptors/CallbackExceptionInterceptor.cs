/*
 * Adapts a delegate to the interceptor interface and forwards each reported exception to it.
 */
using System;

namespace DaldaVex.ProxyFactory.ExceptionInterceptors
{
    public class CallbackExceptionInterceptor : IExceptionInterceptor
    {
        private readonly Action<Exception> _callback;

        public CallbackExceptionInterceptor(Action<Exception> callback)
        {
            // A null callback is stored as is; OnException then throws, and Proxy swallows that
            // inside IgnoreErrors.
            _callback = callback;
        }

        public void OnException(Exception exception)
        {
            _callback.Invoke(exception);
        }
    }
}
