using System;
using System.Linq;

namespace Witness.Framework.Core.Extensions
{
  public static class ArrayExtensions
  {
    /// <summary>
    /// Slice array method
    /// </summary>
    /// <typeparam name="T">Array type</typeparam>
    /// <param name="source">Source array</param>
    /// <param name="start">first index of slice</param>
    /// <param name="end">last index of slice</param>
    public static T[] Slice<T>(this T[] source, int start, int end)
    {
      if (end < 0)
      {
        end = source.Length + end + 1;
      }
      int length = end - start;
      T[] result = new T[length];
      Array.Copy(source, start, result, 0, length);
      return result;
    }
    
    /// <summary>
    /// Returns an array to IEnumerable of T (Any) and then converts the
    /// result to a comma seperated string
    /// </summary>
    public static string ToMsgString<T>(this T[] source)
    {
      // If the array is null, or  empty, then return a message
      if (source == null || !source.Any())
        return "Null or Empty list";

      // Join the list, returning comma seperated string
      return string.Join(",", source);
    }
  }
}
