/*
 * Pairs a script version with its staging conflict flag, action and source, and keeps the version
 * timestamp as preformatted text.
 */
#region Usings
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Helpers;
#endregion

namespace RALVIDOR.Flowster.Web.Models.Staging
{
    public class ScriptModel : BaseModel
    {
        public ScriptModel()
        {

        }
        public ScriptModel(CScriptVersionDto scriptVersion, bool conflict, string action, string source)
        {
            ScriptVersion = scriptVersion;
            Conflict = conflict;
            // When no action is given, a script defaults to Overwrite, whereas global variables
            // default to Skip.
            Action = action ?? ConflictAction.Overwrite.ToString();
            Source = source ?? "";
            // Formatted with the current culture, so the text may differ by server locale.
            ScriptVersionTimestamp = scriptVersion.Timestamp.ToString(Constants.DefaultFullDateFormat);
        }
        public CScriptVersionDto ScriptVersion { get; set; }
        public string ScriptVersionTimestamp { get; set; }
    }
}
