using System;
using System.Web.Http;
using Owin;
using Microsoft.Owin.Security.OAuth;
using InteractiveAgent.Providers;
using Microsoft.Owin;
using Microsoft.Owin.Cors;

namespace InteractiveAgent
{
	public class Startup
	{
		public static HttpConfiguration config { get; private set; }

		public void Configuration(IAppBuilder app)
		{
			config = new HttpConfiguration();

			ConfigureOAuth(app);

			WebApiConfig.Register(config);
			app.UseCors(CorsOptions.AllowAll);
			app.UseWebApi(config);

			app.UseWelcomePage("/help");
		}
		public void ConfigureOAuth(IAppBuilder app)
		{
			OAuthAuthorizationServerOptions oAuthServerOptions = new OAuthAuthorizationServerOptions()
			{
				AllowInsecureHttp = true,
				TokenEndpointPath = new PathString("/token"),
				AccessTokenExpireTimeSpan = TimeSpan.FromHours(2),
				Provider = new SimpleAuthorizationServerProvider()
			};

			app.UseOAuthAuthorizationServer(oAuthServerOptions);
			app.UseOAuthBearerAuthentication(new OAuthBearerAuthenticationOptions());
		}
	}
}
