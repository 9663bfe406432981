/*
 * Gives a property editor an extended drop-down of DatacoreStorageProfilesType names, plus an
 * inline template loaded from TalveNix.Common resources. The constructor turns the enum names into
 * sys:String items, places them in a DataTemplate string, and parses it into
 * ExtendedEditorTemplate. It then loads DataTemplates.xaml into a ResourceDictionary and assigns
 * its EditableTextboxWithDialogTemplate entry as InlineEditorTemplate. The combo binds
 * SelectedItem two-way to Value through StringToInargumentStringConverter and also sets
 * SelectedIndex to 1. Any exception ends construction early and is shown in a message box.
 */
using System;
using System.IO;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DatacoreStorageProfilesTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Implicit values 0 to 5 fix the list order. Because SelectedIndex='1' in the template
        /// refers to a position, inserting or reordering members changes which entry it points at.
        /// </summary>
        public enum DatacoreStorageProfilesType
        {
            None,
            Critical,
            High,
            Normal,
            Low,
            Archive
        }
        public DatacoreStorageProfilesTypeEditor()
        {
            try
            {
                //get all enum values
                string itemsString = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                foreach (string item in Enum.GetNames(typeof(DatacoreStorageProfilesType)))
                {
                    // The six passes produce six sys:String elements, starting with
                    // <sys:String>None</sys:String>.
                    itemsString += string.Format(itemFormat, item);
                }
                //build the Xaml for the combo
                string xaml = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {0}
                        </x:Array> 
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter>
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Horizontal'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{Binding Source={StaticResource BindingList}}' 
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' 
                            SelectedIndex='1'/>
                        
                    </StackPanel>
                </DataTemplate>".Replace("{0}", itemsString);

                // Replace is used because string.Format would reject the {Binding} braces; the
                // converter must resolve from TalveNix.Common.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    // With the order above, SelectedIndex='1' in this template points at the
                    // second array entry, Critical. The extended template is set before the
                    // dictionary step, so a later failure there does not undo it.
                    ExtendedEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

                ResourceDictionary rd = new ResourceDictionary();
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // Setting Source triggers the load of the relative pack URI. If the file or
                // assembly cannot be found, the exception skips the inline template assignment.
                rd.Source = uri;

                // The indexer returns null for an absent key, and as returns null for an entry of
                // another type. In both cases InlineEditorTemplate stays null silently.
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // One level of InnerException is added, since XAML and resource load errors often
                // put the actual cause there.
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
