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

        // Editors that open their own dialog override it (062's GlobalVariablesEditor); no dialog opens here.
        public virtual void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
        }
    }

    // The value of a property in the designer's property grid; only the type here (the editors' ShowDialog takes one).
    public abstract class PropertyValue
    {
    }
}

namespace System.Activities.Presentation.Model
{
    // The designer's view of an activity; here only the type, so classes holding one in a field
    // (the inline script dialog, whose static helpers activities call) load.
    public abstract class ModelItem
    {
    }
}
