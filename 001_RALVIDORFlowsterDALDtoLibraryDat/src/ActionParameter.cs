using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ActionParameter
    {
        public int Id { get; set; }
        public string Guid { get; set; }
        public int? IdApprovalDetail { get; set; }
        public byte[] NameValueBinary { get; set; }
    }
}
