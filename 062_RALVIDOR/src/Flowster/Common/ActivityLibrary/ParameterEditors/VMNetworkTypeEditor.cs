/*
 * Gives a property an inline drop-down of four network adapter labels from NetworkType. The
 * constructor appends the constants as sys:String items in a fixed order and splices them into a
 * DataTemplate string. It parses the string into InlineEditorTemplate. A two-way binding writes
 * the selected label to the property Value. Failures are caught and reported in a message box.
 */
using System;
using System.IO;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMNetworkTypeEditor : PropertyValueEditor
    {
        /// <summary>
        /// Each constant's value, not its field name, is what appears in the list and gets stored.
        /// Choosing vmxnet2 stores "VMXNET 2 (enhanced)".
        /// </summary>
        public class NetworkType
        {
            public const string E1000 = "E1000";
            /// <summary>
            /// Spaces and parentheses are plain text in XML, so this label goes into the XAML
            /// unescaped. Values must stay free of &lt; and &amp;.
            /// </summary>
            public const string vmxnet2 = "VMXNET 2 (enhanced)";
            public const string vmxnet3 = "VMXNET 3";
            public const string flexible = "Flexible";
        }

        public VMNetworkTypeEditor()
        {
            try
            {
                string emailStateItems = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                // The order is E1000, VMXNET 2 (enhanced), VMXNET 3, Flexible, as set by these
                // four appends.
                emailStateItems += string.Format(itemFormat, NetworkType.E1000);
                emailStateItems += string.Format(itemFormat, NetworkType.vmxnet2);
                emailStateItems += string.Format(itemFormat, NetworkType.vmxnet3);
                emailStateItems += string.Format(itemFormat, NetworkType.flexible);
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
                </DataTemplate>".Replace("{0}", emailStateItems);

                // UTF-8 bytes match the reader's default. Replace avoids string.Format choking on
                // the binding braces.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    InlineEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

            }
            catch (Exception ex)
            {
                // If parsing fails, no inline template is assigned and this message is the only
                // trace.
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
