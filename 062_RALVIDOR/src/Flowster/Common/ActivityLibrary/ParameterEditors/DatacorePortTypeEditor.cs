/*
 * Builds an inline drop-down for a property from the names of the PortType enum. Each name is
 * wrapped in a sys:String element, and the joined list replaces {0} in a DataTemplate string. The
 * string is parsed by XamlReader and assigned as InlineEditorTemplate. The ComboBox writes the
 * selected name back to the property Value through a two-way binding. Errors are caught and shown
 * in a message box, so construction always completes.
 */
using System;
using System.IO;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DatacorePortTypeEditor : PropertyValueEditor
    {
        /// <summary>
        /// Enum.GetNames returns these four names in value order 0 to 3, so None is the first combo
        /// entry. The name itself is the value written to the property.
        /// </summary>
        public enum PortType
        {
            None,
            iSCSI,
            FibreChannel,
            Wwn
        }

        public DatacorePortTypeEditor()
        {
            try
            {
                string listItems = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                //iterate
                foreach (string item in Enum.GetNames(typeof(PortType)))
                {
                    // The first pass adds <sys:String>None</sys:String>. Plain concatenation is
                    // enough for four short items.
                    listItems += string.Format(itemFormat, item);
                }
                //build xaml
                string xaml = @"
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
                </DataTemplate>".Replace("{0}", listItems);

                // UTF-8 bytes match the XML reader's default for a document without an encoding
                // declaration. The stream only lives for the parse.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    InlineEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

            }
            catch (Exception ex)
            {
                // The message box text combines the outer message and, when present, the first
                // inner exception's message on a second line.
                string exceptionText = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    exceptionText += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(exceptionText);
            }
        }
    }
}
