using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Log
    {
        public int Id { get; set; }
        public string ApplicationHash { get; set; }
        public string Exception { get; set; }
        public string Message { get; set; }
        public DateTime? Timestamp { get; set; }
        public string Type { get; set; }
        public string Username { get; set; }
    }
}
