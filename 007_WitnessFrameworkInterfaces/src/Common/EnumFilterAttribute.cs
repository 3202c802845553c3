using System;
using Witness.Framework.Interfaces.Enums;

namespace Witness.Framework.Interfaces.Common
{
    /// <summary>
    /// Marks which kinds of device (trackers, cameras) an enum member applies to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumFilterAttribute : Attribute
    {
        public EnumFilterTypes Filter { get; set; }
    }
}
