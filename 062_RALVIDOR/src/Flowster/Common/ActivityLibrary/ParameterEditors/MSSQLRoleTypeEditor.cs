/*
 * Provides an editor for a Collection<string> property. Its inline template is the ListView entry
 * from the shared dictionary, and its dialog action edits the collection in
 * DatabaseRolesCollectionEditorDialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class MSSQLRoleTypeEditor : DialogPropertyValueEditor
    {
        /// <summary>
        /// There is no try/catch here, so a dictionary that fails to load throws out of the
        /// constructor.
        /// </summary>
        public MSSQLRoleTypeEditor()
        {
            ResourceDictionary ds = new ResourceDictionary();
            Uri myuri = new Uri(@"/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            ds.Source = myuri;
            InlineEditorTemplate = ds["ListView"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            DatabaseRolesCollectionEditorDialog colDialog = new DatabaseRolesCollectionEditorDialog();
            // A Value that is not a Collection<string> reaches the dialog as null.
            colDialog.SelectedCollection = propertyValue.Value as Collection<string>;
            colDialog.ShowDialog();
            // The dialog's return value is not checked, so whatever SelectedCollection holds after
            // closing is written back.
            propertyValue.Value = colDialog.SelectedCollection;
        }
    }
}
