/*
 * Gives a property an inline combo box that offers the names of the nested AddressType enum. The
 * constructor concatenates one sys:String element per name and substitutes them for {0} in a
 * DataTemplate string. It parses that with XamlReader and assigns the template to
 * InlineEditorTemplate. Exceptions become a message box instead of propagating.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMMacAddressTypeEditor : PropertyValueEditor
    {
        public VMMacAddressTypeEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // Assigned, Generated, Manual have implicit values 0, 1, 2 and appear in that
                // order, e.g. the first element is <sys:String>Assigned</sys:String>.
                foreach (string name in Enum.GetNames(typeof(AddressType)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // Filled with Replace because string.Format would choke on the braces of {Binding
                // ...} in the markup.
                string str = @"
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
                </DataTemplate>".Replace("{0}", defValue);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(str)))
                {
                    // SelectedItem is bound two-way to Value, so the chosen name string is written
                    // to the property being edited.
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                // At most one inner exception message is appended.
                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum AddressType
        {
            Assigned,
            Generated,
            Manual
        }
    }
}
