using System.Threading.Tasks;
using System.Net.Http;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces
{
    /// <summary>
    /// Contract for a connection test. Callers get the outcome only as a bool.
    /// </summary>
    public interface IAzureConnector
    {
        /// <summary> 
        /// Test if connection works
        /// </summary> 
        /// <returns>result as true or false</returns> 
        Task<bool> TestConnection();
    }
}
