/*
 * Gives a property an inline drop-down with the three fixed strings from EmailHasAttachment. The
 * constructor appends each constant as a sys:String element in a set order and substitutes the
 * list into a DataTemplate string. It then parses the string into InlineEditorTemplate. A two-way
 * binding writes the chosen string to the property Value. Failures are caught and reported in a
 * message box.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class EmailHasAttachmentEditor : PropertyValueEditor
    {
        /// <summary>
        /// The options are string constants, not an enum, so the combo order comes from the three
        /// append calls below. The values are the exact strings the binding writes, and code
        /// reading the property can compare against these constants.
        /// </summary>
        public class EmailHasAttachment
        {
            public const string True = "True";
            public const string False = "False";
            public const string Any = "Any";
        }
        public EmailHasAttachmentEditor()
        {
            try
            {
                string listItems = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                // The three calls yield True, False, Any in that order. Adding a constant here
                // without an append leaves it out of the list.
                listItems += string.Format(itemFormat, EmailHasAttachment.True);
                listItems += string.Format(itemFormat, EmailHasAttachment.False);
                listItems += string.Format(itemFormat, EmailHasAttachment.Any);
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
                </DataTemplate>".Replace("{0}", listItems);

                // Replace was used to fill {0} because string.Format would choke on the binding
                // braces. The UTF-8 bytes suit the XML reader's default encoding.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    InlineEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

            }
            catch (Exception ex)
            {
                // If parsing fails, InlineEditorTemplate is never assigned and the user sees only
                // this message.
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
