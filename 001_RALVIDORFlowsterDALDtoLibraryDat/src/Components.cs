using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Components
    {
        public int Id { get; set; }
        public string Endpoint { get; set; }
        public string Guid { get; set; }
        public string Name { get; set; }
        public string ServerIp { get; set; }
        public string ServerName { get; set; }
    }
}
