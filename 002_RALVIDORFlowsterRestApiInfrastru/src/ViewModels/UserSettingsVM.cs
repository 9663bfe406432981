/*
 * Per-user settings that convert both ways with the UserSettings database type through explicit
 * casts.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class UserSettingsVM
    {
        public int Id { get; set; }

        public int GroupChildId { get; set; }
        public bool SelectEngineEnabled { get; set; }

        /// <summary>
        /// Copies Id, GroupChildId and SelectEngineEnabled; a null argument throws
        /// NullReferenceException, since it is read unchecked.
        /// </summary>
        public static explicit operator UserSettings(UserSettingsVM settings)
        {
            return new UserSettings { Id = settings.Id, GroupChildId = settings.GroupChildId, SelectEngineEnabled = settings.SelectEngineEnabled };
        }

        /// <summary>
        /// Copies only those same three fields back into a new view.
        /// </summary>
        public static explicit operator UserSettingsVM(UserSettings settings)
        {
            return new UserSettingsVM { Id = settings.Id, GroupChildId = settings.GroupChildId, SelectEngineEnabled = settings.SelectEngineEnabled };
        }
    }
}
