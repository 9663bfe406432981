using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class EmailToken
    {
        public int Id { get; set; }
        public int ApprovalId { get; set; }
        public int ApprovalType { get; set; }
        public string Domain { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string GroupChildIdentifier { get; set; }
        public string Token { get; set; }
        public bool WasUsed { get; set; }
    }
}
