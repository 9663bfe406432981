/*
 * Produces an inline property editor that lets the user pick one of the names of the nested
 * DeviceType enum from a combo box. The names are turned into sys:String elements, inserted into a
 * DataTemplate string in place of {0}, and parsed with XamlReader into InlineEditorTemplate. A
 * failure anywhere in that sequence is shown in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMCDRomDeviceTypeEditor : PropertyValueEditor
    {
        public VMCDRomDeviceTypeEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // Yields ClientDevice, HostDevice, ISODevice in that order, since their implicit
                // values 0, 1, 2 follow declaration order.
                foreach (string name in Enum.GetNames(typeof(DeviceType)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // Replace is needed here because string.Format would fail on the {Binding ...}
                // braces; the array resource keyed BindingList feeds the ComboBox's ItemsSource.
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
                    // The two-way SelectedItem binding stores the chosen name as a string in the
                    // edited property's Value.
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                // The inner exception's message is appended when present, giving at most two
                // messages.
                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum DeviceType
        {
            ClientDevice,
            HostDevice,
            ISODevice
        }
    }
}
