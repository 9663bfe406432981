/*
 * Provides an inline drop-down for a designer property with the choices UseDhcp and UseStaticIP.
 * Each IpTypes name becomes a sys:String element, the elements replace the {0} marker in a XAML
 * DataTemplate, and the parsed template becomes InlineEditorTemplate. The two-way SelectedItem
 * binding on Value has no converter, so picking an entry stores its name string, such as
 * "UseStaticIP". Errors during parsing are reported in a message box rather than thrown.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Markup;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class IPPickerEditor : PropertyValueEditor
    {
        public enum IpTypes
        { UseDhcp, UseStaticIP }

        public IPPickerEditor()
        {
            try
            {
                string xmltemplate = "";
                string tmpString = "<sys:String>{0}</sys:String>";

                // GetNames returns the names ordered by value, UseDhcp (0) then UseStaticIP (1),
                // and that is the order the list shows.
                foreach (string eValue in Enum.GetNames(typeof(IpTypes)))
                {
                    xmltemplate += string.Format(tmpString, eValue);
                }

                string xaml =
                @"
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
                </DataTemplate>";
                // string.Format is avoided here because the binding braces in the template would
                // make it throw a FormatException.
                xaml = xaml.Replace("{0}", xmltemplate);

                using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    InlineEditorTemplate = XamlReader.Load(s) as DataTemplate;
                }

            }
            catch (Exception ex)
            {
                string caption = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    caption += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(caption);
            }
        }
    }
}
