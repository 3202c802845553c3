/*
 * Wraps string.IsNullOrEmpty as extension methods, with HasValue as its negation.
 */
namespace Witness.Framework.Common.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string instance)
        {
            return string.IsNullOrEmpty(instance);
        }

        public static bool HasValue(this string instance)
        {
            return !string.IsNullOrEmpty(instance);
        }
    }
}
