/*
 * Gives a workflow designer property a dropdown of the member names of the nested
 * ProvisioningGetOperations enum. The constructor reads the names with Enum.GetNames and wraps
 * each in a sys:String element. It splices them into a XAML DataTemplate parsed as the extended
 * editor, then takes the inline editor from a shared dictionary in TalveNix.Common. Any failure is
 * shown in a message box.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ProvisioningGetOperationsEditor : ExtendedPropertyValueEditor
    {

        /// <summary>
        /// Only member names are used, never the numeric values. Renaming a member changes the
        /// string the dropdown offers and passes on, and adding one adds an entry with no other
        /// edit.
        /// </summary>
        public enum ProvisioningGetOperations
        {
            AdDomains, AuthGroup, AuthGroupUsage, Collection, CommandDescription, CommandFields, CommandParameters, CommandSortFields, CommandStandardParameters, Device,
            DeviceBootstraps, DeviceCustomProperty, DeviceDiskPrinters, DeviceInfo, DevicePersonality, DeviceStatus, Disk, DiskInfo, DiskLocator, DiskLocatorCustomProperty,
            DiskLocatorLock, DiskLocatorPortBlockerOverrides, DiskPrinters, ExceptionDescriptions, Farm, FarmView, Groups, Server, ServerBiosBootstrap, ServerBootstrap,
            /// <summary>
            /// The order is not fully alphabetical: AuditActionParameters follows UndefinedDisks,
            /// and the dropdown keeps that order.
            /// </summary>
            ServerBootstrapNames, ServerCustomProperty, ServerInfo, ServerStatus, ServerStore, Site, SiteView, Store, UndefinedDisks, AuditActionParameters, AuditActionProperties,
            AuditActionSibling, AuditTrail, DiskInventory, DiskUpdateDevice, DiskUpdateStatus, DiskVersion, NewVersionDisks, StoreSharedOrServerPath, Task, UpdateTask,
            VirtualHostingPool, XDSite
        }


        public ProvisioningGetOperationsEditor()
            : base()
        {
            // let's build an enum type in xaml
            try
            {
                // format template:
                string items = "";
                string itemTemplate = "<sys:String>{0}</sys:String>";

                // use reflection to build enum type
                foreach (string enumName in Enum.GetNames(typeof(ProvisioningGetOperations)))
                {
                    // With no explicit values, GetNames returns declaration order, so the first
                    // pass yields <sys:String>AdDomains</sys:String> and the last yields XDSite.
                    // Identifier names hold no XML special characters, so no escaping is needed.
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


                // Only the {0} in x:Array was replaced. The text goes to XamlReader as UTF-8, and
                // malformed XAML throws here before the dictionary step.
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(template)))
                {
                    // The ComboBox's SelectedItem is bound two-way to the edited property's Value
                    // through the converter declared in the template.
                    this.ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }

                ResourceDictionary customTemplate = new ResourceDictionary();
                Uri uri = new Uri(
                    "/TalveNix.Common;component/Resources/DataTemplates.xaml",
                    UriKind.Relative);
                // A failure in this load leaves ExtendedEditorTemplate set and
                // InlineEditorTemplate unset.
                customTemplate.Source = uri;

                // let's use same inline editor as other editors use
                this.InlineEditorTemplate = customTemplate["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // The text shows the exception and at most one inner exception.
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
