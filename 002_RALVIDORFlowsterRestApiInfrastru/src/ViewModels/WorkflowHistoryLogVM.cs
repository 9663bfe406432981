/*
 * History entry for a workflow: display name id, optional timestamp id, an identifier and an
 * operation text.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowHistoryLogVM
    {
        public WorkflowHistoryLogVM()
        {
        }

        /// <summary>
        /// Takes the four values in property order; timestampId may be null, leaving TimestampId
        /// without a value.
        /// </summary>
        public WorkflowHistoryLogVM(int displayNameId, int? timestampId, string identifier, string operation)
        {
            this.DisplayNameId = displayNameId;
            this.TimestampId = timestampId;
            this.Identifier = identifier;
            this.Operation = operation;
        }

        public int DisplayNameId { get; set; }

        public int? TimestampId { get; set; }

        public string Identifier { get; set; }

        public string Operation { get; set; }
    }
}
