// Stands in for the attributes and enums of the YAXLib package (XML serialisation), which is not
// served here. A small stand-in written for this repository; only what its callers use.
using System;

namespace YAXLib
{
    #region Enums

    /// <summary>
    /// How serious a problem is, such as an element missing on deserialisation.
    /// </summary>
    public enum YAXExceptionTypes
    {
        /// <summary>The problem is not reported.</summary>
        Ignore,

        /// <summary>The problem is a warning; thrown only under ThrowWarningsAndErrors.</summary>
        Warning,

        /// <summary>The problem is an error; thrown under either throwing policy.</summary>
        Error
    }

    /// <summary>
    /// Whether the serializer throws on problems or carries on.
    /// </summary>
    public enum YAXExceptionHandlingPolicies
    {
        /// <summary>
        /// Never throws for serialisation problems: a bad member is skipped, bad XML gives null.
        /// </summary>
        DoNotThrow,

        /// <summary>Throws for problems of type Error only.</summary>
        ThrowErrorsOnly,

        /// <summary>Throws for problems of type Warning or Error.</summary>
        ThrowWarningsAndErrors
    }

    /// <summary>
    /// How a collection member is written.
    /// </summary>
    public enum YAXCollectionSerializationTypes
    {
        /// <summary>One child element per item, each item written in full.</summary>
        Recursive,

        /// <summary>All items as one text value, separated by SeparateBy.</summary>
        Serially
    }

    /// <summary>
    /// Serialisation options.
    /// </summary>
    [Flags]
    public enum YAXSerializationOptions
    {
        /// <summary>
        /// Null members are left out of the XML. This stand-in never writes nulls, so the option
        /// only documents the callers' intent.
        /// </summary>
        DontSerializeNullObjects = 1
    }

    #endregion

    #region Attributes

    /// <summary>
    /// Gives the element (or XML attribute) name for a class, struct or member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface
        | AttributeTargets.Property | AttributeTargets.Field)]
    public class YAXSerializeAsAttribute : Attribute
    {
        /// <summary>
        /// Uses <paramref name="serializeAs"/> as the XML name.
        /// </summary>
        public YAXSerializeAsAttribute(string serializeAs)
        {
            SerializeAs = serializeAs;
        }

        /// <summary>
        /// The XML name.
        /// </summary>
        public string SerializeAs { get; private set; }
    }

    /// <summary>
    /// Writes a member with a simple value as an XML attribute of its class's element.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class YAXAttributeForClassAttribute : Attribute
    {
    }

    /// <summary>
    /// Leaves a member out of the XML in both directions.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class YAXDontSerializeAttribute : Attribute
    {
    }

    /// <summary>
    /// Says how a missing member is reported and what value it gets instead.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class YAXErrorIfMissedAttribute : Attribute
    {
        /// <summary>
        /// Reports a missing member as <paramref name="treatAs"/>.
        /// </summary>
        public YAXErrorIfMissedAttribute(YAXExceptionTypes treatAs)
        {
            TreatAs = treatAs;
        }

        /// <summary>
        /// How a missing member is reported.
        /// </summary>
        public YAXExceptionTypes TreatAs { get; private set; }

        /// <summary>
        /// The value a missing member gets, converted to the member's type; null keeps the value
        /// the constructor set.
        /// </summary>
        public object DefaultValue { get; set; }
    }

    /// <summary>
    /// Says how a collection member is written.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class YAXCollectionAttribute : Attribute
    {
        /// <summary>
        /// Writes the collection as <paramref name="serializationType"/>.
        /// </summary>
        public YAXCollectionAttribute(YAXCollectionSerializationTypes serializationType)
        {
            SerializationType = serializationType;
            SeparateBy = " ";
        }

        /// <summary>
        /// Recursive (one element per item) or Serially (one text value).
        /// </summary>
        public YAXCollectionSerializationTypes SerializationType { get; private set; }

        /// <summary>
        /// Element name of each item when Recursive; null names items after their type.
        /// </summary>
        public string EachElementName { get; set; }

        /// <summary>
        /// Separator of the items when Serially; a space by default.
        /// </summary>
        public string SeparateBy { get; set; }
    }

    #endregion
}
