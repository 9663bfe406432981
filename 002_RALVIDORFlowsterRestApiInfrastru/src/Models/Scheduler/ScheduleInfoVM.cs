/*
 * Summarizes a WfSchedule for display: its id, submission time, repetition flag and type, and the
 * submitting user.
 */
using System;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler
{
    public class ScheduleInfoVM
    {
        public int ScheduleId { get; set; }
        public DateTime SubmittedTime { get; set; }
        public ScheduleType Type { get; set; }
        public bool IsRepetitive { get; set; }
        public int? UserId { get; set; }
        public string UserDisplayName { get; set; }

        public ScheduleInfoVM(WfSchedule wfSchedule)
        {
            ScheduleId = wfSchedule.Id;
            // A schedule counts as repetitive exactly when SchedulerType is non-null; otherwise
            // Type keeps the enum's default value.
            IsRepetitive = wfSchedule.SchedulerType != null;
            if (IsRepetitive)
            {

                // Enum.Parse on the number's text returns that numeric value, e.g. 2 becomes
                // (ScheduleType)2, even when no member is defined for it.
                Type = (ScheduleType)Enum.Parse(typeof(ScheduleType), wfSchedule.SchedulerType.ToString()??"");

            }
            SubmittedTime = wfSchedule.SubmitedAt;
            UserId = wfSchedule.IdGroupChild;
            UserDisplayName = wfSchedule.GroupChild?.DisplayName;
        }

        public ScheduleInfoVM()
        {
        }
    }
}
