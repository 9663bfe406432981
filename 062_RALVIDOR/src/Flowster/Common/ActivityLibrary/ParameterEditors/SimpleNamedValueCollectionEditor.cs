/*
 * Edits a collection of name/value pairs in a modal dialog, with the shared SimpleKeyValueGridView
 * template as the inline view.
 */
using System;
using System.Activities.Expressions;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;


namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class SimpleNamedValueCollectionEditor : DialogPropertyValueEditor
    {
        public SimpleNamedValueCollectionEditor()
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            Uri resourceLocater = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            resourceDictionary.Source = resourceLocater;
            this.InlineEditorTemplate = resourceDictionary["SimpleKeyValueGridView"] as DataTemplate;
        }
        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            SimpleNamedCollectionEditorDialog dialog = new SimpleNamedCollectionEditorDialog();
            // If the value is not an ObservableCollection<NameValuePair>, the cast hands the
            // dialog null.
            dialog.Collection = propertyValue.Value as ObservableCollection<NameValuePair>;
            dialog.ShowDialog();
            // The dialog result is not checked, so the dialog's collection is written back on
            // every close, including a cancel.
            propertyValue.Value = dialog.Collection;
        }
    }
}
