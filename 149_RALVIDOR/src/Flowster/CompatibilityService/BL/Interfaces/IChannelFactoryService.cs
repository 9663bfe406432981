/*
 * Contract that creates an untyped channel and invokes methods on it by name.
 */
namespace RALVIDOR.Flowster.CompatibilityService.BL.Interfaces
{
    public interface IChannelFactoryService
    {
        object CreateChannel();


        object InvokeMethod(string methodName, object[] args);

    }
}
