/*
 * Declares a contract for objects that can render themselves as a JSON string.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.USU.Interfaces
{
    public interface IJsonSerializer
    {
        string SerializeToJson();
    }
}
