/*
 * Gives a workflow-designer property an inline drop-down listing the names of the ClientType enum.
 * The constructor wraps each name in a sys:String element and splices the list into a XAML
 * DataTemplate string. It then parses that string with XamlReader and assigns the result as
 * InlineEditorTemplate. The ComboBox binds SelectedItem two-way to the edited property's Value, so
 * picking an entry writes that name string to the property. Any failure is shown in a message box,
 * and the template is then not assigned.
 */
using System;
using System.IO;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DatacoreClientTypeEditor : PropertyValueEditor
    {
        /// <summary>
        /// The combo lists entries in this declaration order, because Enum.GetNames sorts names by
        /// their implicit values 0 to 10. Renaming a member changes the string written to the
        /// property.
        /// </summary>
        public enum ClientType
        {
            WindowsServer2008,
            WindowsServer2012,
            Windows,
            Esx,
            CitrixXenServer,
            SuseEnterpriseLinusServer11,
            Linux,
            AixMpioTL6Plus,
            HPUX,
            SolarisSanFoundation,
            Other
        }
        public DatacoreClientTypeEditor()
        {
            try
            {
                string listItems = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                //iterate
                foreach (string item in Enum.GetNames(typeof(ClientType)))
                {
                    // For the first member this appends
                    // <sys:String>WindowsServer2008</sys:String>. Names go in without XML
                    // escaping, which works because enum identifiers cannot hold markup
                    // characters.
                    listItems += string.Format(itemFormat, item);
                }
                //build xaml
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

                // The placeholder was filled with Replace, not string.Format, because Format would
                // try to parse the {Binding ...} and {StaticResource ...} braces and throw. The
                // bytes are UTF-8 to match what the XML reader assumes when no declaration is
                // present.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    InlineEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

            }
            catch (Exception ex)
            {
                // XAML load errors often carry the underlying cause as InnerException, so one
                // level of it is appended to the text. Deeper nesting is not shown.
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
