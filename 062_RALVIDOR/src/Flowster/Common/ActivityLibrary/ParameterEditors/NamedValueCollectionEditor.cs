/*
 * Edits a property that holds a collection of name-value pairs. Inline it shows the
 * KeyValueGridView template, and its dialog edits the collection in a separate window.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class NamedValueCollectionEditor : DialogPropertyValueEditor
    {
        public NamedValueCollectionEditor()
        {
            ResourceDictionary resources = new ResourceDictionary();
            Uri uriSource = new Uri(
                  "/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            resources.Source = uriSource;

            // Uses a different key from the other editors. The result is null if
            // DataTemplates.xaml has no DataTemplate under that key.
            InlineEditorTemplate = resources["KeyValueGridView"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            NamedCollectionEditorDialog ned = new NamedCollectionEditorDialog();

            // If the current value is not an ObservableCollection<NameValuePair>, the as cast
            // hands the dialog null.
            ned.Collection = propertyValue.Value as ObservableCollection<NameValuePair>;

            ned.ShowDialog();

            // The dialog result is not checked, so whatever Collection holds when the window
            // closes is written back.
            propertyValue.Value = ned.Collection;
        }
    }
}
