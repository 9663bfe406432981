using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfChangesHistoryLog
    {
        public int Id { get; set; }
        public string AdminUser { get; set; }
        public int IdWfDisplayName { get; set; }
        public int? IdWfTimestamp { get; set; }
        public string Operation { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
