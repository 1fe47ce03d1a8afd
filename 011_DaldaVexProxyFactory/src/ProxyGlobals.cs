/*
 * Holds process-wide settings that every Proxy call reads: headers added to each outgoing request,
 * the binding factory used to build clients, and the exception interceptors. Until it is replaced,
 * the binding factory is the unsecured WS-HTTP one.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using DaldaVex.ProxyFactory.BindingFactories;
using DaldaVex.ProxyFactory.ExceptionInterceptors;

namespace DaldaVex.ProxyFactory
{
    public static class ProxyGlobals
    {
        /// <summary>
        /// Read on every call; a per-call header with the same key takes precedence over the global
        /// one.
        /// </summary>
        public static readonly ConcurrentDictionary<string, string> GlobalHeaders = new ConcurrentDictionary<string, string>();

        internal static IBindingFactory BindingFactory { get; private set; }
        /// <summary>
        /// Guards ExceptionInterceptors, and Proxy takes the same lock while it notifies them.
        /// </summary>
        internal static readonly object ExceptionInterceptorsLock = new object();
        internal static readonly List<IExceptionInterceptor> ExceptionInterceptors = new List<IExceptionInterceptor>();

        static ProxyGlobals()
        {
            SetBindingFactory(new WsHttpBindingFactory());
        }

        public static void SetBindingFactory<TFactory>(TFactory factory)
            where TFactory : IBindingFactory
        {
            BindingFactory = factory;
        }

        public static void AddExceptionInterceptor(IExceptionInterceptor interceptor)
        {
            lock (ExceptionInterceptorsLock)
            {
                // There is no duplicate check: an interceptor added twice is notified twice, and
                // each Remove call drops one occurrence.
                ExceptionInterceptors.Add(interceptor);
            }
        }

        public static void RemoveExceptionInterceptor(IExceptionInterceptor interceptor)
        {
            lock (ExceptionInterceptorsLock)
            {
                ExceptionInterceptors.Remove(interceptor);
            }
        }

        public static void ClearExceptionInterceptor()
        {
            lock (ExceptionInterceptorsLock)
            {
                ExceptionInterceptors.Clear();
            }
        }
    }
}
