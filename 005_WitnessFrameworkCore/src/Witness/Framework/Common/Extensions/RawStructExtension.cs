using System.Runtime.InteropServices;

namespace Witness.Framework.Common.Extensions
{
    /// <summary>
    /// Static class containing extension methods for converting between raw data (byte[]) and structs.
    /// </summary>
    public static class RawStructExtension
    {
        /// <summary>
        /// Converts an array of data to struct type T.
        /// </summary>
        /// <typeparam name="T">The struct type that the data represents.</typeparam>
        /// <param name="data">The array of data.</param>
        /// <returns>The data converted into struct T.</returns>
        public static T MarshalToObject<T>(this byte[] data) where T : struct
        {
            // Size is the unmanaged layout size of T. Only the first size bytes are read and extra
            // bytes are ignored. data must not be null.
            var size = Marshal.SizeOf(typeof(T));

            // We may be getting a truncated packet! So don't try to read it.
            if (size > data.Length)
            {
                return default(T);
            }

            // PtrToStructure reads from a pointer, so the bytes are staged in unmanaged memory and
            // released once the struct is built.
            var rawDataPtr = Marshal.AllocHGlobal(size);
			
            Marshal.Copy(data, 0x00, rawDataPtr, size);
					
            var temp = Marshal.PtrToStructure(rawDataPtr, typeof(T));
			
            Marshal.FreeHGlobal(rawDataPtr);
			
            return (T)temp;
        }

        /// <summary>
        /// Same as MarshalToObject, but a too-short array gives null instead of a zero-filled
        /// struct.
        /// </summary>
        public static T? MarshalToNullableObject<T>(this byte[] data) where T : struct
        {
            var size = Marshal.SizeOf(typeof(T));

            // We may be getting a truncated packet! So don't try to read it.
            if (size > data.Length)
            {
                return default(T?);
            }

            var rawDataPtr = Marshal.AllocHGlobal(size);

            Marshal.Copy(data, 0x00, rawDataPtr, size);

            var temp = Marshal.PtrToStructure(rawDataPtr, typeof(T));

            Marshal.FreeHGlobal(rawDataPtr);

            return (T)temp;
        }

    }
}
