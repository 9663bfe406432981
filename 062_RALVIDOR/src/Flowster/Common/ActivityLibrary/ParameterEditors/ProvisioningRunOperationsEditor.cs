/*
 * Gives a workflow designer property a dropdown of the member names of the nested
 * ProvisioningRunOperations enum. The constructor gets the names from Enum.GetNames, wraps each as
 * a sys:String element and inserts them into a XAML DataTemplate that becomes the extended editor.
 * It then loads the inline editor from a shared dictionary in TalveNix.Common. An exception at any
 * step ends in a message box, and the constructor still returns.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ProvisioningRunOperationsEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Only the names matter here; the numeric values are never read. A renamed member changes
        /// the string the dropdown offers and passes on, and a new member appears with no other
        /// edit.
        /// </summary>
        public enum ProvisioningRunOperations
        {
            AddDeviceToDomain, ApplyAutoUpdate, ApplyIncrementalUpdate, AssignAuthGroup, AssignDevice, AssignDiskLocator, Boot, CopyPasteDevice, CopyPasteDisk,
            CopyPasteServer, CreateDiskCancel, DisableCollection, DisableDevice, DisableDeviceDiskLocator, DisableDiskLocator, DisplayMessage, EnableCollection,
            EnableDevice, EnableDeviceDiskLocator, EnableDiskLocator, ExportOemLicenses, ImportDatabase, ImportDevices, ImportOemLicenses, MarkDown, Reboot,
            RemoveAuthGroup, RemoveDevice, RemoveDeviceFromDomain, RemoveDiskLocator, ResetDatabaseConnection, ResetDeviceForDomain, RestartStreamService,
            /// <summary>
            /// The list restarts its alphabetical run here: ActivateDevice comes after UnlockDisk,
            /// and the dropdown shows the same sequence.
            /// </summary>
            Shutdown, StartStreamService, StopStreamService, UnlockAllDisk, UnlockDisk, ActivateDevice, AddDiskVersion, ArchiveAuditTrail, AssignDisk, AssignServer,
            AuditAddDeviceToDomain, AuditRemoveDeviceFromDomain, AuditResetDeviceForDomain, CancelTask, ClearTask, CreateDirectory, DiskUpdateCancel, DiskUpdateStart,
            ForceInventory, MergeDisk, PromoteDiskVersion, RemoveDirectory, RemoveDisk, RevertDiskVersion, SetOverrideVersion, UpdateBDM, ValidateDirectory,
            PushVDiskSecurity
        }

        public ProvisioningRunOperationsEditor()
            : base()
        {
            // let's build an enum type in xaml
            try
            {
                // format template:
                string items = "";
                string itemTemplate = "<sys:String>{0}</sys:String>";

                // use reflection to build enum type
                foreach (string enumName in Enum.GetNames(typeof(ProvisioningRunOperations)))
                {
                    // Members have implicit values, so GetNames yields declaration order: the
                    // first pass appends <sys:String>AddDeviceToDomain</sys:String> and the last
                    // appends PushVDiskSecurity. The names are identifiers, so they need no XML
                    // escaping.
                    items += string.Format(itemTemplate, enumName);
                }

                // you can use also String.Format or "{} as escape character
                string template = @"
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
                </DataTemplate>".Replace("{0}", items);


                // The {0} inside x:Array is the only text replaced. The result is encoded as UTF-8
                // for XamlReader, and a parse error throws here and skips the inline step.
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(template)))
                {
                    // SelectedItem of the parsed ComboBox is bound two-way to the edited
                    // property's Value through the converter declared in the template.
                    this.ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }

                // The dictionary indexer below returns null for a missing key, so a renamed shared
                // template leaves InlineEditorTemplate null rather than throwing.
                ResourceDictionary customTemplate = new ResourceDictionary();
                Uri uri = new Uri(
                    "/TalveNix.Common;component/Resources/DataTemplates.xaml",
                    UriKind.Relative);
                customTemplate.Source = uri;

                // let's use same inline editor as other editors use
                this.InlineEditorTemplate = customTemplate["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // Only the top exception and one inner level reach the text.
                string message = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    message += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(message);
            }
        }
    }
}
