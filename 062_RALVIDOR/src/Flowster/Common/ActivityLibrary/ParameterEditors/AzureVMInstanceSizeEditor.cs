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
    /// Inline dropdown of the AzureVMInstanceSize names, bound straight to Value.
    /// </summary>
    public class AzureVMInstanceSizeEditor : PropertyValueEditor
    {

        public AzureVMInstanceSizeEditor()
        {
            // Here, We are actully using the original implemeneation of 
            // editor dialog however, by using templates to customize its View, we can 
            // change almost any thing, it is just like an mvp pattern.
            try
            {
                // Build up the xaml for dropdowns
                string items = "";
                string valueFormat = "<sys:String>{0}</sys:String>";
                // Names come back in numeric order, giving ExtraSmall through ExtraLarge as
                // numbered.
                foreach (string s in Enum.GetNames(typeof(AzureVMInstanceSize)))
                {
                    // With five members this yields five elements such as
                    // <sys:String>Small</sys:String>.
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
                    // Replace is used rather than string.Format, since the template's {Binding
                    // ...} braces are not placeholders. A failure here leaves InlineEditorTemplate
                    // unassigned.
                    InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as DataTemplate;
                }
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
        /// The editor writes the member name. Reordering the list means changing the numbers, and
        /// renaming changes the written text.
        /// </summary>
        public enum AzureVMInstanceSize
        {
            ExtraSmall = 0,
            Small = 1,
            Medium = 2,
            Large = 3,
            ExtraLarge = 4,
        }
    }
}
