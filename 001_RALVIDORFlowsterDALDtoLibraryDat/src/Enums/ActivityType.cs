/*
 * Gives five activity kinds explicit values 0 to 4, pinning each number.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    public enum ActivityType {Approval = 0, ApprovalWithValues = 1, WaitForMoreInput = 2, SpecificRole = 3, SpecificUser = 4}
}
