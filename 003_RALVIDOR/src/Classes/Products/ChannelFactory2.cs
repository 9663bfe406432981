using System;
using System.Net;
using System.ServiceModel;

namespace RALVIDOR.Classes.Products
{
    /// <summary>
    /// A WCF channel to a service whose contract is known only at run time (a component's
    /// dependencies, and the engine chooser, ping each component through its own contract): the
    /// endpoint configuration names the binding, the address is the component's endpoint, and
    /// operations are invoked by name.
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

        /// <summary>
        /// The channel authenticates with the given Windows credentials (impersonation).
        /// </summary>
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
