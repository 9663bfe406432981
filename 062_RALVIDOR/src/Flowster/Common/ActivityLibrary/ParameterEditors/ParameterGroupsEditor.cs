using System;
using System.Activities;
using System.Activities.Core.Presentation;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using System.Windows.Controls;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    #region ParameterGroupsEditor (STRING)
    /// <summary>
    /// Parameter groups designer
    /// </summary>
    public class ParameterGroupsEditor : PropertyValueEditor
    {
        /// <summary>
        /// Loads ParamGroupsTemplate from the shared DataTemplates.xaml in TalveNix.Common. A load
        /// failure is only shown in a message box and leaves no inline template. A missing key
        /// yields null.
        /// </summary>
        public ParameterGroupsEditor()
        {
            try
            {
                ResourceDictionary dict = new ResourceDictionary();
                Uri src = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml",
                               UriKind.Relative);
                dict.Source = src;
                this.InlineEditorTemplate = dict["ParamGroupsTemplate"] as DataTemplate;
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
    }
    #endregion
}
