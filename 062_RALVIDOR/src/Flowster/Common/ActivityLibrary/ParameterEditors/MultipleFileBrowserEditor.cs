/*
 * Provides a dialog-based property editor for a string collection, shown inline as a list box and
 * edited in a file browser dialog.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class MultipleFileBrowserEditor : DialogPropertyValueEditor
    {
        public MultipleFileBrowserEditor()
        {
            ResourceDictionary dictionary = new ResourceDictionary();
            dictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            this.InlineEditorTemplate = dictionary["SimpleStringCollectionListbox"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            WPFDialogs.MultipleFileBrowserDialog Dialog = new WPFDialogs.MultipleFileBrowserDialog();
            // The as cast gives the dialog null when the value is not an
            // ObservableCollection<string>.
            Dialog.Collection = (propertyValue.Value as ObservableCollection<string>);
            Dialog.ShowDialog();
            // The collection is written back whatever the dialog returns, so closing the dialog
            // still reassigns it.
            propertyValue.Value = Dialog.Collection;
        }
    }
}
