/*
 * Two dialog-backed property editors for argument lists. Each loads its inline template by key
 * from the shared DataTemplates.xaml and opens its own dialog from ShowDialog. Both give the
 * dialog the property's parent entry and, once ShowDialog returns, write the dialog's
 * SelectedValues back only when DialogResult is true. The visibility variant also seeds its dialog
 * with the current value read as a List<ArgWithVisibility>.
 */
using System;
using System.Activities;
using System.Activities.Core.Presentation;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    #region InArgumentsWithVisibilityDialogEditor (List<ArgWithVisibility>)
    public class InArgumentsWithVisibilityDialogEditor : DialogPropertyValueEditor
    {
        public InArgumentsWithVisibilityDialogEditor()
        {
            try
            {
                ResourceDictionary dict = new ResourceDictionary();
                Uri src = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                dict.Source = src;
                // A missing key leaves the inline template null. A load failure is reported below
                // and does not stop construction.
                this.InlineEditorTemplate = dict["InArgumentsWithVisibilityDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string errorMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    errorMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(errorMessage);
            }
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            // The as cast gives null when the value is empty or of another type, so the dialog may
            // receive no list.
            var dialog = new InArgumentsWithVisibilityDialog(propertyValue.Value as List<ArgWithVisibility>);
            dialog.CurrentValue = propertyValue.ParentProperty;
            dialog.ShowDialog();
            // GetValueOrDefault treats a null DialogResult as false, so a dialog closed without a
            // true result leaves the property unchanged.
            if (dialog.DialogResult.GetValueOrDefault())
            {
                propertyValue.Value = dialog.SelectedValues;
            }
        }
    }
    #endregion

    #region InArgumentsDialogEditor (List<Argument>)
    public class InArgumentsDialogEditor : DialogPropertyValueEditor
    {
        public InArgumentsDialogEditor()
        {
            try
            {
                ResourceDictionary dict = new ResourceDictionary();
                Uri src = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                dict.Source = src;
                this.InlineEditorTemplate = dict["InArgumentsDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string errorMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    errorMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(errorMessage);
            }
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            // Unlike the visibility variant, this dialog gets no initial list and receives only
            // the parent property.
            var dialog = new InArgumentsDialog();
            dialog.CurrentValue = propertyValue.ParentProperty;
            dialog.ShowDialog();
            if (dialog.DialogResult.GetValueOrDefault())
            {
                // SelectedValues replaces the whole value; it is not merged with the previous
                // list.
                propertyValue.Value = dialog.SelectedValues;
            }

        }
    }
    #endregion
}
