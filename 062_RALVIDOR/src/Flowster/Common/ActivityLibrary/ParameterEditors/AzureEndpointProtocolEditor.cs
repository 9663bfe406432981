using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    /// <summary>
    /// Inline dropdown of the AzureEndpointProtocol names, written to Value as plain strings.
    /// </summary>
    public class AzureEndpointProtocolEditor : PropertyValueEditor
    {

        public AzureEndpointProtocolEditor()
        {
            // Here, We are actully using the original implemeneation of 
            // editor dialog however, by using templates to customize its View, we can 
            // change almost any thing, it is just like an mvp pattern.
            try
            {
                // Build up the xaml for dropdowns
                string items = "";
                string valueFormat = "<sys:String>{0}</sys:String>";
                // GetNames sorts by value, so TCP comes before UDP.
                foreach (string s in Enum.GetNames(typeof(AzureEndpointProtocol)))
                {
                    items += string.Format(valueFormat, s);
                }

                //Build up of the xaml template for the combo Box
                //This will update the selected item in the combobox
                var comboBoxTemplate = @"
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
                </DataTemplate>".Replace("{0}", items);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(comboBoxTemplate)))
                {
                    // The items go in with Replace because string.Format treats every brace as a
                    // placeholder and would fail on {Binding ...}. If this throws, the editor gets
                    // no inline template.
                    InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                //record the error
                string errorMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    errorMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                // The message box is the only report, and the exception is not rethrown.
                MessageBox.Show(errorMessage);

            }
        }       

        /// <summary>
        /// Only the names TCP and UDP reach the dropdown, so a stored value in another case, such
        /// as tcp, is not selected.
        /// </summary>
        public enum AzureEndpointProtocol
        {
            TCP = 0,
            UDP = 1
        }
    }
}
