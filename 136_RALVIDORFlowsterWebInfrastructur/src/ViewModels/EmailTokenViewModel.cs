/*
 * Data tied to an emailed approval token: user, domain, token, approval id and type, tenant number
 * and expiry date.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    using System.ComponentModel.DataAnnotations;
    using System;

    public class EmailTokenViewModel
    {
        public string UserId { get; set; }
        public string Domain { get; set; }
        public string Token { get; set; }
        public int ApprovalId { get; set; }
        public int ApprovalType { get; set; }
        public int Tenant { get; set; }
        public DateTime ExpirationDate { get; set; }
    }
}
