/*
 * Provides two designer editors for VMware-related choices. DatastoreParentTypeEditor puts a combo
 * box of DatastoreParentType names into ExtendedEditorTemplate and binds the selection through the
 * StringToInargumentStringConverter resource. It then takes EditableTextboxWithDialogTemplate from
 * the TalveNix.Common DataTemplates.xaml as its inline editor. VMwarePriorityEditor builds the
 * same kind of combo box but assigns it straight to InlineEditorTemplate with a plain two-way
 * binding on Value, and in both editors the enum names are spliced in with Replace, parsed by
 * XamlReader and any exception is shown in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DatastoreParentTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The four names appear in value order: VirtualMachine, HostSystem,
        /// ClusterComputeResource, Datacenter. The selected item handed to the binding converter is
        /// the name's string text.
        /// </summary>
        public enum DatastoreParentType
        {
            VirtualMachine,
            HostSystem,
            ClusterComputeResource,
            Datacenter
        }
        #region "Constructors"
        public DatastoreParentTypeEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                foreach (var en in Enum.GetNames(typeof(DatastoreParentType)))
                {
                    enumerators += string.Format(item, en);
                }

                // The StackPanel here is horizontal, unlike the vertical panels of the inline-only
                // editors; with one child, the orientation only changes how the ComboBox is
                // measured.
                string rdSource = @"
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

                rdSource = rdSource.Replace("{0}", enumerators);

                using (var rdStream = new MemoryStream(Encoding.UTF8.GetBytes(rdSource)))
                {
                    // This is set before the resource dictionary is read, so if loading
                    // DataTemplates.xaml fails, the extended editor keeps its combo box but the
                    // inline one stays unset.
                    this.ExtendedEditorTemplate = XamlReader.Load(rdStream) as DataTemplate;
                }

                // Create the resource dictionary.
                ResourceDictionary stockResources = new ResourceDictionary();
                Uri urlResource = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                stockResources.Source = urlResource;
                // The shared template is fetched by key from the freshly loaded dictionary; the as
                // cast gives null if that entry is not a DataTemplate.
                this.InlineEditorTemplate = stockResources["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string mesage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null) mesage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(mesage);
            }
        }
        #endregion
    }

    public class VMwarePriorityEditor : PropertyValueEditor
    {
        /// <summary>
        /// Only the names Default, Low and High reach the UI; their numeric values play no part in
        /// this editor.
        /// </summary>
        public enum PriorityType
        {
            Default,
            Low,
            High
        }
        #region "Constructors"
        public VMwarePriorityEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                foreach (var en in Enum.GetNames(typeof(PriorityType)))
                {
                    enumerators += string.Format(item, en);
                }

                string rdSource = @"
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

                rdSource = rdSource.Replace("{0}", enumerators);

                using (var rdStream = new MemoryStream(Encoding.UTF8.GetBytes(rdSource)))
                {
                    // If the parsed root were not a DataTemplate, the cast would leave
                    // InlineEditorTemplate null without an exception.
                    this.InlineEditorTemplate = XamlReader.Load(rdStream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string mesage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null) mesage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                // The box is shown from the constructor, so it appears whenever the designer
                // creates this editor and parsing fails.
                MessageBox.Show(mesage);
            }
        }
        #endregion
    }
}
