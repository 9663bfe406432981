using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class DesignerCheckout
    {
        public int Id { get; set; }
        public string Guid { get; set; }
        public int UserId { get; set; }
        public DateTime? CreatedAt { get; set; }
    }
}
