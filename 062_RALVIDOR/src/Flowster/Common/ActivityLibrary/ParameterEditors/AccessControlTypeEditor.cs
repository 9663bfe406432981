/*
 * Provides an inline drop-down editor offering Allow and Deny for a designer property. The
 * constructor turns each enum name into a sys:String element, splices the elements into a XAML
 * DataTemplate whose ComboBox binds two-way to the property's Value, and parses the text with
 * XamlReader. The binding has no converter, so the property receives the plain name string, such
 * as "Deny". A parsing failure is shown in a message box and leaves InlineEditorTemplate unset.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Markup;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class AccessControlTypeEditor : PropertyValueEditor
    {
        public enum AccessControlTypeEnum { Allow, Deny }

        public AccessControlTypeEditor()
        {
            try
            {
                string xmltemplate = "";
                string tmpString = "<sys:String>{0}</sys:String>";

                // Enum.GetNames returns the names in value order, so Allow (0) comes before Deny
                // (1).
                foreach(string eValue in Enum.GetNames(typeof(AccessControlTypeEnum)))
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
                // Replace is used instead of string.Format because Format would treat the braces
                // in the binding markup as format items.
                xaml = xaml.Replace("{0}", xmltemplate);

                using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    // If the parsed root is not a DataTemplate, the as cast yields null rather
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
