// Stands in for YAXSerializer of the YAXLib package (XML serialisation), which is not served here.
// A small stand-in written for this repository; only the members its callers use.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace YAXLib
{
    /// <summary>
    /// Writes objects of one type as XML and reads them back. The root element is named after the
    /// type (or its YAXSerializeAs name); public read/write properties become child elements, or
    /// XML attributes when marked YAXAttributeForClass, and are read back only in that form. Null
    /// values are never written, and a member missing from the XML keeps the value its constructor
    /// set unless YAXErrorIfMissed gives a DefaultValue. Nothing is thrown for bad XML or members
    /// (the callers' DoNotThrow policy).
    /// </summary>
    public class YAXSerializer
    {
        // Names the runtime type where the declared one (interface, abstract, base) does not.
        private const string RealTypeAttribute = "yaxlib_realtype";
        private const int MaxDepth = 64;
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly ConcurrentDictionary<Type, List<Member>> MemberCache =
            new ConcurrentDictionary<Type, List<Member>>();

        private readonly Type _type;
        private readonly List<object> _path = new List<object>();

        /// <summary>
        /// Creates a serializer for <paramref name="type"/>. <paramref name="defaultExceptionType"/>,
        /// how a missing member without YAXErrorIfMissed would be reported, is not used: under
        /// DoNotThrow nothing is reported.
        /// </summary>
        public YAXSerializer(Type type, YAXExceptionHandlingPolicies exceptionPolicy,
            YAXExceptionTypes defaultExceptionType)
        {
            _type = type ?? throw new ArgumentNullException(nameof(type));
        }

        /// <summary>
        /// As the three-argument constructor; nulls are never written, whatever the options.
        /// </summary>
        public YAXSerializer(Type type, YAXExceptionHandlingPolicies exceptionPolicy,
            YAXExceptionTypes defaultExceptionType, YAXSerializationOptions serializationOptions)
            : this(type, exceptionPolicy, defaultExceptionType)
        {
        }

        /// <summary>
        /// Returns <paramref name="obj"/> as XML text without a declaration; a null object gives
        /// an empty string.
        /// </summary>
        public string Serialize(object obj)
        {
            XElement root = ToElement(obj);
            return root == null ? string.Empty : root.ToString();
        }

        /// <summary>
        /// Writes <paramref name="obj"/> as a UTF-8 XML file at <paramref name="fileName"/>.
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
        /// Reads an object from XML text. Text that is not XML or a root that cannot be created
        /// gives null, and a member that cannot be read is skipped.
        /// </summary>
        public object Deserialize(string input)
        {
            return Read(() => XDocument.Parse(input, LoadOptions.PreserveWhitespace));
        }

        /// <summary>
        /// Reads an object from the XML file at <paramref name="fileName"/>, as Deserialize does;
        /// an unreadable file also gives null.
        /// </summary>
        public object DeserializeFromFile(string fileName)
        {
            return Read(() => XDocument.Load(fileName, LoadOptions.PreserveWhitespace));
        }

        private XElement ToElement(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            _path.Clear();
            var root = new XElement(ElementName(_type));
            WriteValue(root, obj, _type, null);
            return root;
        }

        private void WriteValue(XElement element, object value, Type declared,
            YAXCollectionAttribute collection)
        {
            Type type = value.GetType();
            if (type != declared && type != Nullable.GetUnderlyingType(declared))
            {
                element.SetAttributeValue(RealTypeAttribute,
                    type.FullName + ", " + type.Assembly.GetName().Name);
            }
            if (IsText(type, collection))
            {
                element.Value = ToText(value);
                return;
            }
            if (_path.Count >= MaxDepth || _path.Any(o => ReferenceEquals(o, value)))
            {
                return;
            }
            _path.Add(value);
            if (value is IEnumerable items)
            {
                foreach (object item in items.Cast<object>().Where(i => i != null))
                {
                    var child = new XElement(collection?.EachElementName ?? ElementName(item.GetType()));
                    WriteValue(child, item, ItemType(type), null);
                    element.Add(child);
                }
            }
            else
            {
                foreach (Member member in Members(type))
                {
                    object memberValue;
                    try
                    {
                        memberValue = member.Get(value);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    if (memberValue != null && member.IsAttribute)
                    {
                        element.SetAttributeValue(member.Name, ToText(memberValue));
                    }
                    else if (memberValue != null)
                    {
                        var child = new XElement(member.Name);
                        WriteValue(child, memberValue, member.Type, member.Collection);
                        element.Add(child);
                    }
                }
            }
            _path.RemoveAt(_path.Count - 1);
        }

        // Simple values with the invariant culture, a Serially collection as one space-separated text.
        private static string ToText(object value)
        {
            return value is IEnumerable items && !(value is string)
                ? string.Join(" ", items.Cast<object>().Where(i => i != null).Select(ToText))
                : value is double d ? d.ToString("R", Invariant)
                : value is float f ? f.ToString("R", Invariant)
                : value is DateTime time ? time.ToString("o", Invariant)
                : Convert.ToString(value, Invariant);
        }

        private object Read(Func<XDocument> load)
        {
            try
            {
                return ReadValue(load().Root, _type, null);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private object ReadValue(XElement element, Type declared, YAXCollectionAttribute collection)
        {
            XAttribute realType = element.Attribute(RealTypeAttribute);
            Type found = realType == null ? null : FindType(realType.Value);
            Type type = found != null && (declared.IsAssignableFrom(found)
                || found == Nullable.GetUnderlyingType(declared)) ? found : declared;
            if (IsText(type, collection))
            {
                return FromText(element.Value, type);
            }
            if (IsCollection(type))
            {
                var items = new List<object>();
                foreach (XElement child in element.Elements())
                {
                    try
                    {
                        items.Add(ReadValue(child, ItemType(type), null));
                    }
                    catch (Exception)
                    {
                    }
                }
                return MakeCollection(type, items);
            }
            object obj = Activator.CreateInstance(type, true);
            foreach (Member member in Members(type))
            {
                try
                {
                    XAttribute attribute = member.IsAttribute ? element.Attribute(member.Name) : null;
                    XElement child = member.IsAttribute ? null : element.Element(member.Name);
                    if (attribute != null)
                    {
                        member.Set(obj, FromText(attribute.Value, member.Type));
                    }
                    else if (child != null)
                    {
                        member.Set(obj, ReadValue(child, member.Type, member.Collection));
                    }
                    else if (member.Missed?.DefaultValue != null)
                    {
                        member.Set(obj, ConvertDefault(member.Missed.DefaultValue, member.Type));
                    }
                }
                catch (Exception)
                {
                }
            }
            return obj;
        }

        // A simple value, or a Serially collection's items separated by white space.
        private static object FromText(string text, Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (!IsSimple(plain))
            {
                string[] parts = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                return MakeCollection(type, parts.Select(p => FromText(p, ItemType(type))).ToList());
            }
            string s = text.Trim();
            return plain == typeof(string) ? text
                : plain.IsEnum ? Enum.Parse(plain, s, true)
                : plain == typeof(bool) ? s == "1" || (s != "0" && bool.Parse(s))
                : plain == typeof(DateTime) ? DateTime.Parse(s, Invariant, DateTimeStyles.RoundtripKind)
                : plain == typeof(Guid) ? Guid.Parse(s)
                : Convert.ChangeType(s, plain, Invariant);
        }

        private static object MakeCollection(Type type, List<object> items)
        {
            Type itemType = ItemType(type);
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
            MethodInfo add = result is IList
                ? typeof(IList).GetMethod("Add")
                : type.GetMethod("Add", new[] { itemType });
            items.ForEach(item => add.Invoke(result, new[] { item }));
            return result;
        }

        private static object ConvertDefault(object value, Type type)
        {
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            return plain.IsInstanceOfType(value) ? value
                : value is string text ? FromText(text, type)
                : plain.IsEnum ? Enum.ToObject(plain, value)
                : Convert.ChangeType(value, plain, Invariant);
        }

        private static Type FindType(string name)
        {
            Type type = null;
            try
            {
                type = Type.GetType(name, false);
            }
            catch (Exception)
            {
            }
            // Plug-in assemblies loaded from a path are found by full name among those loaded.
            int comma = name.LastIndexOf(", ", StringComparison.Ordinal);
            string fullName = comma > 0 ? name.Substring(0, comma) : name;
            return type ?? AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(fullName, false)).FirstOrDefault(t => t != null);
        }

        /// <summary>
        /// One serialised property of a type, with its YAX attributes.
        /// </summary>
        private sealed class Member
        {
            public Type Type;
            public string Name;
            public YAXCollectionAttribute Collection;
            public YAXErrorIfMissedAttribute Missed;
            public bool IsAttribute;
            public Func<object, object> Get;
            public Action<object, object> Set;
        }

        // Public properties with public get and set, base class ones first; of properties hidden
        // with new, the most derived one.
        private static List<Member> Members(Type type) => MemberCache.GetOrAdd(type, FindMembers);

        private static List<Member> FindMembers(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetGetMethod() != null && p.GetSetMethod() != null
                    && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name)
                .Select(g => g.OrderByDescending(p => Depth(p.DeclaringType)).First())
                .OrderBy(p => Depth(p.DeclaringType))
                .Where(p => Attr<YAXDontSerializeAttribute>(p, type) == null)
                .Select(p =>
                {
                    var member = new Member
                    {
                        Type = p.PropertyType,
                        Get = o => p.GetValue(o, null),
                        Set = (o, v) => p.SetValue(o, v, null),
                        Name = Attr<YAXSerializeAsAttribute>(p, type)?.SerializeAs ?? p.Name,
                        Collection = Attr<YAXCollectionAttribute>(p, type),
                        Missed = Attr<YAXErrorIfMissedAttribute>(p, type)
                    };
                    member.IsAttribute = IsText(member.Type, member.Collection)
                        && Attr<YAXAttributeForClassAttribute>(p, type) != null;
                    return member;
                })
                .ToList();
        }

        // The property's own attribute, or the one on the same-named property of an interface.
        private static T Attr<T>(PropertyInfo property, Type owner) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(property, typeof(T), true)
                ?? owner.GetInterfaces()
                    .SelectMany(i => i.GetProperties()).Where(p => p.Name == property.Name)
                    .Select(p => (T)Attribute.GetCustomAttribute(p, typeof(T), true))
                    .FirstOrDefault(a => a != null);
        }

        private static int Depth(Type type) => type == null ? 0 : 1 + Depth(type.BaseType);

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid);
        }

        private static bool IsCollection(Type type) =>
            type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);

        // Written as one text value: a simple value, or a Serially collection of simple items.
        private static bool IsText(Type type, YAXCollectionAttribute collection) =>
            IsSimple(type) || (collection?.SerializationType == YAXCollectionSerializationTypes.Serially
                && IsCollection(type) && IsSimple(ItemType(type)));

        private static Type ItemType(Type type)
        {
            Type enumerable = new[] { type }.Concat(type.GetInterfaces()).FirstOrDefault(
                i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return type.IsArray
                ? type.GetElementType()
                : enumerable?.GetGenericArguments()[0] ?? typeof(object);
        }

        private static string ElementName(Type type)
        {
            var attribute = (YAXSerializeAsAttribute)Attribute.GetCustomAttribute(
                type, typeof(YAXSerializeAsAttribute), false);
            return attribute?.SerializeAs ?? type.Name;
        }
    }
}
