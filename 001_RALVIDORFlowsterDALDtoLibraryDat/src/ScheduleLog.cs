using System;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ScheduleLog
    {
        public int Id { get; set; }
        public int ScheduleId { get; set; }
        public int? UserId { get; set; }
        public DateTime Timestamp { get; set; }
        public ScheduleLogType Type { get; set; }
        public string Value { get; set; }
    }
}
