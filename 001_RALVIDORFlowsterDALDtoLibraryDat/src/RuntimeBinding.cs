using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class RuntimeBinding
    {
        public int Id { get; set; }
        public string Domain { get; set; }
        public string Endpoint { get; set; }
        public int IdRuntimeGroup { get; set; }
        public int IdRuntimeType { get; set; }
        public DateTime? LastCheck { get; set; }
        public double? LastScore { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public bool? UseStaticConnection { get; set; }
        public bool Maintenance { get; set; }
        public bool? EnableLocalLogs { get; set; }
        public string LocalLogPath { get; set; }

        public RuntimeGroup RuntimeGroup { get; set; }
        public RuntimeType RuntimeType { get; set; }
    }
}
