/*
 * Gives a property an inline drop-down of the MasterFolder enum names. The constructor turns each
 * name into a sys:String element, inserts the list into a DataTemplate string, and parses it into
 * InlineEditorTemplate. The ComboBox writes the selected name to the property Value through a
 * two-way binding. Construction never throws, because errors are shown in a message box.
 */
using System;
using System.IO;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class MasterFolderEditor : PropertyValueEditor
    {
        /// <summary>
        /// Remote (value 0) comes before Local (value 1), so Remote is listed first. The name is
        /// what ends up in the property.
        /// </summary>
        public enum MasterFolder
        {
            Remote,
            Local
        }
        public MasterFolderEditor()
        {
            try
            {
                //get all enum values
                string masterFolderItems = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                foreach (string item in Enum.GetNames(typeof(MasterFolder)))
                {
                    // The result after both passes is
                    // <sys:String>Remote</sys:String><sys:String>Local</sys:String>.
                    masterFolderItems += string.Format(itemFormat, item);
                }
                //build the Xaml for the combo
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
                </DataTemplate>".Replace("{0}", masterFolderItems);

                // UTF-8 bytes suit the XML reader's default encoding. Replace is used for {0}
                // because string.Format would reject the binding braces.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    InlineEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

            }
            catch (Exception ex)
            {
                // If the parse throws, InlineEditorTemplate keeps its prior value and the user
                // sees this message.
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
