using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LanguageManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using Xunit;

namespace Services.Tests
{
    public class LanguageTests
    {
        // A user's own language wins; users without one get the tenant's default language.
        [Fact]
        public async Task A_user_gets_their_language_and_others_the_default()
        {
            using (var dbs = new ServiceDatabases())
            {
                int userId;
                using (var tenant = dbs.Tenant())
                {
                    var user = new GroupChild { Identifier = "jdoe", DisplayName = "John Doe", Domain = "custom" };
                    tenant.GroupChild.Add(user);
                    tenant.Languages.Add(new Language { Name = "Deutsch", ShortName = "de-DE", IsDefault = true });
                    tenant.UserLanguages.Add(new UserLanguage { GroupChildId = 0, Language = new Language { Name = "Français", ShortName = "fr-FR" } });
                    tenant.SaveChanges();
                    userId = user.Id;
                    foreach (var userLanguage in tenant.UserLanguages)
                        userLanguage.GroupChildId = userId;
                    tenant.SaveChanges();
                }
                var service = new LanguageManagementService(dbs.Master(), dbs.Tenant());

                Assert.Equal("fr", await service.GetUserLanguageShortName(userId));
                Assert.Equal("de", await service.GetUserLanguageShortName(userId + 1));
                // Without a translation file the key is spelled out in the form asked for.
                Assert.Equal("Start Workflow", await service.TranslateString("start_workflow", userId));
                Assert.Equal("START WORKFLOW", await service.TranslateString("start_workflow", userId, TranslateTypesEnum.UpperAllLetters));
            }
        }
    }
}
