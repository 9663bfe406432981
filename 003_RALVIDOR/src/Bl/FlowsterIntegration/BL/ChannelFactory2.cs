using System;
using System.Net;
using System.ServiceModel;

namespace RALVIDOR.Bl.FlowsterIntegration.BL
{
    /// <summary>
    /// A WCF channel to a service whose contract type is known only at run time (ComponentBase pings
    /// each dependency through its own contract): the endpoint configuration names the binding, the
    /// address is the dependency's endpoint, operations are invoked by name. With credentials, the
    /// channel signs in as that Windows user.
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
                CreateChannel();
            return contractType.GetMethod(operationName).Invoke(channel, arguments);
        }
    }
}
