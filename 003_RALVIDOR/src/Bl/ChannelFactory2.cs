using System;
using System.Net;
using System.ServiceModel;

namespace RALVIDOR.Bl.FlowsterIntegration.BL
{
    /// <summary>
    /// A WCF channel to a service whose contract is known only at run time (ComponentBase pings each
    /// client endpoint of its configuration through the contract type found in the calling
    /// assembly): the endpoint configuration names the binding, the address is the component's
    /// endpoint, optional Windows credentials are sent, and operations are invoked by name.
    /// </summary>
    public class ChannelFactory2
    {
        private readonly Type contractType;
        private readonly ChannelFactory factory;
        private object channel;

        public ChannelFactory2(Type contractType, string endpointConfigurationName, string address)
        {
            this.contractType = contractType;
            Type factoryType = typeof(ChannelFactory<>).MakeGenericType(contractType);
            factory = (ChannelFactory)Activator.CreateInstance(factoryType, endpointConfigurationName, new EndpointAddress(address));
        }

        public ChannelFactory2(Type contractType, string endpointConfigurationName, string address, NetworkCredential credential)
            : this(contractType, endpointConfigurationName, address)
        {
            factory.Credentials.Windows.ClientCredential = credential;
        }

        public object CreateChannel()
        {
            channel = factory.GetType().GetMethod("CreateChannel", Type.EmptyTypes).Invoke(factory, null);
            return channel;
        }

        public object InvokeMethod(string operationName, object[] arguments)
        {
            if (channel == null)
            {
                CreateChannel();
            }
            return contractType.GetMethod(operationName).Invoke(channel, arguments);
        }
    }
}
