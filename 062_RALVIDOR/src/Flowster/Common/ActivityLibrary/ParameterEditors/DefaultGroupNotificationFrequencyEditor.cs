/*
 * Gives a workflow designer property an inline drop-down of the names in the nested
 * DefaultGroupNotificationFrequency enum. The constructor turns each enum name into a XAML string
 * element and splices those elements into a DataTemplate held as text. It then parses that text
 * with XamlReader and stores the result as InlineEditorTemplate. Any exception on that path is
 * shown in a message box and not rethrown.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DefaultGroupNotificationFrequencyEditor : PropertyValueEditor
    {
        public DefaultGroupNotificationFrequencyEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // Enum.GetNames returns names ordered by underlying value, which here matches
                // declaration order, so the list reads P, D, W, N; each name becomes one element,
                // for example <sys:String>P</sys:String>.
                foreach (string name in Enum.GetNames(typeof(DefaultGroupNotificationFrequency)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // The template is filled with Replace rather than string.Format because the braces
                // in its binding markup, such as {Binding ...}, would make string.Format throw a
                // FormatException.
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

                // The XAML text is handed to XamlReader as UTF-8 bytes, and the stream is disposed
                // as soon as Load returns.
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(str)))
                {
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                // Only one level of inner exception is appended; deeper causes are not shown.
                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum DefaultGroupNotificationFrequency
        {
            P,
            D,
            W,
            N
        }
    }
}
