/*
 * Opens a file repository picker for a designer property and writes the picked id back as an
 * integer argument. ShowDialog reads a FileRepoType from the owning activity to set the dialog
 * mode, shows FileRepositoryDialog, and stores a result only when the dialog returns true.
 * CheckFileVersionId separately fills the static FileVersionId, which all instances share, from a
 * DefaultFileVersionId property on the application class.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using Microsoft.VisualBasic.Activities;
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Converters;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Reflection;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class FileRepositoryEditor : DialogPropertyValueEditor
    {
        public static int? FileVersionId { get; set; }
        private FileRepoType SelectionType { get; set; }

        public FileRepositoryEditor()
        {
            // There is no try block here, so a failure loading DataTemplates.xaml escapes the
            // constructor.
            var resourceDictionary = new ResourceDictionary();
            var resourceUri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            resourceDictionary.Source = resourceUri;

            this.InlineEditorTemplate = resourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            // Determine what kind of Selection to offer
            try
            {               
                object proppropvalue = new ModelPropertyEntryToModelItemConverter().Convert(propertyValue.ParentProperty.PropertyValue, null, null, null);

                // The converter's result is read through reflection for its ModelItem property. If
                // any link in this chain is missing, or the activity is not a
                // RALVIDORActivityBase, the catch below keeps whatever SelectionType this instance
                // already held.
                RALVIDORActivityBase ca = ((ModelItem)proppropvalue.GetType().GetProperty("ModelItem").GetValue(proppropvalue)).GetCurrentValue() as RALVIDORActivityBase;
                this.SelectionType = (FileRepoType)ca.CustomData["FileRepoType"];
            }
            catch { } // No worries, normal way if it fails...

            FileRepositoryDialog dlg = new FileRepositoryDialog();
            dlg.SelectionType = this.SelectionType;


            if (dlg.ShowDialog() == true)
            {
                // A nullable argument gets a VisualBasicValue expression made from the number's
                // text; for example, a selection of 42 becomes the expression 42. Any other
                // property type gets a plain InArgument<int>.
                if (propertyValue.ParentProperty.PropertyType == typeof(System.Activities.InArgument<int?>))
                    propertyValue.Value = new System.Activities.InArgument<int?>(new VisualBasicValue<int?>(dlg.SelectedValue.ToString()));
                else
                    propertyValue.Value = new System.Activities.InArgument<int>(dlg.SelectedValue);
            }
        }

        public static void CheckFileVersionId()
        {
            // Once a value is stored it is never read again. A missing property, a null value or a
            // failed cast leaves FileVersionId null, so the next call tries again.
            if (!FileVersionId.HasValue)
            {
                // Try to retrieve the DefaultFileVersionId property from the host app
                // Here we try to get the value right from the app instance...
                try
                {
                    var pi = Application.Current.GetType().GetProperty("DefaultFileVersionId", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                    if (pi != null)
                    {
                        var retval = pi.GetValue(Application.Current);
                        if (retval != null)
                            FileVersionId = (int?)retval;
                    }
                }
                catch { } // No worries if it fails...
            }
        }
    }
}
