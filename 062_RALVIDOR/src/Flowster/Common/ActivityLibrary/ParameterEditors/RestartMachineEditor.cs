/*
 * Provides a property-grid editor that lists the nested RestartMachineEnumType names in a combo
 * box and writes the chosen name to the edited value as a string. The constructor wraps each name
 * in a sys:String element and substitutes the elements for {0} in a DataTemplate text. It loads
 * that text with XamlReader as InlineEditorTemplate. Exceptions are reported in a MessageBox
 * instead of escaping the constructor.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class RestartMachineEditor : PropertyValueEditor
    {
        /// <summary>
        /// The eight members have values 0 to 7 and are listed in this order. Names keep their
        /// underscores, so the stored string is e.g. Forced_Log_Off, not a spaced label.
        /// </summary>
        public enum RestartMachineEnumType
        {
            Log_Off,
            Forced_Log_Off,
            Shutdown,
            Forced_Shutdown,
            Reboot,
            Forced_Reboot,
            Power_Off,
            Forced_Power_Off
        }

        public RestartMachineEditor()
        {
            try
            {
                string continents = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                // Each loop pass appends one element, e.g. <sys:String>Log_Off</sys:String> first
                // and <sys:String>Forced_Power_Off</sys:String> last.
                foreach (string country in Enum.GetNames(typeof(RestartMachineEnumType)))
                    continents += String.Format(sourceDataItemTemplate, country);

                string inlineTemplateText = @"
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
                </DataTemplate>".Replace("{0}", continents);

                // A parse error throws here; the as-cast yields null only when the root is not a
                // DataTemplate.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg = msg + Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }
    }
}
