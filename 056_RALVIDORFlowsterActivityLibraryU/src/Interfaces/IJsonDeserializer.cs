/*
 * Declares a contract for types that build an instance of T from a JSON string.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.USU.Interfaces
{
    public interface IJsonDeserializer<T>
    {
        T DeserializeFromJson(string json);
    }
}
