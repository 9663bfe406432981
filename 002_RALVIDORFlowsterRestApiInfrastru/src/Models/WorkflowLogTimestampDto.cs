/*
 * Pairs one workflow log row with its timestamp row, both from the database types.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models
{
    public class WorkflowLogTimestampDto
    {
        public WfLog Log { get; set; }
        public WfTimestamp Timestamp { get; set; }
    }
}
