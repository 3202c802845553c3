// Stands in for the MefContrib.Integration.Unity package (RegisterCatalog), which is not served
// here. A small stand-in written for this repository: only the members its callers use.
using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using Microsoft.Practices.Unity;

namespace MefContrib.Integration.Unity
{
    /// <summary>
    /// Joins a MEF catalog to a Unity container.
    /// </summary>
    public static class UnityContainerExtensions
    {
        /// <summary>
        /// Makes the exports of <paramref name="catalog"/> resolvable from <paramref name="container"/>
        /// (by contract name, or by the type's contract for unnamed resolves), with the parts' imports
        /// supplied from the container's registrations. The catalog is read at each resolve, so parts
        /// added to it later (e.g. to an <see cref="AggregateCatalog"/>) are seen too.
        /// </summary>
        /// <param name="container">The container to extend.</param>
        /// <param name="catalog">The catalog whose exports the container supplies.</param>
        /// <param name="isThreadSafe">Passed to the <see cref="CompositionContainer"/> built over the catalog.</param>
        /// <returns>The container.</returns>
        public static IUnityContainer RegisterCatalog(this IUnityContainer container, ComposablePartCatalog catalog, bool isThreadSafe)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }
            if (catalog == null)
            {
                throw new ArgumentNullException(nameof(catalog));
            }
            var composition = new CompositionContainer(catalog, isThreadSafe, new UnityExportProvider(container));
            return container.AddExtension(new CompositionContainerExtension(composition));
        }
    }
}
