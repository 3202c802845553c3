/*
 * Byte-backed test outcome; no member is 0, so the default value matches none of them.
 */
namespace Witness.Framework.Common.Radars
{
    public enum TestResult : byte
    {
        Cancelled = 2,
        Fail = 4,
        Pass = 1,
        Warning = 3
    }
}
