// Stands in for the Microsoft.Practices.Unity 2.x package (IUnityContainer), which is not served
// here. A small stand-in written for this repository: only the members its callers use.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// A dependency injection container: type mappings, instances and resolution.
    /// </summary>
    public interface IUnityContainer
    {
        /// <summary>
        /// The registrations made so far, one per registered type and name.
        /// </summary>
        IEnumerable<ContainerRegistration> Registrations { get; }

        /// <summary>
        /// Maps <typeparamref name="TFrom"/> to <typeparamref name="TTo"/>, built through its
        /// constructor on each resolve.
        /// </summary>
        IUnityContainer RegisterType<TFrom, TTo>() where TTo : TFrom;

        /// <summary>
        /// Registers <typeparamref name="T"/> as a type built through its constructor on each resolve.
        /// </summary>
        IUnityContainer RegisterType<T>();

        /// <summary>
        /// Registers <paramref name="instance"/> as the value returned for <typeparamref name="T"/>.
        /// </summary>
        IUnityContainer RegisterInstance<T>(T instance);

        /// <summary>
        /// Registers <paramref name="instance"/> as the value returned for <typeparamref name="T"/>
        /// under <paramref name="name"/>.
        /// </summary>
        IUnityContainer RegisterInstance<T>(string name, T instance);

        /// <summary>
        /// Resolves the default (unnamed) <typeparamref name="T"/>.
        /// </summary>
        T Resolve<T>();

        /// <summary>
        /// Resolves <typeparamref name="T"/> registered or exported under <paramref name="name"/>.
        /// </summary>
        T Resolve<T>(string name);

        /// <summary>
        /// Resolves <paramref name="type"/> under <paramref name="name"/> (null for the default).
        /// </summary>
        object Resolve(Type type, string name);

        /// <summary>
        /// Adds an extension consulted for types and names the container has no registration for.
        /// </summary>
        IUnityContainer AddExtension(UnityContainerExtension extension);
    }

    /// <summary>
    /// One registration of a container: the registered type and its name.
    /// </summary>
    public class ContainerRegistration
    {
        /// <summary>
        /// Creates a registration.
        /// </summary>
        public ContainerRegistration(Type registeredType, string name)
        {
            RegisteredType = registeredType;
            Name = name;
        }

        /// <summary>
        /// The type asked for when resolving.
        /// </summary>
        public Type RegisteredType { get; private set; }

        /// <summary>
        /// The registration's name, null for the default one.
        /// </summary>
        public string Name { get; private set; }
    }

    /// <summary>
    /// Supplies objects the container has no registration for (e.g. from a MEF catalog).
    /// </summary>
    public abstract class UnityContainerExtension
    {
        /// <summary>
        /// Tries to supply <paramref name="type"/> under <paramref name="name"/> (null for the
        /// default); returns false when this extension has nothing for it.
        /// </summary>
        public abstract bool TryResolve(IUnityContainer container, Type type, string name, out object instance);
    }
}
