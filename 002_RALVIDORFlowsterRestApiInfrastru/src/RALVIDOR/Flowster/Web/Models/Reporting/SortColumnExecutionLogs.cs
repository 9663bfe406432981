/*
 * Execution log columns numbered 0 to 12 from Category, with NotAvailable set apart at -1.
 */
namespace RALVIDOR.Flowster.Web.Models.Reporting
{
    public enum SortColumnExecutionLogs
    {
        NotAvailable = -1,
        Category = 0,
        Name = 1,
        Version = 2,
        Timestamp = 3,
        User = 4,
        ExecTime = 5,
        ExecDuration = 6,
        DisplayValues = 7,
        Status = 8,
        SavedState = 9,
        Details = 10,
        PersistanceDetails = 11,
        CentralStoragePath = 12
    }
}
