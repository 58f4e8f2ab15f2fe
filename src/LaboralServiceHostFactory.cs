/*
 * Hosts the labour WCF service with instances taken from the Unity container. The string overload
 * turns the activation name into a type and passes it to the Type overload, which builds the host,
 * attaches ContainerInstanceBehavior and applies the reference-preserving serializer to the marked
 * operations. Once the host opens, every service object is resolved as ILaboralService.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Evolution.Laboral.WCF.Services.Interface;
using Unity;

namespace Ralrolio.Evolution.Laboral.WCF;

/// <summary>
/// Hosts LaboralService, which has no parameterless constructor: each call gets the instance
/// that ContainerBootstrapper.Container builds.
/// </summary>
public class LaboralServiceHostFactory : ServiceHostFactory
{
    public override ServiceHostBase CreateServiceHost(string constructorString, Uri[] baseAddresses)
    {
        // constructorString is looked up as a type name in this factory's own assembly; with
        // throwOnError true, an unknown name throws instead of passing null on.
        return CreateServiceHost(typeof(LaboralServiceHostFactory).Assembly.GetType(constructorString, true), baseAddresses);
    }

    protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
    {
        var host = new ServiceHost(serviceType, baseAddresses);
        // Service behaviors in the description run when the host opens, so adding this one before
        // the caller opens the host lets ApplyDispatchBehavior find the channel dispatchers.
        host.Description.Behaviors.Add(new ContainerInstanceBehavior());
        // Mono's contract description leaves out the operation behaviors that the contract's methods carry as
        // attributes, so the operations marked [ReferencePreservingDataContractFormat] get their serializer here.
        foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
            foreach (OperationDescription operation in endpoint.Contract.Operations)
                if (operation.SyncMethod.IsDefined(typeof(ReferencePreservingDataContractFormatAttribute), false))
                    ReferencePreservingDataContractFormatAttribute.Apply(operation);
        return host;
    }

    /// <summary>
    /// Acts both as the service behavior and as the instance provider that the behavior installs;
    /// it holds no state, so one object serves every endpoint.
    /// </summary>
    private class ContainerInstanceBehavior : IServiceBehavior, IInstanceProvider
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        /// <summary>
        /// Replaces WCF's default instance creation, which needs a parameterless constructor, on
        /// every endpoint of every channel dispatcher.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
                foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
                    endpointDispatcher.DispatchRuntime.InstanceProvider = this;
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public object GetInstance(InstanceContext instanceContext)
        {
            // Resolves the interface rather than the hosted type, so WCF receives whatever the
            // container maps ILaboralService to, and that mapping must exist before the first
            // request.
            return ContainerBootstrapper.Container.Resolve<ILaboralService>();
        }

        public object GetInstance(InstanceContext instanceContext, Message message)
        {
            return GetInstance(instanceContext);
        }

        public void ReleaseInstance(InstanceContext instanceContext, object instance)
        {
        }
    }
}
