using System.Configuration;
using InteractiveAgent.Models;
using InteractiveAgent.Providers;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Owin.Security.OAuth;
using RALVIDOR.WebApps.Classes;

namespace InteractiveAgent
{
	// The agent's host (its OWIN self-host and WebApiConfig were missing). OWIN is not served, so
	// the pipeline of Startup.Configuration runs on ASP.NET Core 2.2 with the Web API compatibility
	// shim: OAuth token endpoint /token (2 h tokens, plain HTTP allowed) and bearer authentication,
	// CORS for every origin, the Web API controllers on "{controller}/{action}/{id}" and the welcome
	// page at /help. Kestrel listens on the InteractiveAgentAddress of App.config; the REST API calls
	// (084's Communication) go to its FlowsterRestApi address.
	public class Program
	{
		public static void Main(string[] args)
		{
			string address = ConfigurationManager.AppSettings["InteractiveAgentAddress"];
			Communication.URL = ServiceInterface.GetAPIEndoint();

			new WebHostBuilder()
				.UseKestrel()
				.UseUrls(address)
				.ConfigureServices(services =>
				{
					services.AddCors();
					services.AddAuthentication(OAuthDefaults.AuthenticationType).AddOAuthBearerAuthentication();
					services.AddMvc().AddWebApiConventions();
				})
				.Configure(app =>
				{
					app.UseOAuthAuthorizationServer(new OAuthAuthorizationServerOptions()
					{
						AllowInsecureHttp = true,
						TokenEndpointPath = new PathString("/token"),
						AccessTokenExpireTimeSpan = System.TimeSpan.FromHours(2),
						Provider = new SimpleAuthorizationServerProvider()
					});
					app.UseCors(policy => policy.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod());
					app.UseAuthentication();
					app.UseMvc(routes => routes.MapWebApiRoute("DefaultApi", "{controller}/{action}/{id?}"));
					app.UseWelcomePage("/help");
				})
				.Build()
				.Run();
		}
	}
}
