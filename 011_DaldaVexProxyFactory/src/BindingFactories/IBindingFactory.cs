/*
 * Contract for choosing the transport: a binding built from optional timeouts, plus the path
 * suffix that Proxy appends to endpoint addresses.
 */
using System;
using System.ServiceModel.Channels;

namespace DaldaVex.ProxyFactory.BindingFactories
{
    public interface IBindingFactory
    {
        Binding GetBinding(
            TimeSpan? openTimeout = default,
            TimeSpan? closeTimeout = default,
            TimeSpan? sendTimeout = default,
            TimeSpan? receiveTimeout = default);

        string GetSuffix();
    }
}
