using System.Runtime.InteropServices;
using System.Security;

namespace Witness.Framework.Common.Win32
{
    public static class Kernel32
    {
        /// <summary>
        /// Name of the native library used for the import below.
        /// </summary>
        private const string KERNEL32 = "kernel32.dll";

        // http://msdn.microsoft.com/en-us/library/windows/desktop/ms686352(v=vs.85).aspx
        // Basically a 0 byte C++ while() {} spin lock, to allow CPU time to be given up
        [DllImport(KERNEL32)]
        [SuppressUnmanagedCodeSecurity]
        public static extern bool SwitchToThread();
    }
}
