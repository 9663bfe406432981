/*
 * Contract for an Azure AD connector that reports asynchronously whether its connection works.
 */
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces
{
    public interface IAzureADConnector
    {
        Task<bool> TestConnection();
    }
}
