/*
 * Login form model. Required with AllowEmptyStrings false rejects null, empty and whitespace-only
 * user names and passwords, with the messages shown.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.Web.Models
{
    public class Login
    {
        [Required(AllowEmptyStrings = false, ErrorMessage = "Username required.")]
        public string Username { get; set; }
        [Required(AllowEmptyStrings = false, ErrorMessage = "Password required.")]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        public bool RememberMe { get; set; }
    }
}
