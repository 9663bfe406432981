/*
 * Copies a workflow profile DTO into a flat staging row that has a selection flag. The profile
 * date is stored as preformatted text, so the view shows it without further formatting.
 */
#region Usings
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Helpers;
#endregion

namespace RALVIDOR.Flowster.Web.Models.Staging
{
    public class ProfileModel : BaseModel
    {
        public ProfileModel()
        {

        }
        public ProfileModel(WorkflowProfileDto profile)
        {
            Id = profile.Id;
            Name = profile.Name;
            // ToString with only a format string uses the current thread culture, so the text can
            // vary with the server locale.
            Date = profile.Date.ToString(Constants.DefaultFullDateFormat);
            Notes = profile.Notes;
            SerializedXML = profile.SerializedXML;
            TimestampId = profile.TimestampId;
            CustomGUI = profile.CustomGUI;
            TriggerOnEmpty = profile.TriggerOnEmpty;
            WorkflowName = profile.WorkflowName;
            WorkflowVersion = profile.WorkflowVersion;
        }
        /// <summary>
        /// The constructor does not set this, so it starts false.
        /// </summary>
        public bool IsSelected { get; set; } = false;
        public int Id { get; set; }
        public string Name { get; set; }
        public string Date { get; set; }
        public string Notes { get; set; }
        public string SerializedXML { get; set; }
        public int TimestampId { get; set; }
        public string CustomGUI { get; set; }
        /// <summary>
        /// Kept nullable like its source, so an unset value stays distinct from false.
        /// </summary>
        public bool? TriggerOnEmpty { get; set; }
        public string WorkflowName { get; set; }
        public string WorkflowVersion { get; set; }
    }
}
