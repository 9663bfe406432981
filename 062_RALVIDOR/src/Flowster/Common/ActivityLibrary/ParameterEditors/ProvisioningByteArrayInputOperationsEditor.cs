/*
 * Sets up an editor with two views: an extended view whose combo box offers two provisioning
 * operation strings, and an inline view taken from the shared DataTemplates.xaml. The extended
 * template is assembled as a markup string from the nested constants, parsed by XamlReader and
 * assigned first. The inline template is then looked up by key. The combo selection passes through
 * a StringToInargumentStringConverter resource on its way to and from the property's Value.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ProvisioningByteArrayInputOperationsEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Each constant is both the displayed text and the value the binding passes through the
        /// converter.
        /// </summary>
        public class ProvisioningByteArrayInputOperations
        {
            public const string ImportDevices = "ImportDevices";
            public const string ImportOemLicenses = "ImportOemLicenses";
        }

        public ProvisioningByteArrayInputOperationsEditor()
        {
            try
            {
                string strXAML = "";
                string templateString = "";
                templateString = "<sys:String>{0}</sys:String>";
                // The two appends give
                // <sys:String>ImportDevices</sys:String><sys:String>ImportOemLicenses</sys:String>,
                // and this append order is the combo order.
                strXAML += string.Format(templateString, ProvisioningByteArrayInputOperations.ImportDevices);
                strXAML += string.Format(templateString, ProvisioningByteArrayInputOperations.ImportOemLicenses);

                // The converters prefix maps to the TalveNix.Common assembly, so that assembly
                // must resolve when this markup is parsed.
                string strTemplate = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {0}
                        </x:Array> 
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter>
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Horizontal'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{Binding Source={StaticResource BindingList}}' 
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                strTemplate = strTemplate.Replace("{0}", strXAML);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(strTemplate)))
                {
                    // This is assigned before the inline lookup: if parsing throws, the inline
                    // template line is never reached and both stay unset.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
                ResourceDictionary templates = new ResourceDictionary { Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative) };
                // The inline view uses the shared EditableTextboxWithDialogTemplate; a missing key
                // gives null rather than an exception.
                InlineEditorTemplate = templates["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception x)
            {
                // Failures from either template step are reported here instead of propagating.
                string strError = "An error has occured: " + x.Message;
                if (x.InnerException != null)
                {
                    strError += Environment.NewLine + "Aditional info: " + x.InnerException.Message;
                }
                MessageBox.Show(strError);
            }
        }
    }
}
