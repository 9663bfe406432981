/*
 * Pairs an AgentSetting with OldName; setting is a public field, not a property.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AgentSettingInfoVM
    {
        public AgentSetting setting;
        public string OldName { get; set; }
    }
}
