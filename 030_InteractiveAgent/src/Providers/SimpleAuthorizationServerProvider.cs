using RALVIDOR.WebApps.Classes;
using InteractiveAgent.Models;
using Microsoft.Owin.Security.OAuth;
using System;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Web;
using System.Security.Cryptography;

namespace InteractiveAgent.Providers
{
	public class SimpleAuthorizationServerProvider : OAuthAuthorizationServerProvider
	{
		public override async Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context)
		{
			Task task = new Task(delegate
				{
					context.Validated();
					return;
				});
			task.Start();
			await task;
		}

		public override async Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context)
		{
			Task task = new Task(delegate
			{
				context.OwinContext.Response.Headers.Add("Access-Control-Allow-Origin", new string[]
				{
					"*"
				});
				string userName = context.UserName;
				string userPassword = string.IsNullOrWhiteSpace(context.Password) ? string.Empty : context.Password.ToUpper();
				string scope = context.Scope[0];
				if (!ServiceInterface.checkUserIdentity(userName, userPassword, scope))
				{
					context.Rejected();
					return;
				}
				ClaimsIdentity claimsIdentity = new ClaimsIdentity(context.Options.AuthenticationType);
				claimsIdentity.AddClaim(new Claim("sub", context.UserName));
				claimsIdentity.AddClaim(new Claim("role", "user"));
				context.Validated(claimsIdentity);
			});
			task.Start();
			await task;
		}
    }
}
