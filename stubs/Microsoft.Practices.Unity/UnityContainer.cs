// Stands in for the Microsoft.Practices.Unity 2.x package (UnityContainer), which is not served
// here. A small stand-in written for this repository: only the members its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// A dependency injection container. Resolution order for a type and name: a registered
    /// instance, then a type mapping (resolved again as the mapped type), then the extensions,
    /// then the type's own constructor when it is a concrete class.
    /// </summary>
    public class UnityContainer : IUnityContainer
    {
        private readonly object _sync = new object();
        private readonly Dictionary<(Type, string), Type> _mappings = new Dictionary<(Type, string), Type>();
        private readonly Dictionary<(Type, string), object> _instances = new Dictionary<(Type, string), object>();
        private readonly List<UnityContainerExtension> _extensions = new List<UnityContainerExtension>();

        /// <summary>
        /// The registrations made so far, one per registered type and name.
        /// </summary>
        public IEnumerable<ContainerRegistration> Registrations
        {
            get
            {
                lock (_sync)
                {
                    return _mappings.Keys.Union(_instances.Keys).Select(k => new ContainerRegistration(k.Item1, k.Item2)).ToList();
                }
            }
        }

        /// <summary>
        /// Maps <typeparamref name="TFrom"/> to <typeparamref name="TTo"/>, built through its
        /// constructor on each resolve.
        /// </summary>
        public IUnityContainer RegisterType<TFrom, TTo>() where TTo : TFrom
        {
            lock (_sync)
            {
                _mappings[(typeof(TFrom), null)] = typeof(TTo);
            }
            return this;
        }

        /// <summary>
        /// Registers <typeparamref name="T"/> as a type built through its constructor on each resolve.
        /// </summary>
        public IUnityContainer RegisterType<T>()
        {
            return RegisterType<T, T>();
        }

        /// <summary>
        /// Registers <paramref name="instance"/> as the value returned for <typeparamref name="T"/>.
        /// </summary>
        public IUnityContainer RegisterInstance<T>(T instance)
        {
            return RegisterInstance(null, instance);
        }

        /// <summary>
        /// Registers <paramref name="instance"/> as the value returned for <typeparamref name="T"/>
        /// under <paramref name="name"/>. An instance wins over a type mapping for the same type.
        /// </summary>
        public IUnityContainer RegisterInstance<T>(string name, T instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(instance));
            }
            lock (_sync)
            {
                _instances[(typeof(T), name)] = instance;
            }
            return this;
        }

        /// <summary>
        /// Resolves the default (unnamed) <typeparamref name="T"/>.
        /// </summary>
        public T Resolve<T>()
        {
            return (T)Resolve(typeof(T), null);
        }

        /// <summary>
        /// Resolves <typeparamref name="T"/> registered or exported under <paramref name="name"/>.
        /// </summary>
        public T Resolve<T>(string name)
        {
            return (T)Resolve(typeof(T), name);
        }

        /// <summary>
        /// Resolves <paramref name="type"/> under <paramref name="name"/> (null for the default).
        /// Throws <see cref="InvalidOperationException"/> when it cannot be resolved; exceptions from
        /// the extensions and constructors propagate unchanged.
        /// </summary>
        public object Resolve(Type type, string name)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }
            Type mapped;
            UnityContainerExtension[] extensions;
            lock (_sync)
            {
                if (_instances.TryGetValue((type, name), out var instance))
                {
                    return instance;
                }
                _mappings.TryGetValue((type, name), out mapped);
                extensions = _extensions.ToArray();
            }
            if (mapped != null && mapped != type)
            {
                return Resolve(mapped, name);
            }
            if (mapped == null)
            {
                foreach (var extension in extensions)
                {
                    if (extension.TryResolve(this, type, name, out var supplied))
                    {
                        return supplied;
                    }
                }
            }
            if (type.IsAbstract || type.IsInterface)
            {
                throw new InvalidOperationException($"Resolution of {Describe(type, name)} failed: it has no registration "
                    + "or export and cannot be constructed.");
            }
            return Construct(type);
        }

        /// <summary>
        /// Adds an extension consulted for types and names the container has no registration for.
        /// </summary>
        public IUnityContainer AddExtension(UnityContainerExtension extension)
        {
            lock (_sync)
            {
                _extensions.Add(extension ?? throw new ArgumentNullException(nameof(extension)));
            }
            return this;
        }

        private object Construct(Type type)
        {
            // The public constructor with the most parameters is used, each parameter resolved
            // (unnamed) from this container.
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null)
            {
                throw new InvalidOperationException($"Resolution of {Describe(type, null)} failed: it has no public constructor.");
            }
            var arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType, null)).ToArray();
            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        private static string Describe(Type type, string name)
        {
            return name == null ? $"type {type}" : $"type {type} named \"{name}\"";
        }
    }
}
