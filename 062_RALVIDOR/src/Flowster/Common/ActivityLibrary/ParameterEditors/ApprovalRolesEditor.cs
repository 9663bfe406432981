/*
 * Supplies a workflow-designer property with an inline editor whose template is looked up by key
 * in the shared DataTemplates.xaml resource dictionary.
 */
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ApprovalRolesEditor : PropertyValueEditor
    {
        public ApprovalRolesEditor()
        {
            try
            {
                ResourceDictionary resourceDictionary = new ResourceDictionary();
                Uri resourceLocater = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                resourceDictionary.Source = resourceLocater;
                // A missing key gives null from the dictionary indexer, and a non-template entry
                // gives null from the cast. Either way the property gets no custom inline editor,
                // and a failed load of the dictionary lands in the catch instead.
                this.InlineEditorTemplate = resourceDictionary["ApprovalRolesTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string exception = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    exception += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(exception);
            }
        }
    }
}
