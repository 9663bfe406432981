/*
 * Gives a workflow designer property a dropdown of fixed operation names for deleting items. The
 * names live as string constants in the nested class. The constructor turns each into a sys:String
 * element, inserts the list into a XAML DataTemplate and parses that into the extended editor. It
 * then takes the inline editor from a shared dictionary in TalveNix.Common. Any exception is
 * reported in a message box, leaving the editor with whatever templates were assigned before it.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ProvisioningDeleteOperationsEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// This set differs from the add list: it has DeviceDiskCacheFile, ServerStore and
        /// DiskVersion, and lacks DeviceWithPersonalvDisk. Nothing reads these constants except the
        /// appends below.
        /// </summary>
        public class ProvisioningDeleteOperations
        {
            public const string AuthGroup = "AuthGroup";
            public const string Collection = "Collection";
            public const string Device = "Device";
            public const string DeviceDiskCacheFile = "DeviceDiskCacheFile";
            public const string DiskLocator = "DiskLocator";
            public const string FarmView = "FarmView";
            public const string Server = "Server";
            public const string ServerStore = "ServerStore";
            public const string Site = "Site";
            public const string SiteView = "SiteView";
            public const string Store = "Store";
            public const string DiskVersion = "DiskVersion";
            public const string UpdateTask = "UpdateTask";
            public const string VirtualHostingPool = "VirtualHostingPool";
            public const string DiskUpdateDevice = "DiskUpdateDevice";

        }


        public ProvisioningDeleteOperationsEditor()  
            : base()
        {
            // let's build an enum type in xaml
            try
            {
                // format template:
                string items = "";
                // Each Format call fills {0} with one name, so ServerStore becomes
                // <sys:String>ServerStore</sys:String>.
                string itemTemplate = "<sys:String>{0}</sys:String>";

                // All fifteen constants are appended in the order declared, and the dropdown lists
                // them in this order. The names are inserted without XML escaping, so any new
                // value must avoid < and &.
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.AuthGroup); 
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.Collection); 
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.Device); 
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.DeviceDiskCacheFile);
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.DiskLocator);
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.FarmView);
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.Server);
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.ServerStore); 
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.Site);
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.SiteView);
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.Store);
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.DiskVersion);
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.UpdateTask);
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.VirtualHostingPool);
                // A constant that is declared but not appended here stays out of the dropdown.
                items += string.Format(itemTemplate, ProvisioningDeleteOperations.DiskUpdateDevice);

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


                // Only the {0} inside x:Array was replaced, leaving the binding braces intact. The
                // text is handed to XamlReader as UTF-8 bytes.
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(template)))
                {
                    // The result is a ComboBox over the BindingList array, whose SelectedItem is
                    // bound two-way to the edited property's Value via the converter declared in
                    // the same template. A parse error throws here before the dictionary step
                    // runs.
                    this.ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }

                // If the lookup below finds no EditableTextboxWithDialogTemplate key, or finds
                // something other than a DataTemplate, InlineEditorTemplate becomes null without
                // an exception.
                ResourceDictionary customTemplate = new ResourceDictionary();
                Uri uri = new Uri(
                    "/TalveNix.Common;component/Resources/DataTemplates.xaml",
                    UriKind.Relative);
                // Setting Source loads DataTemplates.xaml from the TalveNix.Common assembly right
                // away. A missing assembly or file throws here and lands in the catch.
                customTemplate.Source = uri;

                // let's use same inline editor as other editors use
                this.InlineEditorTemplate = customTemplate["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // Only the top exception and one inner level appear in the text.
                string message = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    message += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                // After the box closes, the constructor returns normally, so the designer still
                // receives an editor.
                MessageBox.Show(message);
            }
        }


    }
}
