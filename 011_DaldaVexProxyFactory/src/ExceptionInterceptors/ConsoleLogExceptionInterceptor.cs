/*
 * Writes each intercepted exception, as its ToString text, to the console.
 */
using System;

namespace DaldaVex.ProxyFactory.ExceptionInterceptors
{
    public class ConsoleLogExceptionInterceptor : IExceptionInterceptor
    {
        public void OnException(Exception exception)
        {
            Console.WriteLine(exception);
        }
    }
}
