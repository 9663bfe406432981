/*
 * Declares tenant-scoped settings operations: sending translated mail, finding an account's email
 * within a domain, reading the language, and parsing a template into a string.
 */
using ScheduledWorkflows.Entities;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Interfaces
{
    public interface ISettingsService
    {
        Task<bool> SendMailAsync(SendMailWithTranslationsModel model, int tenantId);

        Task<string> GetEmailForAccountAsync(string account, string domain, int tenantId);

        Task<string> GetLanguageAsync(int tenantId);

        Task<string> ParseTemplateAsync(ParseTemplateVM parseTemplate, int tenantId);
    }
}
