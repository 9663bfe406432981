namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// The kind of approval an e-mail token answers (EmailToken.ApprovalType): 0 is a workflow
    /// approval, voted through InsertVote.
    /// </summary>
    public enum ApprovalTypeEnum
    {
        WFActivity = 1
    }
}
