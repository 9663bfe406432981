// Stand-in of the workflow designer library (System.Activities.Presentation): the property-editor
// base classes. They only let the editor classes load (their nested enums name the option values
// activities compare against); no designer runs here.
using System.Reflection;

[assembly: AssemblyTitle("System.Activities.Presentation (Flowster stand-in)")]
[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyFileVersion("4.0.0.0")]

namespace System.Activities.Presentation.PropertyEditing
{
    public class PropertyValueEditor
    {
        public PropertyValueEditor()
        {
        }
    }

    public class ExtendedPropertyValueEditor : PropertyValueEditor
    {
        public ExtendedPropertyValueEditor()
        {
        }
    }

    public class DialogPropertyValueEditor : PropertyValueEditor
    {
        public DialogPropertyValueEditor()
        {
        }
    }
}

namespace System.Activities.Presentation.Model
{
    // The designer's model of an activity: only named by the type of a dialog's field
    // (InlineScriptDialog), which must load for the dialog's static helpers that activities call.
    public abstract class ModelItem
    {
    }
}
