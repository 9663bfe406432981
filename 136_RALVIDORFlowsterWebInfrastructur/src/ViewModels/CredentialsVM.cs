/*
 * Login form input checked by data annotations.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
	public class CredentialsVM
	{
		/// <summary>
		/// With AllowEmptyStrings false, an empty or whitespace-only string fails validation just
		/// like null.
		/// </summary>
		[Required(ErrorMessage = "Tenant required.", AllowEmptyStrings = false)]
		public string Tenant { get; set; }

		[Required(ErrorMessage = "Username required.", AllowEmptyStrings = false)]
		public string Username { get; set; }

		[Required(ErrorMessage = "Password required.", AllowEmptyStrings = false)]
		[DataType(DataType.Password)]
		public string Password { get; set; }

		/// <summary>
		/// ConfirmPassword has no validation attribute, so nothing here checks that it matches
		/// Password.
		/// </summary>
		public string ConfirmPassword { get; set; }

		public bool RememberMe { get; set; }
	}
}
