/*
 * Defines a callback signature that takes a property name and returns nothing.
 */
namespace Witness.Framework.Common.Extensions
{
    public delegate void NotifyDelegate(string propertyName);
}
