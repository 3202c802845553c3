// Stands in for part of the MefContrib.Integration.Unity package (Unity registrations seen by
// MEF), which is not served here. A small stand-in written for this repository.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using Microsoft.Practices.Unity;

namespace MefContrib.Integration.Unity
{
    /// <summary>
    /// Offers a Unity container's registrations to MEF imports: an unnamed registration under its
    /// type's contract name, a named one under its name, both with the type's identity.
    /// </summary>
    public class UnityExportProvider : ExportProvider
    {
        private readonly IUnityContainer _container;

        /// <summary>
        /// Creates a provider over <paramref name="container"/>.
        /// </summary>
        public UnityExportProvider(IUnityContainer container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        /// <summary>
        /// Returns one export per registration satisfying <paramref name="definition"/>; each
        /// export resolves the registration from the container when its value is read.
        /// </summary>
        protected override IEnumerable<Export> GetExportsCore(ImportDefinition definition, AtomicComposition atomicComposition)
        {
            var exports = new List<Export>();
            foreach (var registration in _container.Registrations)
            {
                var type = registration.RegisteredType;
                var name = registration.Name;
                var exportDefinition = new ExportDefinition(name ?? AttributedModelServices.GetContractName(type),
                    new Dictionary<string, object>
                    {
                        { CompositionConstants.ExportTypeIdentityMetadataName, AttributedModelServices.GetTypeIdentity(type) }
                    });
                if (definition.IsConstraintSatisfiedBy(exportDefinition))
                {
                    exports.Add(new Export(exportDefinition, () => _container.Resolve(type, name)));
                }
            }
            return exports;
        }
    }

    /// <summary>
    /// Supplies a Unity container with the exports of a MEF composition container.
    /// </summary>
    public class CompositionContainerExtension : UnityContainerExtension
    {
        private readonly CompositionContainer _composition;

        /// <summary>
        /// Creates an extension over <paramref name="composition"/>.
        /// </summary>
        public CompositionContainerExtension(CompositionContainer composition)
        {
            _composition = composition ?? throw new ArgumentNullException(nameof(composition));
        }

        /// <summary>
        /// Looks for an export with contract name <paramref name="name"/> (or the type's contract
        /// name when null) and the identity of <paramref name="type"/>, and creates the first one.
        /// </summary>
        public override bool TryResolve(IUnityContainer container, Type type, string name, out object instance)
        {
            var import = new ContractBasedImportDefinition(name ?? AttributedModelServices.GetContractName(type),
                AttributedModelServices.GetTypeIdentity(type), null, ImportCardinality.ZeroOrMore, false, false,
                CreationPolicy.Any);
            var export = _composition.GetExports(import).FirstOrDefault();
            instance = export?.Value;
            return export != null;
        }
    }
}
