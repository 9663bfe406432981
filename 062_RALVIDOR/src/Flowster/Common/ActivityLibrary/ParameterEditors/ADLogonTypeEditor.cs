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
    /// Dialog editor listing the ADLogonType names, which pass to Value through
    /// StringToInargumentStringConverter.
    /// </summary>
    public class ADLogonTypeEditor: ExtendedPropertyValueEditor
    {

        public ADLogonTypeEditor()
        {
            // Here, We are actully using the original implemeneation of 
            // editor dialog however, by using templates to customize its View, we can 
            // change almost any thing, it is just like an mvp pattern.
            try
            {
                // Build up the xaml for dropdowns
                string items = "";
                string valueFormat = "<sys:String>{0}</sys:String>";
                // Names are returned sorted by numeric value, and gaps in the numbering do not
                // show in the list.
                foreach (string s in Enum.GetNames(typeof(ADLogonType)))
                {
                    // Enum names are identifiers, so they go into the XAML without any escaping.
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
                    <StackPanel Orientation='Vertical'>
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
                    // The template is filled with Replace since string.Format would throw on its
                    // {Binding ...} braces. Any other literal {0} in the template would be
                    // replaced as well.
                    ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as DataTemplate;
                }

                // The inline editor is the way the grid shows.
                ResourceDictionary resource = new ResourceDictionary();
                resource.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // This is null when the dictionary has no such key, leaving the grid with no
                // inline template.
                InlineEditorTemplate = resource["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                //record the error
                string errorMessage = "An error has occured: " + ex.Message;
                // Only the first inner exception's message is added.
                if (ex.InnerException != null)
                    errorMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(errorMessage);

            }
        }


        /// <summary>
        /// The numbers are neither shown nor used by the dropdown, which carries only the member
        /// names. Renaming a member changes the text the editor writes.
        /// </summary>
        public enum ADLogonType
        {
            INTERACTIVE = 2,
            NETWORK = 3,
            BATCH = 4,
            SERVICE = 5,
            UNLOCK = 7,
            NETWORK_CLEARTEXT = 8,
            NEW_CREDENTIALS = 9
        }
    }
}
