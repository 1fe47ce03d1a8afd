using System.Runtime.CompilerServices;

#if NETFRAMEWORK
namespace System
{
    internal static class ArgumentNullExceptionPolyfill
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void ThrowIfNull<T>(
            T argument,
            [CallerArgumentExpression(nameof(argument))] string? paramName = null)
            where T : class
        {
            if (argument is null)
            {
                throw new ArgumentNullException(paramName);
            }
        }
    }
}
#endif
