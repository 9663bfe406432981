/*
 * Three schedule states with implicit values, where the default 0 is Activated.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    public enum ScheduleWfState {Activated, ActivationPending, Deactivated}
}
