/*
 * Provides an editor whose extended view is a combo box of six provisioning set-list operations
 * and whose inline view is the shared EditableTextboxWithDialogTemplate. The constructor builds
 * sys:String items from the nested constants and inserts them into DataTemplate markup at {0}. It
 * parses that markup into ExtendedEditorTemplate and then reads the inline template from
 * DataTemplates.xaml. The chosen operation string reaches the property's Value through the
 * StringToInargumentStringConverter declared in the template's resources.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ProvisioningExecuteSetListOperationsEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Each constant serves as both the combo text and the selected value, so its exact
        /// spelling is what the binding hands to the converter.
        /// </summary>
        public class ProvisioningExecuteSetListOperations
        {
            public const string DeviceBootstraps = "DeviceBootstraps";
            public const string DeviceCustomProperty = "DeviceCustomProperty";
            public const string DeviceDiskPrinters = "DeviceDiskPrinters";
            public const string DevicePersonality = "DevicePersonality";
            public const string DiskLocatorCustomProperty = "DiskLocatorCustomProperty";
            public const string ServerCustomProperty = "ServerCustomProperty";
        }

        public ProvisioningExecuteSetListOperationsEditor()
        {
            try
            {
                string strXAML = "";
                string templateString = "";
                templateString = "<sys:String>{0}</sys:String>";
                // The six appends run in a fixed order, and the combo box lists the operations in
                // that same order, from DeviceBootstraps to ServerCustomProperty.
                strXAML += string.Format(templateString, ProvisioningExecuteSetListOperations.DeviceBootstraps);
                strXAML += string.Format(templateString, ProvisioningExecuteSetListOperations.DeviceCustomProperty);
                strXAML += string.Format(templateString, ProvisioningExecuteSetListOperations.DeviceDiskPrinters);
                strXAML += string.Format(templateString, ProvisioningExecuteSetListOperations.DevicePersonality);
                strXAML += string.Format(templateString, ProvisioningExecuteSetListOperations.DiskLocatorCustomProperty);
                strXAML += string.Format(templateString, ProvisioningExecuteSetListOperations.ServerCustomProperty);

                // The converters prefix points at TalveNix.Common, which must resolve when
                // XamlReader parses this string.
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

                // Replace swaps every {0} occurrence, and the markup contains exactly one, inside
                // the x:Array; string.Format is avoided because of the binding braces.
                strTemplate = strTemplate.Replace("{0}", strXAML);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(strTemplate)))
                {
                    // With this markup the root is a DataTemplate, so the as cast yields the
                    // parsed template.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
                // This is reached only after a successful parse; if the extended markup fails,
                // this lookup is skipped and the inline view is left unset.
                ResourceDictionary templates = new ResourceDictionary { Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative) };
                InlineEditorTemplate = templates["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception x)
            {
                // Exceptions are turned into a message box, and nothing is rethrown to the
                // designer.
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
