/*
 * Lets a property-grid user pick a date in a calendar dialog and stores it as a string argument.
 * The inline view comes from the shared template dictionary.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Utils;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class CalendarEditor : DialogPropertyValueEditor
    {
        public CalendarEditor()
        {
            try
            {
                // ResourceDictionary Creation
                ResourceDictionary ResourceDictionary = new ResourceDictionary();
                // Setting Source loads the dictionary at once. A load failure goes to the catch
                // and leaves InlineEditorTemplate unset.
                Uri uriSource = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                ResourceDictionary.Source = uriSource;

                // Inline Editor Template
                this.InlineEditorTemplate = ResourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Open Calendar Dialog and save date to Textbox
        /// </summary>
        /// <param name="propertyValue">Property value</param>
        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            // The designer calls this when the editor's dialog is requested. The property changes
            // only if the dialog returns true and a date is selected.
            Calendar calendar = new Calendar();
            if (calendar.ShowDialog() == true)
            {
                // The formatted string is assigned to Expression through Activity<string>'s
                // implicit conversion from a constant. The argument therefore holds a literal
                // string, not a DateTime.
                if (calendar.SelectedDate != null)
                    propertyValue.Value = new InArgument<string>() { Expression = Date.dateToFormatedString(calendar.SelectedDate.Value) };
            }
        }
    }
}
