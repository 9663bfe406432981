using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;

namespace RALVIDOR.Flowster.CompatibilityService.Interfaces
{
    public interface IPowershellScriptControllerService
    {
        Task<bool> SendMailFromPowershell(MailDetails mailDetails);
    }
}
