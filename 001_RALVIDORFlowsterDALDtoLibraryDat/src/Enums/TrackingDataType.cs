/*
 * Shifted values give Default 0, Activated 1 and Deactivated 2, so OR-ing Activated and
 * Deactivated yields 3.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    public enum TrackingDataType
    {
        Default = 0,
        Activated = 1 << 0,
        Deactivated = 1 << 1
    }
}
