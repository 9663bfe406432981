/*
 * Builds an inline combo-box editor when the object is constructed, offering the names of the
 * nested Generations enum. The names are wrapped as sys:String elements and spliced into a XAML
 * DataTemplate string. XamlReader parses that string, and the result is assigned to
 * InlineEditorTemplate, where the combo box's selection is bound two-way to the edited property's
 * Value.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using System.IO;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    /// <summary>
    /// This class defines the Generations property in the system.  Adapted from MSDN info at http://msdn.microsoft.com/en-us/library/system.activities.presentation.propertyediting.propertyvalueeditor(v=vs.90).aspx
    /// </summary>
    public class GenerationsEditor : PropertyValueEditor
    {
        /// <summary>
        /// Only the member names reach the designer, as plain strings, so renaming a member changes
        /// the text that is offered and selected.
        /// </summary>
        public enum Generations
        {
            Generation1,
            Generation2
        }

        public GenerationsEditor()
        {
            try
            {
                string strGenerationsListXAML = "";
                string templateString = "";
                templateString = "<sys:String>{0}</sys:String>";

                // Enum.GetNames yields names in value order, here declaration order, so the loop
                // produces
                // <sys:String>Generation1</sys:String><sys:String>Generation2</sys:String>.
                foreach (string generation in Enum.GetNames(typeof(Generations)))
                {
                    strGenerationsListXAML += string.Format(templateString, generation);
                }

                string strTemplate = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {0}
                        </x:Array> 
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{Binding Source={StaticResource BindingList}}' 
                             SelectedItem='{Binding Path=Value, Mode=TwoWay}' />
                    </StackPanel>
                </DataTemplate>";

                // Replace is used instead of string.Format because the markup's own braces, such
                // as {Binding ...}, would be read as format items and throw FormatException.
                strTemplate = strTemplate.Replace("{0}", strGenerationsListXAML);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(strTemplate)))
                {
                    // The stream is only needed while Load reads it and is disposed afterwards.
                    this.InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception x)
            {
                // Parsing errors end up here: the user sees the message, and the editor stays
                // without an inline template.
                string strError = "An error has occured: " + x.Message;
                if (x.InnerException != null)
                {
                    strError += Environment.NewLine + "Aditional info: " + x.InnerException.Message;
                }
                MessageBox.Show(strError);
            }
        }
    }
}
