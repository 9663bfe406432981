using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class CustomUser
    {
        public int Id { get; set; }
        public string LogonName { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public bool ChangeAtNextLogon { get; set; }
        public bool IsActive { get; set; }
        public DateTime? ActivationDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
    }
}
