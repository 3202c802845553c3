using System.IO;
using ProtoBuf;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Extensions
{
    /// <summary>
    /// Static class containing protobuf extension methods.
    /// </summary>
    public static class ProtobufExtension
    {
        /// <summary>
        /// Converts an IProtobuf object to and array.
        /// </summary>
        /// <param name="data">The IProtobuf object to convert.</param>
        /// <returns>The converted object as an array of bytes.</returns>
        public static byte[] ToProtobufBytes(this IProtobuf data)
        {
            // Any serialisation exception is discarded and an empty array is returned instead.
            // Protobuf also writes an empty array for a message with no fields set, so an empty
            // result does not by itself mean failure.
            try
            {
                using (var stream = new MemoryStream())
                {
                    Serializer.Serialize(stream, data);
                    return stream.ToArray();
                }
            }
            catch (System.Exception e)
            {
                e.ToString();
            }

            return new byte[] {};
        }

        /// <summary>
        /// Converts a byte representation of data back to the original type.
        /// </summary>
        /// <typeparam name="T">The type of object to be converted to.</typeparam>
        /// <param name="data">The data to be converted.</param>
        /// <returns>A new object of type T.</returns>
        public static T FromProtobufBytes<T>(this byte[] data)
        {
            // Any failure, including null or malformed data, returns default(T), which is null for
            // reference types.
            try
            {
                using (var stream = new MemoryStream(data))
                {
                    return Serializer.Deserialize<T>(stream);
                }
            }
            catch (System.Exception e)
            {
                e.ToString();
            }
			
            return default(T);
        }
    }
}
