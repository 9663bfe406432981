/*
 * Contract for an asynchronous connection test that reports its result as a Boolean.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces
{
    public interface IAzureConnector
    {
        Task<Boolean> TestConnection();
    }
}
