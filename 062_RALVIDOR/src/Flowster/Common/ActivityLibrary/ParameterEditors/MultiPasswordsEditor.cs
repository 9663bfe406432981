/*
 * Edits a collection of name/password pairs in a modal dialog, with the shared KeyValueGridView
 * template as the inline view.
 */
using System;
using System.Activities.Expressions;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class MultiPasswordsEditor : DialogPropertyValueEditor
    {
        public MultiPasswordsEditor()
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            Uri resourceLocater = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            resourceDictionary.Source = resourceLocater;
            this.InlineEditorTemplate = resourceDictionary["KeyValueGridView"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            MultiPaswordsEditorDialog dialog = new MultiPaswordsEditorDialog();
            // If the value is not an ObservableCollection<NamePasswordPair>, the cast hands the
            // dialog null.
            dialog.Collection = propertyValue.Value as ObservableCollection<NamePasswordPair>;
            dialog.ShowDialog();
            // The dialog result is not checked, so the dialog's collection is written back on
            // every close, including a cancel.
            propertyValue.Value = dialog.Collection;
        }
    }
}
