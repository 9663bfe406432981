/*
 * Maps a ScheduleLog row into a flat DTO, and a four-item tuple of parameter data into a view
 * model.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler
{
    public class ScheduleLogDto
    {
        
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int ScheduleId { get; set; }
        public string Value { get; set; }
        public DateTime Timestamp { get; set; }        
        public ScheduleLogType Type { get; set; }

        /// <summary>
        /// Neither constructor sets these three display fields; they stay null until assigned
        /// elsewhere.
        /// </summary>
        public string UserDisplayName { get; set; }
        public string FullUsername { get; set; }
        public string LocalDateTime { get; set; }

        public ScheduleLogDto()
        {

        }
        /// <summary>
        /// Copies the six stored fields one to one; a null scheduleLog throws on the first access.
        /// </summary>
        public ScheduleLogDto(ScheduleLog scheduleLog)
        {
            Id = scheduleLog.Id;
            ScheduleId = scheduleLog.ScheduleId;
            Timestamp = scheduleLog.Timestamp;
            Type = scheduleLog.Type;
            UserId = scheduleLog.UserId;
            Value = scheduleLog.Value;
        }
    }

    public class ScheduleParameterLogVM
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string DisplayValue { get; set; }
        public bool? IsVirtual { get; set; }


        /// <summary>
        /// Item order is the contract: Item1 is the name, Item2 the value, Item3 the display value
        /// and Item4 the nullable virtual flag; a null tuple throws.
        /// </summary>
        public ScheduleParameterLogVM(Tuple<string, string, string, bool?> scheduleParameter)
        {
            Name = scheduleParameter.Item1;
            Value = scheduleParameter.Item2;
            DisplayValue = scheduleParameter.Item3;
            IsVirtual = scheduleParameter.Item4;
        }
    }
}
