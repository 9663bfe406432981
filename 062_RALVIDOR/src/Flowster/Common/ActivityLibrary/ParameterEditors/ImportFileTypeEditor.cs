/*
 * Provides a property-grid editor that lets the user choose XML or CSV from a combo box, storing
 * the chosen name as a string in the edited value. Items come from Enum.GetNames on the nested
 * enum and are inserted as sys:String elements into a DataTemplate text. That text is parsed by
 * XamlReader into InlineEditorTemplate. Errors are caught and displayed in a MessageBox.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ImportFileTypeEditor : PropertyValueEditor
    {
        /// <summary>
        /// XML is 0 and CSV is 1, so the combo lists XML first; the stored text is the upper-case
        /// member name.
        /// </summary>
        public enum ImportFileType { XML, CSV }

        public ImportFileTypeEditor()
        {
            try
            {
                string continents = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                // Produces <sys:String>XML</sys:String><sys:String>CSV</sys:String> for the
                // x:Array.
                foreach (string country in Enum.GetNames(typeof(ImportFileType)))
                    continents += String.Format(sourceDataItemTemplate, country);


                string inlineTemplateText = @"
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
                </DataTemplate>".Replace("{0}", continents);

                // Parse failures throw into the catch, leaving InlineEditorTemplate unassigned.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg = msg + Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }
    }
}
