/*
 * Gives a workflow designer property a dropdown of the six VMObjectType member names. The
 * constructor reads the names with Enum.GetNames and wraps each in a sys:String element. It
 * splices them into a XAML DataTemplate parsed as the extended editor, then takes the inline
 * editor from a shared dictionary in TalveNix.Common. Any exception is shown in a message box.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMObjectTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Only member names reach the dropdown. A renamed member changes the string offered and
        /// passed on, and a new one appears with no other edit.
        /// </summary>
        public enum VMObjectType
        {
            VirtualMachine,
            ResourcePool,
            Folder,
            VMHost,
            Cluster,
            Datacenter
    }

        public VMObjectTypeEditor()
            : base()
        {
            // let's build an enum type in xaml
            try
            {
                // format template:
                string items = "";
                string itemTemplate = "<sys:String>{0}</sys:String>";

                // use reflection to build enum type
                foreach (string enumName in Enum.GetNames(typeof(VMObjectType)))
                {
                    // Implicit values make GetNames return declaration order, so items starts with
                    // <sys:String>VirtualMachine</sys:String> and ends with Datacenter. Identifier
                    // names need no XML escaping.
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


                // Replace changed only the {0} in x:Array. The text goes to XamlReader as UTF-8,
                // and malformed XAML throws here and skips the inline step.
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(template)))
                {
                    // SelectedItem of the parsed ComboBox is bound two-way to the edited
                    // property's Value through the converter declared in the template.
                    this.ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }

                ResourceDictionary customTemplate = new ResourceDictionary();
                Uri uri = new Uri(
                    "/TalveNix.Common;component/Resources/DataTemplates.xaml",
                    UriKind.Relative);
                // A failure in this load leaves the dropdown template set and InlineEditorTemplate
                // unset. A missing key in the lookup below yields null instead of an exception.
                customTemplate.Source = uri;

                // let's use same inline editor as other editors use
                this.InlineEditorTemplate = customTemplate["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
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
