/*
 * Declares an asynchronous check of whether an encrypted token string is valid.
 */
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface ITokenService
    {
        Task<bool> IsTokenValidAsync(string encrypted);
    }
}
