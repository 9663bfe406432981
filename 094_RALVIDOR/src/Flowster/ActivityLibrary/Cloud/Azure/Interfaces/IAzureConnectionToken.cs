/*
 * Contract for asynchronously producing a token string from a supplied HttpClient and form-encoded
 * content.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces
{
    public interface IAzureConnectionToken
    {
        Task<string> CreateToken(HttpClient client, FormUrlEncodedContent content);
    }
}
