/*
 * UserName and Password are required and fail on null or blank text; From is optional.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class CredentialsVM
    {
        [Required]
        public string UserName { get; set; }

        [Required]
        public string Password { get; set; }

        public string From { get; set; }
    }
}
