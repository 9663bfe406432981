/*
 * Update request for one client's setting, with the new name, value and description and OldName
 * beside the new SettingName.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class UpdateSettingVM
    {
        public int ClientId { get; set; }

        public string SettingName { get; set; }

        public string SettingValue { get; set; }

        public string SettingDescription { get; set; }

        public string OldName { get; set; }
    }
}
