/*
 * Builds a new HttpClient with its own handler on every call, adding a JSON Accept header and a
 * one-hour timeout. It logs each creation, and logs then rethrows any failure while building the
 * client.
 */
using Microsoft.Identity.Web.Resource;

using Serilog;

using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace RALVIDOR.Flowster.Event
{
    public class Communication
    {
        public static HttpClient GetClient()
        {            
            try
            {
                var handler = new HttpClientHandler();

                HttpClient client = new HttpClient(handler);
                var acceptableResponse = new MediaTypeWithQualityHeaderValue("application/json");
                client.DefaultRequestHeaders.Accept.Add(acceptableResponse);
                // This limit covers every request sent through this client, so a stalled call can
                // wait up to an hour before timing out.
                client.Timeout = TimeSpan.FromHours(1);
                Log.Information("Creating HttpClient");
                return client;
            }
            catch (Exception ex)
            {
                Log.Error("Unnable to get Client", ex);
                throw ex;
            }
        }
    }
}
