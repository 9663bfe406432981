using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Sessions
    {
        public int Id { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? LastActive { get; set; }
        public string MachineName { get; set; }
        public DateTime? StartDate { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string Username { get; set; }
    }
}
