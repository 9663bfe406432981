using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    /// <summary>
    /// Dialog editor listing the AComputerStatus names. The combo box value goes through
    /// StringToInargumentStringConverter before reaching Value.
    /// </summary>
    public class ADComputerStatusEditor: ExtendedPropertyValueEditor
    {

        public ADComputerStatusEditor()
        {
            // Here, We are actully using the original implemeneation of 
            // editor dialog however, by using templates to customize its View, we can 
            // change almost any thing, it is just like an mvp pattern.
            try
            {
                // Build up the xaml for dropdowns
                string items = "";
                string valueFormat = "<sys:String>{0}</sys:String>";
                // Enable (0) is listed before Disable (1) because the names come back in numeric
                // order.
                foreach (string s in Enum.GetNames(typeof(AComputerStatus)))
                {
                    // Identifier names need no XML escaping inside sys:String.
                    items += string.Format(valueFormat, s);
                }
               
                //Build up of the xaml template for the combo Box
                //This will update the selected item in the combobox
                var comboBoxTemplate = @"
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
                </DataTemplate>".Replace("{0}", items);

                //Ok, because combox and textbox both needs to update the source(value) of the current editor class
                //ComboBox template will update selected item which will then be updated in the Value of the textbox by using data binding
                //ComboBox template will not update when the selected value is updated by textbox
                //So we use the binding inside the combox template to select the correct value
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(comboBoxTemplate)))
                {
                    // Built with Replace instead of string.Format so the {Binding ...} braces
                    // survive. It is set before the dictionary is read, so it stays in place if
                    // that read fails.
                    ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as DataTemplate;
                }

                // The inline editor is the way the grid shows.
                ResourceDictionary resource = new ResourceDictionary();
                // This is a relative pack URI into TalveNix.Common, and a missing assembly or file
                // throws into the catch below.
                resource.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // The indexer returns null for an unknown key instead of throwing.
                InlineEditorTemplate = resource["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                //record the error
                string errorMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    errorMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(errorMessage);

            }
        }


        /// <summary>
        /// Only the names reach the dropdown, and the numbers matter only for their ordering.
        /// </summary>
        public enum AComputerStatus
        {
            Enable = 0,
            Disable = 1
        }
    }
}
