/*
 * Dialog-based editor for a script string. The inline template comes from the shared
 * DataTemplates.xaml, and ShowDialog finds the activity that owns the property, opens
 * InlineScriptDialog on it, and writes the dialog's command back only when the user confirms.
 */
using System;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;


namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class InlineScriptEditor : DialogPropertyValueEditor
    {
        public InlineScriptEditor()
        {
            // There is no try/catch here, so a resource that cannot be loaded makes construction
            // throw.
            ResourceDictionary templates = new ResourceDictionary { Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative) };
            InlineEditorTemplate = templates["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            ModelPropertyEntryToOwnerActivityConverter converter = new ModelPropertyEntryToOwnerActivityConverter();
            // The owner activity is resolved from the property entry; if the result is not a
            // ModelItem, activity is null.
            ModelItem activity = converter.Convert(propertyValue.ParentProperty,null,null,null) as ModelItem;
            InlineScriptDialog scriptEditor = new InlineScriptDialog(activity);
            scriptEditor.CommandValue = propertyValue.Value as string;
         
            // ShowDialog returns bool?, and a null or false result, such as Cancel, leaves the
            // property unchanged.
            if (scriptEditor.ShowDialog().GetValueOrDefault())
            {
                propertyValue.StringValue = scriptEditor.GetCommand();
            }
        }
    }
}
