/*
 * Provides an inline drop-down that lets a designer property choose LocalTime or UTC. The
 * constructor writes each HWTimeTypes name into a string array resource of a XAML DataTemplate,
 * parses it with XamlReader and sets it as InlineEditorTemplate. The ComboBox's SelectedItem binds
 * two-way to Value with no converter, so the property stores the name as a plain string. A failure
 * is shown in a message box and the editor is left without a template.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Markup;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class HWClockPickerEditor : PropertyValueEditor
    {
        public enum HWTimeTypes
        { LocalTime, UTC }

        public HWClockPickerEditor()
        {
            try
            {
                string xmltemplate = "";
                string tmpString = "<sys:String>{0}</sys:String>";

                // GetNames returns names in value order, which puts LocalTime (0) first and UTC
                // (1) second.
                foreach (string eValue in Enum.GetNames(typeof(HWTimeTypes)))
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
                // Replace is used rather than string.Format, since Format would take the {Binding
                // ...} braces in the template as format items.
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
