/*
 * Sets up an editor whose extended view is a combo box listing every member name of the nested
 * ProvisioningRunWithReturnOperations enum, and whose inline view is the shared
 * EditableTextboxWithDialogTemplate. The constructor joins the names as sys:String items and
 * inserts them into DataTemplate markup at {0}. It parses that markup into ExtendedEditorTemplate
 * before loading the inline template by key. The selected name travels two-way to the property's
 * Value through the StringToInargumentStringConverter resource.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ProvisioningRunWithReturnOperationsEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The designer lists these in declaration order, since Enum.GetNames orders by value and
        /// these members use default values; ExportDevice therefore appears last, not
        /// alphabetically.
        /// </summary>
        public enum ProvisioningRunWithReturnOperations
        {
            Boot,
            CommandActions,
            CreateDisk,
            CreateDiskStatus,
            CreateMaintenanceVersion,
            DeviceCount,
            DiskLocatorCount,
            DisplayMessage,
            Enabled,
            Exists,
            ImportDisk,
            ListDirectories,
            MaintenanceVersionExists,
            MappedDiskId,
            MappedDriveLetter,
            MinimumLastAutoAddDeviceNumber,
            RebalanceDevices,
            Reboot,
            ServerCount,
            ServerName,
            ServerStoreActiveDeviceCount,
            Shutdown,
            StoreFreeSpace,
            TaskStatus,
            ExportDevice
        }

        public ProvisioningRunWithReturnOperationsEditor()
        {
            try
            {
                string strXAML = "";
                string templateString = "";
                templateString = "<sys:String>{0}</sys:String>";
                // Builds 25 sys:String elements, one for each member, by repeated string
                // concatenation.
                foreach (string option in Enum.GetNames(typeof(ProvisioningRunWithReturnOperations)))
                {
                    strXAML += string.Format(templateString, option);
                }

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

                // Replace fills the single {0} marker; string.Format cannot be used because the
                // markup's own braces would be read as format items.
                strTemplate = strTemplate.Replace("{0}", strXAML);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(strTemplate)))
                {
                    // This is parsed before the inline lookup, so a failure here skips that lookup
                    // and leaves both templates unset.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
                // A new dictionary is loaded from TalveNix.Common's resources each time this
                // editor is constructed.
                ResourceDictionary templates = new ResourceDictionary { Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative) };
                InlineEditorTemplate = templates["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception x)
            {
                // Errors are shown to the user and swallowed, so the designer gets an editor
                // object even when its templates could not be built.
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
