/*
 * Holds a server's build string, version string and numeric version, set once through the
 * constructor and read-only from outside.
 */
namespace Witness.Framework.Common
{
    public class CpServerVersionInfo
    {
        public CpServerVersionInfo(string build, string version, uint number)
        {
            Build = build;
            Version = version;
            Number = number;
        }

        public string Build { get; private set; }
        public string Version { get; private set; }
        public uint Number { get; private set; }
    }
}
