using System;
using System.Net;
using System.ServiceModel;
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Services
{
    /// <summary>
    /// A WCF client channel for a service contract known only at run time: the ChannelFactory of the
    /// contract type over the named endpoint configuration and address, with Windows credentials
    /// when given. InvokeMethod calls a contract operation by name on the created channel.
    /// </summary>
    public class ChannelFactoryService : IChannelFactoryService
    {
        private readonly Type _contractType;
        private readonly string _configurationName;
        private readonly string _endpoint;
        private readonly NetworkCredential _credential;
        private object _channel;

        public ChannelFactoryService(Type contractType, string configurationName, string endpoint, NetworkCredential credential = null)
        {
            _contractType = contractType;
            _configurationName = configurationName;
            _endpoint = endpoint;
            _credential = credential;
        }

        public object CreateChannel()
        {
            var factoryType = typeof(ChannelFactory<>).MakeGenericType(_contractType);
            var factory = (ChannelFactory)Activator.CreateInstance(factoryType, _configurationName, new EndpointAddress(_endpoint));
            if (_credential != null)
            {
                factory.Credentials.Windows.ClientCredential = _credential;
            }

            _channel = factoryType.GetMethod("CreateChannel", Type.EmptyTypes).Invoke(factory, null);
            return _channel;
        }

        public object InvokeMethod(string methodName, object[] args)
        {
            return _contractType.GetMethod(methodName).Invoke(_channel ?? CreateChannel(), args);
        }
    }
}
