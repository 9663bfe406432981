using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfCheckout
    {
        public int Id { get; set; }
        public int IdGroupChild { get; set; }
        public int IdWfTimestamp { get; set; }
        public string MachineName { get; set; }
        public DateTime Time { get; set; }

        public GroupChild GroupChild { get; set; }
        public WfTimestamp WfTimestamp { get; set; }
    }
}
