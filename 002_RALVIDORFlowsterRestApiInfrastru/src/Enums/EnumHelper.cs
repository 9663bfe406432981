/*
 * Converts workflow states to short display strings and back. Several states share one string, so
 * a round trip loses information: WaitingForApproval becomes "Persisted", which
 * GetWorkflowStatusEnum parses back to Persisted, not WaitingForApproval.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    public static class EnumHelper
    {
        public static string GetOverallStatus(this WorkflowStateEnum? status)
        {
            // A null state yields an empty string rather than a label, and enum values not listed
            // below do the same through the default branch.
            if (!status.HasValue)
            {
                return "";
            }

            switch (status)
            {
                case WorkflowStateEnum.Aborted:
                    return "Aborted";
                case WorkflowStateEnum.Started:
                    return "Started";
                case WorkflowStateEnum.Persisted:
                case WorkflowStateEnum.PersistedUntil:
                case WorkflowStateEnum.WaitingForMoreInput:
                case WorkflowStateEnum.WaitingForApproval:
                case WorkflowStateEnum.WaitingForEvent:
                    return "Persisted";
                case WorkflowStateEnum.Completed:
                    return "Completed";
                // UnhandledException is shown as "Exception". GetWorkflowStatusEnum maps "exception" back to
                // it.
                case WorkflowStateEnum.UnhandledException:
                    return "Exception";
                case WorkflowStateEnum.Terminated:
                    return "Terminated";
                case WorkflowStateEnum.Denied:
                    return "Denied";
                case WorkflowStateEnum.Expired:
                    return "Expired";
#pragma warning disable CS0618 // Type or member is obsolete
                case WorkflowStateEnum.RuntimeError:
                    return "Error";
#pragma warning restore CS0618 // Type or member is obsolete
                default:
                    return "";
            }
        }
        public static WorkflowStateEnum? GetWorkflowStatusEnum(this string status)
        {
            // Null, empty or whitespace input returns null, as does text that Enum.TryParse
            // rejects, because the default of the nullable return type is null.
            if (!string.IsNullOrWhiteSpace(status))
            {
                // "exception" and "error" are checked first because they are display names, not
                // enum names. Every other label from GetOverallStatus equals its enum name and is
                // parsed case-insensitively below.
                if (status.ToLower() == "exception")
                {
                    return WorkflowStateEnum.UnhandledException;
                }
                else if (status.ToLower() == "error")
                {
#pragma warning disable CS0618 // Type or member is obsolete
                    return WorkflowStateEnum.RuntimeError;
#pragma warning restore CS0618 // Type or member is obsolete
                }

                // Enum.TryParse also accepts numeric text such as "2" and returns that number cast
                // to the enum, even if no member has that value.
                if (Enum.TryParse<WorkflowStateEnum>(status, true, out WorkflowStateEnum parsedEnum))
                {
                    return parsedEnum;
                }
            }
            return default;
        }

    }
}
