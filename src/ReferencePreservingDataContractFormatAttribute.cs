using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Ralrolio.Evolution.Laboral.WCF;

/// <summary>
/// Serializes the operation's messages with object references preserved, so graphs whose
/// objects are reached twice (agreements with their categories and extra pays) are sent once.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class ReferencePreservingDataContractFormatAttribute : Attribute, IOperationBehavior
{
    public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters)
    {
    }

    public void ApplyClientBehavior(OperationDescription description, ClientOperation proxy)
    {
        // WCF is enumerating description.Behaviors here, so the client's formatter is built on a copy of
        // the operation that holds the reference-preserving serializer.
        var copy = new OperationDescription(description.Name, description.DeclaringContract) { SyncMethod = description.SyncMethod };
        foreach (var message in description.Messages)
            copy.Messages.Add(message);
        foreach (var knownType in description.KnownTypes)
            copy.KnownTypes.Add(knownType);
        Apply(copy);
        ((IOperationBehavior)copy.Behaviors.Find<DataContractSerializerOperationBehavior>()).ApplyClientBehavior(copy, proxy);
    }

    public void ApplyDispatchBehavior(OperationDescription description, DispatchOperation dispatch)
    {
        Apply(description);
    }

    public void Validate(OperationDescription description)
    {
    }

    /// <summary>
    /// Puts the reference-preserving serializer in place of the operation's data contract serializer.
    /// </summary>
    internal static void Apply(OperationDescription description)
    {
        var behavior = description.Behaviors.Find<DataContractSerializerOperationBehavior>();
        if (behavior is ReferencePreservingDataContractSerializerOperationBehavior)
            return;
        if (behavior != null)
            description.Behaviors.Remove(behavior);
        description.Behaviors.Add(new ReferencePreservingDataContractSerializerOperationBehavior(description));
    }

    private class ReferencePreservingDataContractSerializerOperationBehavior : DataContractSerializerOperationBehavior
    {
        public ReferencePreservingDataContractSerializerOperationBehavior(OperationDescription description)
            : base(description)
        {
        }

        public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            return new DataContractSerializer(type, name, ns, knownTypes, int.MaxValue, false, true, null);
        }

        public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
        {
            return new DataContractSerializer(type, name, ns, knownTypes, int.MaxValue, false, true, null);
        }
    }
}
