using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    public static class EnumHelper
    {
        public static string GetOverallStatus(this WorkflowStateEnum? status)
        {
            if (!status.HasValue)
            {
                return "";
            }

            // Several runtime states collapse into "Persisted", so this text cannot be mapped back
            // to the exact state.
            switch (status)
            {
                case WorkflowStateEnum.Aborted:
                    return "Aborted";
                case WorkflowStateEnum.Started:
                    return "Started";
                case WorkflowStateEnum.Persisted:
                case WorkflowStateEnum.Runnable:
                case WorkflowStateEnum.Idle:
                case WorkflowStateEnum.Active:
                case WorkflowStateEnum.Waiting:
                    return "Persisted";
                case WorkflowStateEnum.Completed:
                    return "Completed";
                // Canceled is shown as "Exception". GetWorkflowStatusEnum maps "exception" back to
                // it.
                case WorkflowStateEnum.Canceled:
                    return "Exception";
                case WorkflowStateEnum.ATerminated:
                    return "Terminated";
                case WorkflowStateEnum.UserDenied:
                    return "Denied";
                case WorkflowStateEnum.UserTimeout:
                    return "Expired";
#pragma warning disable CS0618 // Type or member is obsolete
                case WorkflowStateEnum.AError:
                    return "Error";
#pragma warning restore CS0618 // Type or member is obsolete
                default:
                    return "";
            }
        }
        public static WorkflowStateEnum? GetWorkflowStatusEnum(this string status)
        {
            if (!string.IsNullOrWhiteSpace(status))
            {
                // "exception" and "error" are display texts, not enum names, so they need explicit
                // mapping before TryParse.
                if (status.ToLower() == "exception")
                {
                    return WorkflowStateEnum.Canceled;
                }
                else if (status.ToLower() == "error")
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    return WorkflowStateEnum.AError;
#pragma warning restore CS0618 // Type or member is obsolete
                }

                // Case-insensitive. Numeric text also parses, even to undefined values.
                if (Enum.TryParse<WorkflowStateEnum>(status, true, out WorkflowStateEnum parsedEnum))
                {
                    return parsedEnum;
                }
            }
            // The return type is nullable, so default here is null, not the first enum member.
            return default;
        }

    }
}
