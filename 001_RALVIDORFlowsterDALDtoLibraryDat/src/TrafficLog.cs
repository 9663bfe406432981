using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class TrafficLog
    {
        public int Id { get; set; }
        public string AdditionalData { get; set; }
        public string Description { get; set; }
        public int IdGroupChild { get; set; }
        public string Link { get; set; }
        public DateTime Timestamp { get; set; }
        public TrafficType Type { get; set; }

        public GroupChild GroupChild { get; set; }
    }
}
