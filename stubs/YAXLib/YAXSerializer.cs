// Stands in for YAXSerializer of the YAXLib package (XML serialisation), which is not served here.
// A small stand-in written for this repository; only the members its callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace YAXLib
{
    /// <summary>
    /// Writes objects of one type as XML and reads them back. The root element is named after the
    /// type (or its YAXSerializeAs name); public read/write properties and public fields become
    /// child elements, or XML attributes when marked YAXAttributeForClass. Null values are never
    /// written, and a member missing from the XML keeps the value its constructor set unless
    /// YAXErrorIfMissed gives a DefaultValue.
    /// </summary>
    public class YAXSerializer
    {
        #region Fields

        /// <summary>
        /// XML attribute naming the runtime type where the declared type does not give it (an
        /// interface, abstract class, object or base class).
        /// </summary>
        private const string RealTypeAttribute = "yaxlib_realtype";

        private const int MaxDepth = 64;
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        private readonly Type _type;
        private readonly YAXExceptionHandlingPolicies _policy;
        private readonly YAXExceptionTypes _defaultExceptionType;
        private readonly List<object> _path = new List<object>();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a serializer for <paramref name="type"/>. <paramref name="defaultExceptionType"/>
        /// is how a missing member without YAXErrorIfMissed is reported.
        /// </summary>
        public YAXSerializer(Type type, YAXExceptionHandlingPolicies exceptionPolicy,
            YAXExceptionTypes defaultExceptionType)
        {
            _type = type ?? throw new ArgumentNullException(nameof(type));
            _policy = exceptionPolicy;
            _defaultExceptionType = defaultExceptionType;
        }

        /// <summary>
        /// As the three-argument constructor; nulls are never written, whatever the options.
        /// </summary>
        public YAXSerializer(Type type, YAXExceptionHandlingPolicies exceptionPolicy,
            YAXExceptionTypes defaultExceptionType, YAXSerializationOptions serializationOptions)
            : this(type, exceptionPolicy, defaultExceptionType)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns <paramref name="obj"/> as XML text (no declaration); a null object gives an
        /// empty string under DoNotThrow.
        /// </summary>
        public string Serialize(object obj)
        {
            XElement root = ToElement(obj);
            return root == null ? string.Empty : root.ToString();
        }

        /// <summary>
        /// Writes <paramref name="obj"/> as an UTF-8 XML file at <paramref name="fileName"/>.
        /// </summary>
        public void SerializeToFile(object obj, string fileName)
        {
            XElement root = ToElement(obj);
            if (root == null)
            {
                System.IO.File.WriteAllText(fileName, string.Empty);
                return;
            }
            new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(fileName);
        }

        /// <summary>
        /// Reads an object from XML text; under DoNotThrow, text that is not XML (or a root that
        /// cannot be created) gives null and a bad member is skipped.
        /// </summary>
        public object Deserialize(string input)
        {
            try
            {
                return FromElement(XDocument.Parse(input, LoadOptions.PreserveWhitespace).Root);
            }
            catch (Exception) when (_policy == YAXExceptionHandlingPolicies.DoNotThrow)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads an object from the XML file at <paramref name="fileName"/>; under DoNotThrow an
        /// unreadable file gives null.
        /// </summary>
        public object DeserializeFromFile(string fileName)
        {
            try
            {
                return FromElement(XDocument.Load(fileName, LoadOptions.PreserveWhitespace).Root);
            }
            catch (Exception) when (_policy == YAXExceptionHandlingPolicies.DoNotThrow)
            {
                return null;
            }
        }

        #endregion

        #region Writing

        private XElement ToElement(object obj)
        {
            if (obj == null)
            {
                if (_policy == YAXExceptionHandlingPolicies.DoNotThrow)
                {
                    return null;
                }
                throw new ArgumentNullException(nameof(obj));
            }
            _path.Clear();
            var root = new XElement(ElementName(_type));
            WriteValue(root, obj, _type, null);
            return root;
        }

        private void WriteValue(XElement element, object value, Type declared, YAXCollectionAttribute collection)
        {
            Type type = value.GetType();
            if (type != declared && type != Nullable.GetUnderlyingType(declared))
            {
                element.SetAttributeValue(RealTypeAttribute, TypeName(type));
            }
            if (IsSimple(type))
            {
                element.Value = ToText(value);
                return;
            }
            if (IsSerially(collection) && value is IEnumerable items)
            {
                element.Value = JoinSerially(items, collection);
                return;
            }
            if (_path.Count >= MaxDepth || _path.Any(o => ReferenceEquals(o, value)))
            {
                return;
            }
            _path.Add(value);
            try
            {
                if (value is IDictionary dictionary)
                {
                    Type[] keyValue = GenericArgs(type, typeof(IDictionary<,>)) ?? new[] { typeof(object), typeof(object) };
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        var item = new XElement(collection?.EachElementName ?? "KeyValuePair");
                        AddChild(item, "Key", entry.Key, keyValue[0]);
                        AddChild(item, "Value", entry.Value, keyValue[1]);
                        element.Add(item);
                    }
                }
                else if (value is IEnumerable sequence)
                {
                    Type itemType = ItemType(type);
                    foreach (object item in sequence)
                    {
                        if (item != null)
                        {
                            AddChild(element, collection?.EachElementName ?? ElementName(item.GetType()), item, itemType);
                        }
                    }
                }
                else
                {
                    WriteMembers(element, value, type);
                }
            }
            finally
            {
                _path.RemoveAt(_path.Count - 1);
            }
        }

        private void AddChild(XElement parent, string name, object value, Type declared)
        {
            if (value != null)
            {
                var child = new XElement(name);
                WriteValue(child, value, declared, null);
                parent.Add(child);
            }
        }

        private void WriteMembers(XElement element, object obj, Type type)
        {
            foreach (MemberInfo member in Members(type))
            {
                object value;
                try
                {
                    value = member is PropertyInfo p ? p.GetValue(obj, null) : ((FieldInfo)member).GetValue(obj);
                }
                catch (Exception) when (_policy == YAXExceptionHandlingPolicies.DoNotThrow)
                {
                    continue;
                }
                if (value == null)
                {
                    continue;
                }
                Type memberType = MemberType(member);
                var collection = Attr<YAXCollectionAttribute>(member, type);
                string name = Attr<YAXSerializeAsAttribute>(member, type)?.SerializeAs ?? member.Name;
                if (Attr<YAXAttributeForClassAttribute>(member, type) != null && IsText(memberType, collection))
                {
                    element.SetAttributeValue(name, IsSimple(memberType) ? ToText(value) : JoinSerially((IEnumerable)value, collection));
                }
                else
                {
                    var child = new XElement(name);
                    WriteValue(child, value, memberType, collection);
                    element.Add(child);
                }
            }
        }

        private static string JoinSerially(IEnumerable items, YAXCollectionAttribute collection)
        {
            return string.Join(collection?.SeparateBy ?? " ", items.Cast<object>().Where(i => i != null).Select(ToText));
        }

        private static string ToText(object value)
        {
            switch (value)
            {
                case double d:
                    return d.ToString("R", Invariant);
                case float f:
                    return f.ToString("R", Invariant);
                case DateTime dateTime:
                    return dateTime.ToString("o", Invariant);
                case DateTimeOffset offset:
                    return offset.ToString("o", Invariant);
                case TimeSpan span:
                    return span.ToString("c", Invariant);
                default:
                    return Convert.ToString(value, Invariant);
            }
        }

        #endregion

        #region Reading

        private object FromElement(XElement root)
        {
            object result = ReadValue(root, _type, null);
            if (result == null)
            {
                throw new InvalidOperationException("Could not read a " + _type.Name + " from the XML.");
            }
            return result;
        }

        private object ReadValue(XElement element, Type declared, YAXCollectionAttribute collection)
        {
            Type type = declared;
            XAttribute realType = element.Attribute(RealTypeAttribute);
            Type found = realType == null ? null : FindType(realType.Value);
            if (found != null && (declared.IsAssignableFrom(found) || found == Nullable.GetUnderlyingType(declared)))
            {
                type = found;
            }
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (IsSimple(plain))
            {
                return Parse(element.Value, plain);
            }
            if (IsSerially(collection) && IsCollection(type))
            {
                return SplitSerially(element.Value, type, collection);
            }
            if (typeof(IDictionary).IsAssignableFrom(type) || (type.IsInterface && GenericArgs(type, typeof(IDictionary<,>)) != null))
            {
                return ReadDictionary(element, type);
            }
            if (IsCollection(type))
            {
                Type itemType = ItemType(type);
                var items = new List<object>();
                foreach (XElement child in element.Elements())
                {
                    try
                    {
                        items.Add(ReadValue(child, itemType, null));
                    }
                    catch (Exception) when (_policy == YAXExceptionHandlingPolicies.DoNotThrow)
                    {
                    }
                }
                return MakeCollection(type, itemType, items);
            }
            object obj = Activator.CreateInstance(type, true);
            ReadMembers(element, obj, type);
            return obj;
        }

        private object ReadDictionary(XElement element, Type type)
        {
            Type[] keyValue = GenericArgs(type, typeof(IDictionary<,>)) ?? new[] { typeof(object), typeof(object) };
            var dictionary = (IDictionary)(type.IsInterface || type.IsAbstract
                ? Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyValue))
                : Activator.CreateInstance(type, true));
            foreach (XElement entry in element.Elements())
            {
                try
                {
                    XElement value = entry.Element("Value");
                    dictionary[ReadValue(entry.Element("Key"), keyValue[0], null)] =
                        value == null ? null : ReadValue(value, keyValue[1], null);
                }
                catch (Exception) when (_policy == YAXExceptionHandlingPolicies.DoNotThrow)
                {
                }
            }
            return dictionary;
        }

        private void ReadMembers(XElement element, object obj, Type type)
        {
            foreach (MemberInfo member in Members(type))
            {
                Type memberType = MemberType(member);
                var collection = Attr<YAXCollectionAttribute>(member, type);
                string name = Attr<YAXSerializeAsAttribute>(member, type)?.SerializeAs ?? member.Name;
                try
                {
                    // Either form is read, so a member written as an element or as an attribute
                    // is found whichever way it is marked now.
                    XAttribute attribute = IsText(memberType, collection) ? element.Attribute(name) : null;
                    XElement child = attribute == null ? element.Element(name) : null;
                    if (attribute != null)
                    {
                        SetValue(member, obj, TextValue(attribute.Value, memberType, collection));
                    }
                    else if (child != null)
                    {
                        SetValue(member, obj, ReadValue(child, memberType, collection));
                    }
                    else
                    {
                        var missed = Attr<YAXErrorIfMissedAttribute>(member, type);
                        if (missed?.DefaultValue != null)
                        {
                            SetValue(member, obj, ConvertDefault(missed.DefaultValue, memberType));
                        }
                        Report(missed?.TreatAs ?? _defaultExceptionType,
                            "'" + name + "' is missing from the XML of " + type.Name + ".");
                    }
                }
                catch (Exception) when (_policy == YAXExceptionHandlingPolicies.DoNotThrow)
                {
                }
            }
        }

        private void Report(YAXExceptionTypes kind, string message)
        {
            bool raise = _policy == YAXExceptionHandlingPolicies.ThrowWarningsAndErrors
                ? kind != YAXExceptionTypes.Ignore
                : _policy == YAXExceptionHandlingPolicies.ThrowErrorsOnly && kind == YAXExceptionTypes.Error;
            if (raise)
            {
                throw new InvalidOperationException(message);
            }
        }

        private static object TextValue(string text, Type type, YAXCollectionAttribute collection)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            return IsSimple(plain) ? Parse(text, plain) : SplitSerially(text, type, collection);
        }

        private static object SplitSerially(string text, Type type, YAXCollectionAttribute collection)
        {
            string separator = string.IsNullOrEmpty(collection?.SeparateBy) ? " " : collection.SeparateBy;
            string[] parts = separator.Trim().Length == 0
                ? text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                : text.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            Type itemType = ItemType(type);
            Type plain = Nullable.GetUnderlyingType(itemType) ?? itemType;
            return MakeCollection(type, itemType, parts.Select(p => Parse(p, plain)).ToList());
        }

        private static object MakeCollection(Type type, Type itemType, List<object> items)
        {
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(itemType, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }
                return array;
            }
            object result = type.IsInterface || type.IsAbstract
                ? Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType))
                : Activator.CreateInstance(type, true);
            MethodInfo add = result is IList ? null : type.GetMethod("Add", new[] { itemType });
            foreach (object item in items)
            {
                if (add == null)
                {
                    ((IList)result).Add(item);
                }
                else
                {
                    add.Invoke(result, new[] { item });
                }
            }
            return result;
        }

        private static object Parse(string text, Type type)
        {
            if (type == typeof(string))
            {
                return text;
            }
            if (type == typeof(char) && text.Length == 1)
            {
                return text[0];
            }
            string s = text.Trim();
            if (type.IsEnum)
            {
                return Enum.Parse(type, s, true);
            }
            if (type == typeof(bool))
            {
                return s == "1" || (s != "0" && bool.Parse(s));
            }
            if (type == typeof(DateTime))
            {
                return DateTime.Parse(s, Invariant, DateTimeStyles.RoundtripKind);
            }
            if (type == typeof(DateTimeOffset))
            {
                return DateTimeOffset.Parse(s, Invariant);
            }
            if (type == typeof(TimeSpan))
            {
                return TimeSpan.Parse(s, Invariant);
            }
            if (type == typeof(Guid))
            {
                return Guid.Parse(s);
            }
            return Convert.ChangeType(s, type, Invariant);
        }

        private static object ConvertDefault(object value, Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain.IsInstanceOfType(value))
            {
                return value;
            }
            if (value is string text)
            {
                return TextValue(text, type, null);
            }
            return plain.IsEnum ? Enum.ToObject(plain, value) : Convert.ChangeType(value, plain, Invariant);
        }

        private static Type FindType(string name)
        {
            try
            {
                Type type = Type.GetType(name, false);
                if (type != null)
                {
                    return type;
                }
            }
            catch (Exception)
            {
            }
            int comma = name.LastIndexOf(", ", StringComparison.Ordinal);
            string fullName = comma > 0 ? name.Substring(0, comma) : name;
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(fullName, false))
                .FirstOrDefault(t => t != null);
        }

        #endregion

        #region Reflection Helpers

        /// <summary>
        /// Public instance properties with public get and set, and public writable fields, base
        /// class members first; a member hidden with new gives way to the most derived one.
        /// </summary>
        private static IEnumerable<MemberInfo> Members(Type type)
        {
            IEnumerable<MemberInfo> properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetGetMethod() != null && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0);
            IEnumerable<MemberInfo> fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => !f.IsInitOnly && !f.IsLiteral);
            return properties.Concat(fields)
                .GroupBy(m => m.Name)
                .Select(g => g.OrderByDescending(m => Depth(m.DeclaringType)).First())
                .OrderBy(m => Depth(m.DeclaringType))
                .Where(m => Attr<YAXDontSerializeAttribute>(m, type) == null)
                .ToList();
        }

        /// <summary>
        /// The member's attribute of type T, or else the one on the same-named property of an
        /// interface that <paramref name="owner"/> implements.
        /// </summary>
        private static T Attr<T>(MemberInfo member, Type owner) where T : Attribute
        {
            var attribute = (T)Attribute.GetCustomAttribute(member, typeof(T), true);
            if (attribute != null || !(member is PropertyInfo))
            {
                return attribute;
            }
            return owner.GetInterfaces()
                .SelectMany(i => i.GetProperties())
                .Where(p => p.Name == member.Name)
                .Select(p => (T)Attribute.GetCustomAttribute(p, typeof(T), true))
                .FirstOrDefault(a => a != null);
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (Type t = type; t != null; t = t.BaseType)
            {
                depth++;
            }
            return depth;
        }

        private static Type MemberType(MemberInfo member)
        {
            return member is PropertyInfo p ? p.PropertyType : ((FieldInfo)member).FieldType;
        }

        private static void SetValue(MemberInfo member, object obj, object value)
        {
            if (member is PropertyInfo p)
            {
                p.SetValue(obj, value, null);
            }
            else
            {
                ((FieldInfo)member).SetValue(obj, value);
            }
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan)
                || type == typeof(Guid);
        }

        private static bool IsCollection(Type type)
        {
            return type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);
        }

        private static bool IsSerially(YAXCollectionAttribute collection)
        {
            return collection != null && collection.SerializationType == YAXCollectionSerializationTypes.Serially;
        }

        /// <summary>
        /// Whether a member of this type is written as one text value, so it can be an attribute.
        /// </summary>
        private static bool IsText(Type type, YAXCollectionAttribute collection)
        {
            return IsSimple(type) || (IsSerially(collection) && IsCollection(type) && IsSimple(ItemType(type)));
        }

        private static Type ItemType(Type type)
        {
            return type.IsArray ? type.GetElementType() : GenericArgs(type, typeof(IEnumerable<>))?[0] ?? typeof(object);
        }

        private static Type[] GenericArgs(Type type, Type openInterface)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == openInterface)
            {
                return type.GetGenericArguments();
            }
            Type found = type.GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == openInterface);
            return found?.GetGenericArguments();
        }

        private static string ElementName(Type type)
        {
            var attribute = (YAXSerializeAsAttribute)Attribute.GetCustomAttribute(type, typeof(YAXSerializeAsAttribute), false);
            if (attribute != null)
            {
                return attribute.SerializeAs;
            }
            if (type.IsArray)
            {
                return "ArrayOf" + ElementName(type.GetElementType());
            }
            int tick = type.Name.IndexOf('`');
            if (type.IsGenericType && tick > 0)
            {
                return type.Name.Substring(0, tick) + "Of"
                    + string.Join("And", type.GetGenericArguments().Select(ElementName));
            }
            return type.Name;
        }

        private static string TypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        #endregion
    }
}
