/*
 * Gives a property an inline drop-down of the EmailState names. The constructor wraps each enum
 * name in a sys:String element and splices the list into a DataTemplate string. It parses the
 * string with XamlReader into InlineEditorTemplate. The ComboBox writes the chosen name to the
 * property Value through a two-way binding. A failure anywhere is caught and displayed in a
 * message box.
 */
using System;
using System.IO;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class EmailStateEditor : PropertyValueEditor
    {
        /// <summary>
        /// The names Read, Unread and Any are the strings the property receives. Their implicit
        /// values 0 to 2 set the list order.
        /// </summary>
        public enum EmailState
        {
            Read,
            Unread,
            Any
        }
        public EmailStateEditor()
        {
            try
            {
                //get all enum values
                string emailStateItems = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                foreach (string item in Enum.GetNames(typeof(EmailState)))
                {
                    // The three passes produce
                    // <sys:String>Read</sys:String><sys:String>Unread</sys:String><sys:String>Any</sys:String>.
                    emailStateItems += string.Format(itemFormat, item);
                }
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

                // The XAML is fed as UTF-8 bytes, matching the reader's default. Replace fills {0}
                // because string.Format would reject the other braces in the template.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    InlineEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

            }
            catch (Exception ex)
            {
                // An error here means no inline template is set, and the message box is the only
                // report of it.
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
