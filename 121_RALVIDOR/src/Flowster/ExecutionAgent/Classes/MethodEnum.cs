/*
 * Names four request methods; members take default values 0 through 3.
 */
namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public enum MethodEnum
    {
        GET,
        POST,
        DELETE,
        PUT

    }
}
