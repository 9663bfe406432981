/*
 * Offers an inline drop-down of Windows and Linux for a designer property. Unlike the enum-based
 * pickers, the list is built from the two public constants. These are also the exact strings that
 * the two-way SelectedItem binding writes to Value, so other code can compare the stored value
 * against OSPieckEditor.Windows or OSPieckEditor.Linux. The XAML text is parsed into
 * InlineEditorTemplate, and any failure is shown in a message box.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Markup;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class OSPieckEditor : PropertyValueEditor
    {
        public const string Windows = "Windows";
        public const string Linux = "Linux";
        
        public OSPieckEditor()
        {
            try
            {
                string xmltemplate = "";
                string tmpString = "<sys:String>{0}</sys:String>";

                // The order of these two lines is the order shown in the combo: Windows first,
                // then Linux.
                xmltemplate += string.Format(tmpString, Windows);
                xmltemplate += string.Format(tmpString, Linux);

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
                // Replace is used instead of string.Format so that the braces of the binding
                // markup are left untouched.
                xaml = xaml.Replace("{0}", xmltemplate);

                using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    // If the parsed root is not a DataTemplate, the as cast returns null rather
                    // than throwing.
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
