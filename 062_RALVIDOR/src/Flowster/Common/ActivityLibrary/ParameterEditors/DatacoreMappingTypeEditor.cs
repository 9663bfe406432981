/*
 * Gives a property editor two templates: an extended one holding a drop-down of the MappingType
 * names, and an inline one taken from a shared resource file in TalveNix.Common. The constructor
 * builds the drop-down XAML from the enum names and parses it into ExtendedEditorTemplate. It then
 * loads the resource dictionary and takes its EditableTextboxWithDialogTemplate entry as
 * InlineEditorTemplate. The combo's two-way SelectedItem binding goes through
 * StringToInargumentStringConverter on its way to and from the property Value. Errors are reported
 * in a message box and do not propagate out of the constructor.
 */
using System;
using System.IO;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DatacoreMappingTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Member names are the exact strings offered to the converter. Implicit values 0 and 1 fix
        /// the list order as Mirror, then Client.
        /// </summary>
        public enum MappingType
        {
            Mirror,
            Client
        }
        public DatacoreMappingTypeEditor()
        {
            try
            {
                //get all enum values
                string itemsString = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                foreach (string item in Enum.GetNames(typeof(MappingType)))
                {
                    // After both passes the string is
                    // <sys:String>Mirror</sys:String><sys:String>Client</sys:String>, which fills
                    // the x:Array resource.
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>".Replace("{0}", itemsString);

                // Replace fills the placeholder since string.Format would fail on the {Binding}
                // braces; the converter type must be found in TalveNix.Common or the load throws.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    // This is assigned before the resource dictionary is touched. A failure in the
                    // dictionary step therefore still leaves the extended template set, while a
                    // parse failure here skips both templates.
                    ExtendedEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

                ResourceDictionary rd = new ResourceDictionary();
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // Assigning Source loads the dictionary at once. A wrong path or an unresolvable
                // assembly throws here and goes to the catch.
                rd.Source = uri;

                // A missing key yields null from the indexer, and a non-DataTemplate entry yields
                // null from as. Either way the inline template ends up null with no exception.
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // Only the outer message and one InnerException message are shown. The stack trace
                // is dropped.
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
