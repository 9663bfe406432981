/*
 * Gives a property editor an extended drop-down of disk provisioning labels from ProvisioningType,
 * plus an inline template from TalveNix.Common resources. The constructor appends the three
 * constants as sys:String items and parses the DataTemplate into ExtendedEditorTemplate. It then
 * loads the shared DataTemplates.xaml dictionary and assigns its EditableTextboxWithDialogTemplate
 * entry as InlineEditorTemplate. The combo's two-way SelectedItem binding goes through
 * StringToInargumentStringConverter. Errors are caught and shown in a message box.
 */
using System;
using System.IO;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMProvisioningEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The stored value is the full label, such as "Thin Provision", so code reading the
        /// property has to compare against these constants, not the field names.
        /// </summary>
        public class ProvisioningType
        {
            public const string ThickProvisionLazyZeroed = "Thick Provision Lazy Zeroed";
            public const string ThickProvisionEagerZeroed = "Thick Provision Eager Zeroed";
            public const string ThinProvision = "Thin Provision";
        }

        public VMProvisioningEditor()
        {
            try
            {
                string emailStateItems = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                // Three appends set the order: Thick Provision Lazy Zeroed, Thick Provision Eager
                // Zeroed, Thin Provision. The labels contain only letters and spaces, so inserting
                // them unescaped keeps the XML valid.
                emailStateItems += string.Format(itemFormat, ProvisioningType.ThickProvisionLazyZeroed);
                emailStateItems += string.Format(itemFormat, ProvisioningType.ThickProvisionEagerZeroed);
                emailStateItems += string.Format(itemFormat, ProvisioningType.ThinProvision);
                //build the Xaml for the combo
                string xaml = @"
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
                </DataTemplate>".Replace("{0}", emailStateItems);

                // The converter comes from the TalveNix.Common assembly named in the xmlns; if it
                // cannot be resolved the load throws and the catch below runs.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    // Assigned before the resource step, so a later dictionary failure still
                    // leaves this template in place.
                    ExtendedEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

                // Each editor instance builds its own dictionary, so the resource file is loaded
                // once per construction.
                ResourceDictionary rd = new ResourceDictionary();
                // Relative pack URI into TalveNix.Common; setting Source loads it.
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rd.Source = uri;

                // If the key is absent or the entry is not a DataTemplate, this quietly sets null.
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // One level of InnerException is appended, because resource and XAML load errors
                // often wrap the real cause.
                string exceptionText = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    exceptionText += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(exceptionText);
            }
        }
    }
}
