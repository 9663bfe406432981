using InteractiveAgent;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using murrayju.ProcessExtensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web.Http;

namespace InteractiveAgent.Controllers
{
	[Route("Operations")]
	[Authorize]
	public class OperationsController : ApiController
	{
		[Route("RunScript")]
		[HttpPost]
		public HttpResponseMessage RunScript([FromBody] Dictionary<string, string> parameters)
		{
			if (!ModelState.IsValid)
			{
				return Request.CreateErrorResponse(HttpStatusCode.NotFound, "One or more parameters were not set.");
			}
			var user2 = ((System.Security.Claims.ClaimsPrincipal)User).Claims.Where(x => x.Type == "sub").Select(x => x.Value).FirstOrDefault();
			if (string.IsNullOrWhiteSpace(user2))
				return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "No authenticated user");

			try
			{
				var scriptPath = parameters.Where(x => x.Key == "ScriptPath").Select(x => x.Value).FirstOrDefault();
				if (scriptPath == null || !File.Exists(scriptPath))
					return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "The ScriptPath could not be found.");

				var remoteUser = parameters.Where(x => x.Key == "RemoteUser").Select(x => x.Value).FirstOrDefault();
				var remoteMachine = parameters.Where(x => x.Key == "RemoteMachine").Select(x => x.Value).FirstOrDefault();
				var remotePass = parameters.Where(x => x.Key == "RemotePass").Select(x => x.Value).FirstOrDefault();
				uint? desiredSession = null;
				var desSesIdStr = parameters.Where(x => x.Key == "DesiredSessionID").Select(x => x.Value).FirstOrDefault();
				uint usorv;
				if (!string.IsNullOrWhiteSpace(desSesIdStr) && UInt32.TryParse(desSesIdStr, out usorv))
					desiredSession = usorv;
				var scriptArgs = " ";
				var outputFilePath = parameters.Where(x => x.Key == "outputFilePath:").Select(x => x.Value).FirstOrDefault();
				if(outputFilePath != null)
					scriptArgs+= string.Format(" \"{0}:{1}\" ", "outputFilePath", EscapeArgument(outputFilePath));
				foreach (var arg in parameters.Where(x => x.Key.StartsWith("-")))
				{
					scriptArgs += string.Format(" \"{0}\" ", EscapeArgument(arg.Key + ":" + arg.Value));

				}

				bool started = ProcessExtensions.StartProcessAsUser(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory), "SikuliConsole.exe"),
					string.Format("-args \"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\" {5}", 15, EscapeArgument(scriptPath),
						EscapeArgument(remoteMachine), EscapeArgument(remoteUser), EscapeArgument(remotePass), scriptArgs),
					true, desiredSession);

				return Request.CreateResponse(HttpStatusCode.OK, started);
			}
			catch (Exception ex)
			{
				return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.Message+" "+ex.InnerException?.ToString());
			}
		}

		private static string EscapeArgument(string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;
			string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
			return Regex.Replace(escaped, @"(\\+)$", "$1$1");
		}
	}
}
