/*
 * Gives a workflow designer property a dropdown of fixed operation names for adding items. The
 * nested class holds the names as string constants. The constructor wraps each in a sys:String
 * element, splices the list into a XAML DataTemplate and parses it into the extended editor. It
 * then takes the inline editor from a shared dictionary in TalveNix.Common. Any exception is shown
 * in a message box, and the editor keeps whatever templates were set before it.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ProvisioningAddOperationsEditor : ExtendedPropertyValueEditor
    {

        /// <summary>
        /// Nothing enumerates these constants, so a new one reaches the dropdown only once it is
        /// also appended in the constructor.
        /// </summary>
        public class ProvisioningAddOperations
        {
            public const string AuthGroup = "AuthGroup";
            public const string Collection = "Collection";
            public const string Device = "Device";
            public const string DiskLocator = "DiskLocator";
            public const string FarmView = "FarmView";
            public const string Server = "Server";
            public const string Site = "Site";
            public const string SiteView = "SiteView";
            public const string Store = "Store";
            public const string DeviceWithPersonalvDisk = "DeviceWithPersonalvDisk";
            public const string DiskUpdateDevice = "DiskUpdateDevice";
            public const string UpdateTask = "UpdateTask";
            public const string VirtualHostingPool = "VirtualHostingPool";

        }


        public ProvisioningAddOperationsEditor()
            : base()
        {
            // let's build an enum type in xaml
            try
            {
                // format template:
                string items = "";
                // {0} receives one value; for example, Device becomes
                // <sys:String>Device</sys:String>.
                string itemTemplate = "<sys:String>{0}</sys:String>";

                // The thirteen appends follow the constant order above, which is the order the
                // dropdown lists. Values go in unescaped, so they must stay free of XML special
                // characters such as < and &.
                items += string.Format(itemTemplate, ProvisioningAddOperations.AuthGroup);
                items += string.Format(itemTemplate, ProvisioningAddOperations.Collection);
                items += string.Format(itemTemplate, ProvisioningAddOperations.Device);
                items += string.Format(itemTemplate, ProvisioningAddOperations.DiskLocator);
                items += string.Format(itemTemplate, ProvisioningAddOperations.FarmView);
                items += string.Format(itemTemplate, ProvisioningAddOperations.Server);
                items += string.Format(itemTemplate, ProvisioningAddOperations.Site);
                items += string.Format(itemTemplate, ProvisioningAddOperations.SiteView);
                items += string.Format(itemTemplate, ProvisioningAddOperations.Store);
                items += string.Format(itemTemplate, ProvisioningAddOperations.DeviceWithPersonalvDisk);
                items += string.Format(itemTemplate, ProvisioningAddOperations.DiskUpdateDevice);
                items += string.Format(itemTemplate, ProvisioningAddOperations.UpdateTask);
                // items now holds the elements back to back with no separators, which the x:Array
                // reads as successive entries.
                items += string.Format(itemTemplate, ProvisioningAddOperations.VirtualHostingPool);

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


                // Replace filled only the {0} inside x:Array, so the binding markup keeps its
                // braces. The finished text is encoded as UTF-8 for XamlReader.
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(template)))
                {
                    // The parsed template shows a ComboBox over that array, with SelectedItem
                    // bound two-way to the edited property's Value through the converter declared
                    // alongside. Malformed XAML throws here and skips the inline step.
                    this.ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }

                // The later indexer lookup yields null for a missing key, and the as-cast yields
                // null for a non-template entry. Either case leaves InlineEditorTemplate null
                // without an exception.
                ResourceDictionary customTemplate = new ResourceDictionary();
                Uri uri = new Uri(
                    "/TalveNix.Common;component/Resources/DataTemplates.xaml",
                    UriKind.Relative);
                // Loads the shared dictionary from TalveNix.Common on assignment. A failure skips
                // the inline template, but the dropdown template stays.
                customTemplate.Source = uri;

                // let's use same inline editor as other editors use
                this.InlineEditorTemplate = customTemplate["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // The text carries the exception and at most one inner exception; deeper causes
                // are dropped.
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
