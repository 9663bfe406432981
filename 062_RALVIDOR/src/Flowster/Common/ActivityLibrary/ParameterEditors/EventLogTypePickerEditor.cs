/*
 * Provides a property-grid editor that lists the nested EventLogType enum's three names in a combo
 * box whose selection is written to the edited value as a string. The names are wrapped as
 * sys:String elements and substituted for {0} in a DataTemplate text. That text is parsed by
 * XamlReader into InlineEditorTemplate. Failures during construction surface as a MessageBox.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class EventLogTypePickerEditor : PropertyValueEditor
    {
        /// <summary>
        /// Application, System and Security have values 0, 1 and 2, so they are listed in that
        /// order.
        /// </summary>
        public enum EventLogType
        {
            Application,
            System,
            Security
        }

        public EventLogTypePickerEditor()
        {
            try
            {
                string continents = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                // Produces
                // <sys:String>Application</sys:String><sys:String>System</sys:String><sys:String>Security</sys:String>.
                foreach (string country in Enum.GetNames(typeof(EventLogType)))
                    continents += String.Format(sourceDataItemTemplate, country);

                // Replace targets only the literal {0}, leaving the binding braces for the XAML
                // parser.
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

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
            catch (Exception ex)
            {
                // The shown text is the exception message plus one level of inner-exception
                // message, if any.
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg = msg + Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }
    }
}
