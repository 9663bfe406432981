/*
 * Returns a total count with one page of inbox workflows; Workflows is null until assigned.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox
{
    public class InboxResponseModel
    {
        public int TotalCount { get; set; }

        public List<InboxWorkflowModel> Workflows { get; set; }
    }
}
