/*
 * Creates an inline property editor that lists the names of the nested HtmlText enum in a combo
 * box. Each enum name is wrapped as a sys:String element, and the elements are inserted into a
 * DataTemplate string. The string is parsed by XamlReader and assigned to InlineEditorTemplate. If
 * anything throws, the message and one inner message are shown in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class HtmlTextEditor : PropertyValueEditor
    {
        public HtmlTextEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // Two names, html and text, yield
                // "<sys:String>html</sys:String><sys:String>text</sys:String>", and the names are
                // kept in their lowercase form.
                foreach (string name in Enum.GetNames(typeof(HtmlText)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // Replace swaps the single {0} placeholder; string.Format cannot be used on this
                // text because its {Binding ...} and {StaticResource ...} braces would be read as
                // format items.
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
                    // The two-way SelectedItem binding writes the chosen name string to the
                    // property's Value. A current value that matches one of the names shows as
                    // selected.
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                // The constructor completes normally even after an error, leaving the editor
                // without a template from this path.
                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum HtmlText
        {
            html,
            text,
        }
    }
}
