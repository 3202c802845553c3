using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Witness.Framework.Common.Galvaza.TrackerParam
{
    /// <summary>
    /// Encapsulates a block of configuration items, just so 
    /// we can group conceptually related settings together into named blocks
    /// </summary>
    public class Config : ICloneable
    {
        /// <summary>
        /// A shallow copy, so nested config objects stay shared between the original and the clone.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        protected string StringFormatProperties(IReflect type, IEnumerable<string> filter = null)
        {
            var sb = new StringBuilder();

            // Lists public instance properties alphabetically, skipping the names in filter, with
            // one "Name = [value]" line each. Values are read through GetType(), so a derived
            // type's overrides apply.
            type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(pi => pi.Name)
                .Where(n => filter == null || !filter.Contains(n))
                .OrderBy(n => n)
                .ToList()
                .ForEach(n => sb.AppendFormat("{0} = [{1}]\r\n", n, GetType().GetProperty(n).GetValue(this, null)));

            return sb.ToString();
        }
    }
}
