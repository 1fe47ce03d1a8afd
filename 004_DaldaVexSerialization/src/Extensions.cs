/*
 * Lets callers write obj.Serialize(serializer) or xml.Deserialize(serializer); each call goes
 * straight to the given XmlSerializer<T> with nothing added.
 */
namespace DaldaVex.Serialization
{
    public static class Extensions
    {
        public static string Serialize<TSource>(this TSource obj, XmlSerializer<TSource> serializer)
            where TSource : class =>
            serializer.Serialize(obj);

        public static T Deserialize<T>(this string serialized, XmlSerializer<T> serializer)
            where T : class =>
            serializer.Deserialize(serialized);
    }
}
