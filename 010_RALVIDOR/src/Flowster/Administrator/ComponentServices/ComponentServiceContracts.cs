// Client contracts of the platform components the Administrator pings when it lists them
// (Settings, component status): each answers GetPlatformGuid, and the execution agent also
// returns its serialized status. The components' service side is not in this repository.

namespace RALVIDOR.Flowster.ClientsInterface
{
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "ClientsInterface.IClientsService")]
    public interface IClientsService
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IClientsService/GetPlatformGuid", ReplyAction = "http://tempuri.org/IClientsService/GetPlatformGuidResponse")]
        string GetPlatformGuid();
    }
}

namespace RALVIDOR.Flowster.ExecutionAgent
{
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "ExecutionAgent.IExecutionAgent")]
    public interface IExecutionAgent
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IExecutionAgent/GetPlatformGuid", ReplyAction = "http://tempuri.org/IExecutionAgent/GetPlatformGuidResponse")]
        string GetPlatformGuid();

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IExecutionAgent/GetPlatformStatusSerialized", ReplyAction = "http://tempuri.org/IExecutionAgent/GetPlatformStatusSerializedResponse")]
        byte[] GetPlatformStatusSerialized();
    }
}

namespace RALVIDOR.Flowster.ExecutionAgent.PlatformLogs
{
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "PlatformLogs.IService")]
    public interface IService
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IService/GetPlatformGuid", ReplyAction = "http://tempuri.org/IService/GetPlatformGuidResponse")]
        string GetPlatformGuid();
    }
}
