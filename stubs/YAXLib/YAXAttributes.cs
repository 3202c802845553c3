// Stands in for the attributes and enums of the YAXLib package (XML serialisation), which is not
// served here. A small stand-in written for this repository; only what its callers use.
using System;

namespace YAXLib
{
    /// <summary>
    /// How serious a problem is, such as a member missing from the XML. The callers pass it with
    /// DoNotThrow, under which no problem is reported.
    /// </summary>
    public enum YAXExceptionTypes
    {
        /// <summary>Not reported.</summary>
        Ignore,
        /// <summary>A warning.</summary>
        Warning,
        /// <summary>An error.</summary>
        Error
    }

    /// <summary>Whether the serializer throws on problems or carries on.</summary>
    public enum YAXExceptionHandlingPolicies
    {
        /// <summary>Never throws: a bad member is skipped, bad XML gives null.</summary>
        DoNotThrow
    }

    /// <summary>How a collection member is written.</summary>
    public enum YAXCollectionSerializationTypes
    {
        /// <summary>One child element per item, each item written in full.</summary>
        Recursive,
        /// <summary>All items as one text value, separated by spaces.</summary>
        Serially
    }

    /// <summary>Serialisation options.</summary>
    [Flags]
    public enum YAXSerializationOptions
    {
        /// <summary>Null members are left out; this stand-in never writes nulls anyway.</summary>
        DontSerializeNullObjects = 1
    }

    /// <summary>Gives the XML name of a class, struct or member.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface
        | AttributeTargets.Property)]
    public class YAXSerializeAsAttribute : Attribute
    {
        /// <summary>Uses <paramref name="serializeAs"/> as the XML name.</summary>
        public YAXSerializeAsAttribute(string serializeAs)
        {
            SerializeAs = serializeAs;
        }

        /// <summary>The XML name.</summary>
        public string SerializeAs { get; private set; }
    }

    /// <summary>
    /// Writes a member with a simple value as an XML attribute of its class's element.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class YAXAttributeForClassAttribute : Attribute
    {
    }

    /// <summary>Leaves a member out of the XML, both ways.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class YAXDontSerializeAttribute : Attribute
    {
    }

    /// <summary>
    /// Says what value a member missing from the XML gets instead.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class YAXErrorIfMissedAttribute : Attribute
    {
        /// <summary>
        /// <paramref name="treatAs"/>, how a missing member would be reported, is not used: under
        /// DoNotThrow nothing is reported.
        /// </summary>
        public YAXErrorIfMissedAttribute(YAXExceptionTypes treatAs)
        {
        }

        /// <summary>
        /// Value of a missing member, converted to its type; null keeps the constructor's value.
        /// </summary>
        public object DefaultValue { get; set; }
    }

    /// <summary>Says how a collection member is written.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class YAXCollectionAttribute : Attribute
    {
        /// <summary>Writes the collection as <paramref name="serializationType"/>.</summary>
        public YAXCollectionAttribute(YAXCollectionSerializationTypes serializationType)
        {
            SerializationType = serializationType;
        }

        /// <summary>Recursive (one element per item) or Serially (one text value).</summary>
        public YAXCollectionSerializationTypes SerializationType { get; private set; }

        /// <summary>
        /// Name of each item's element when Recursive; null names items after their type.
        /// </summary>
        public string EachElementName { get; set; }

        /// <summary>
        /// Separator of the items when Serially. The callers give a space, the only separator the
        /// serializer writes (it reads items separated by any white space).
        /// </summary>
        public string SeparateBy { get; set; }
    }
}
