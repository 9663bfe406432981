namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// What a row of the approval log records (ApprovalLog.ApprovalType), numbered as the e-mail
    /// token's approval types.
    /// </summary>
    public enum ApprovalLogType
    {
        WfApprovalVote = 0,
        ActivityApprovalVote = 1
    }
}
