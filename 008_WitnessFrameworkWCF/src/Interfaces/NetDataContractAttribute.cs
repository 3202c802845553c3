using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Witness.Framework.WCF.Interfaces
{
    /// <summary>
    /// Operation behaviour: the marked operation serialises its parameters and return value with the
    /// <see cref="NetDataContractSerializer"/> instead of the <see cref="DataContractSerializer"/>, so the
    /// CLR types travel with the data and parameters declared as interfaces (IArea, ITrack ...) are read
    /// back as the classes that were sent.
    /// </summary>
    /// <remarks>
    /// The runtime enumerates an operation's behaviours while it calls them, so an operation's own
    /// behaviour list is never changed from here: its formatter is built from a copy of its description
    /// that holds the NetDataContractSerializer behaviour. The other marked operations of the contract get
    /// that behaviour in their lists, for formatters the runtime builds without calling the operation
    /// behaviours (Mono builds a duplex client's callback formatters that way).
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NetDataContractAttribute : Attribute, IOperationBehavior
    {
        #region IOperationBehavior Members

        /// <summary>
        /// Adds no binding parameters; puts the serializer behaviour into the contract's other marked operations.
        /// </summary>
        public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters)
        {
            ReplaceSerializerOfOtherOperations(description);
        }

        /// <summary>
        /// Gives the client side of the operation a message formatter that uses the NetDataContractSerializer.
        /// </summary>
        public void ApplyClientBehavior(OperationDescription description, ClientOperation proxy)
        {
            ReplaceSerializerOfOtherOperations(description);

            var serializerBehavior = CreateSerializerBehavior(description);

            // A serializer behaviour may keep a formatter that is already there.
            proxy.Formatter = null;
            ((IOperationBehavior)serializerBehavior).ApplyClientBehavior(
                DescriptionWithSerializer(description, serializerBehavior), proxy);
        }

        /// <summary>
        /// Gives the service side of the operation a message formatter that uses the NetDataContractSerializer.
        /// </summary>
        public void ApplyDispatchBehavior(OperationDescription description, DispatchOperation dispatch)
        {
            ReplaceSerializerOfOtherOperations(description);

            var serializerBehavior = CreateSerializerBehavior(description);

            // A serializer behaviour may keep a formatter that is already there.
            dispatch.Formatter = null;
            ((IOperationBehavior)serializerBehavior).ApplyDispatchBehavior(
                DescriptionWithSerializer(description, serializerBehavior), dispatch);
        }

        /// <summary>
        /// Checks nothing; puts the serializer behaviour into the contract's other marked operations.
        /// </summary>
        public void Validate(OperationDescription description)
        {
            ReplaceSerializerOfOtherOperations(description);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A NetDataContractSerializerOperationBehavior with the settings of the operation's current
        /// serializer behaviour, where it has one.
        /// </summary>
        private static NetDataContractSerializerOperationBehavior CreateSerializerBehavior(OperationDescription description)
        {
            var serializerBehavior = new NetDataContractSerializerOperationBehavior(description);

            var current = description.Behaviors.Find<DataContractSerializerOperationBehavior>();
            if (current != null)
            {
                serializerBehavior.MaxItemsInObjectGraph = current.MaxItemsInObjectGraph;
                serializerBehavior.IgnoreExtensionDataObject = current.IgnoreExtensionDataObject;
            }

            return serializerBehavior;
        }

        /// <summary>
        /// In every operation of the description's contract, except the description's own (whose behaviours
        /// are being enumerated), that is marked with this attribute: puts a NetDataContractSerializer
        /// behaviour in the place of its DataContractSerializer behaviour, or adds one where it has none.
        /// </summary>
        private static void ReplaceSerializerOfOtherOperations(OperationDescription description)
        {
            var contract = description.DeclaringContract;
            if (contract == null)
            {
                return;
            }

            foreach (var operation in contract.Operations)
            {
                if (operation == description || operation.Behaviors.Find<NetDataContractAttribute>() == null)
                {
                    continue;
                }

                var current = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (current is NetDataContractSerializerOperationBehavior)
                {
                    continue;
                }

                var replacement = CreateSerializerBehavior(operation);
                if (current == null)
                {
                    operation.Behaviors.Add(replacement);
                }
                else
                {
                    operation.Behaviors[operation.Behaviors.IndexOf(current)] = replacement;
                }
            }
        }

        /// <summary>
        /// A copy of the operation's description whose serializer behaviour is the given one, to build the
        /// operation's formatter from (the formatter may look its serializer behaviour up in the description).
        /// </summary>
        private static OperationDescription DescriptionWithSerializer(OperationDescription description,
            DataContractSerializerOperationBehavior serializerBehavior)
        {
            var copy = new OperationDescription(description.Name, description.DeclaringContract)
            {
                SyncMethod = description.SyncMethod,
                BeginMethod = description.BeginMethod,
                EndMethod = description.EndMethod
            };

            foreach (var message in description.Messages)
            {
                copy.Messages.Add(message);
            }

            foreach (var fault in description.Faults)
            {
                copy.Faults.Add(fault);
            }

            foreach (var knownType in description.KnownTypes)
            {
                copy.KnownTypes.Add(knownType);
            }

            foreach (var behavior in description.Behaviors)
            {
                if (!(behavior is DataContractSerializerOperationBehavior))
                {
                    copy.Behaviors.Add(behavior);
                }
            }

            copy.Behaviors.Add(serializerBehavior);

            return copy;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// DataContractSerializerOperationBehavior whose serializers are NetDataContractSerializers.
        /// </summary>
        private sealed class NetDataContractSerializerOperationBehavior : DataContractSerializerOperationBehavior
        {
            public NetDataContractSerializerOperationBehavior(OperationDescription description)
                : base(description)
            {
            }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
            {
                return new NetDataContractSerializer(name, ns, new StreamingContext(), MaxItemsInObjectGraph,
                    IgnoreExtensionDataObject, FormatterAssemblyStyle.Full, null);
            }

            public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
            {
                return new NetDataContractSerializer(name, ns, new StreamingContext(), MaxItemsInObjectGraph,
                    IgnoreExtensionDataObject, FormatterAssemblyStyle.Full, null);
            }
        }

        #endregion
    }
}
