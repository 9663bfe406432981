using System.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.WFManagementService.Helper
{
    /// <summary>
    /// Query helpers for workflow timestamps.
    /// </summary>
    public static class TimestampQueryExtensions
    {
        /// <summary>
        /// The lean projection of timestamps to DTOs: parents kept, icon left out, source and
        /// screenshot only when asked for.
        /// </summary>
        public static IQueryable<WorkflowTimestampDto> CleanTimestamp(this IQueryable<WfTimestamp> timestamps, bool hasSource = false, bool hasScreenshot = false)
        {
            return timestamps.Select(timestamp => new WorkflowTimestampDto(timestamp, hasSource, hasScreenshot, false, true));
        }
    }
}
