/*
 * Two element kinds with implicit values: Link is 0 and IFrame is 1.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    public enum InfoElementType
    {
        Link,
        IFrame
    }
}
