/*
 * Application exception whose message GetError reads back as a JSON error object.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Exceptions
{
	using Newtonsoft.Json;
	using System;
	using RALVIDOR.Flowster.Web.Infrastructure.Models;

	public class FlowsterException : Exception
	{
		public FlowsterException()
		{
		}

		public FlowsterException(string message)
			: base(message)
		{
		}

		public FlowsterException(string message,
			Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Reads Message as JSON, so a plain-text message makes Json.NET throw instead of returning
		/// an error.
		/// </summary>
		public ErrorClassModel GetError() {
			return JsonConvert.DeserializeObject<ErrorClassModel>(this.Message);
		}
	}
}
