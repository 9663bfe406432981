/*
 * Holds an approval email token with its owner identifier, domain, approval data, tenant and
 * expiry. It is converted from the data-layer EmailToken through an explicit cast.
 */
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class EmailTokenVM
    {
        public string GroupChildIdentifier { get; set; }
        public string Domain { get; set; }
        public string Token { get; set; }
        public int ApprovalId { get; set; }
        public int ApprovalType { get; set; }
        /// <summary>
        /// The explicit cast below does not copy TenantId, so a converted token holds 0 here until
        /// the field is set.
        /// </summary>
        public int TenantId { get; set; }
        public DateTime ExpirationDate { get; set; }

        //Cast to old type
        public static explicit operator EmailTokenVM(DAL.DtoLibrary.Database.EmailToken emailToken) => new EmailTokenVM
        {
            GroupChildIdentifier = emailToken.GroupChildIdentifier,
            ApprovalId = emailToken.ApprovalId,
            ApprovalType = emailToken.ApprovalType,
            Domain = emailToken.Domain,
            ExpirationDate = emailToken.ExpirationDate,
            Token = emailToken.Token
        };
    }
}
