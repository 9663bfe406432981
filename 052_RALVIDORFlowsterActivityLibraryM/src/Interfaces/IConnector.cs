/*
 * Contract for getting an HTTP client from a ConnectionToken and for testing whether that
 * connection works.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces
{
    public interface IConnector
    {
        Task<HttpClient> GetConnection();
        Task<bool> TestConnection();
    }
}
