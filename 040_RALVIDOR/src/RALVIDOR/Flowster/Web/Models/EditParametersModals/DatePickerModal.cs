/*
 * Binds the date picker's settings as raw form strings and turns the switch-like ones into
 * booleans that are true only for the exact value "on". The default date can come from the current
 * date, a blank, a specific value or range, or the script settings, and the rendering switches are
 * read the same way.
 */
namespace RALVIDOR.Flowster.Web.Models.EditParametersModals
{
    public class DatePickerModal
    {
        public int Id { get; set; }

        public string CurrentDate { get; set; }
        public string Blank { get; set; }
        public string SpecifyValue { get; set; }
        public string SpecificMinMaxValue { get; set; }
        public string SpecificMinValue { get; set; }
        public string SpecificMaxValue { get; set; }
        public string NotAllow { get; set; }
        public string AllowTime { get; set; }
        //for rendering compatibility
        public string RenderingEnabled { get; set; }
        public string RenderingDisabled { get; set; }
        public string RenderingHidden { get; set; }

        /// <summary>
        /// HasSpecifyValue and HasSpecificMinMaxValue read these two strings, not SpecifyValue or
        /// SpecificMinMaxValue, which have no flag of their own.
        /// </summary>
        public string SpecificValueChecked { get; set; }
        public string SpecificMinMaxValueChecked { get; set; }

        /// <summary>
        /// HasScript depends only on ScriptEnabled; the other Script strings and DefaultValue are
        /// carried as given, with no flag derived from them.
        /// </summary>
        public string ScriptEnabled { get; set; }
        public string ScriptValue { get; set; }
        public string ScriptMachine { get; set; }
        public string ScriptPassword { get; set; }
        public string ScriptUser { get; set; }
        public string DefaultValue { get; set; }
        public string ScriptType { get; set; }

        public bool HasCurrentDate => CurrentDate == "on";
        public bool IsBlank => Blank == "on";
        public bool HasDontAllow => NotAllow == "on";
        public bool HasAllowTimeSelection => AllowTime == "on";
        public bool HasSpecifyValue => SpecificValueChecked == "on";
        public bool HasSpecificMinMaxValue => SpecificMinMaxValueChecked == "on";        
        public bool HasScript => ScriptEnabled == "on";
        //for rendering compatibility
        public bool IsRenderingEnabled => RenderingEnabled == "on";
        public bool IsRenderingDisabled => RenderingDisabled == "on";
        public bool IsRenderingHidden => RenderingHidden == "on";
    }
}
