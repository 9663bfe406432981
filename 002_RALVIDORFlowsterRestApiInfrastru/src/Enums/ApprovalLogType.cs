namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// The kind of approval a row of the approval log records (ApprovalLog.ApprovalType): 0 is a
    /// classic workflow approval, as the vote on an approval detail writes it.
    /// </summary>
    public enum ApprovalLogType
    {
        WfApprovalVote = 0,
        ApprovalWithValues = 1,
        ActivityApprovalVote = 2
    }
}
