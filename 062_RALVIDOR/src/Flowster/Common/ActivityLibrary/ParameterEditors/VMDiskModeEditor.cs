/*
 * Gives a workflow designer property a dropdown of four fixed disk format strings. The nested
 * class holds them as string constants. The constructor wraps each in a sys:String element and
 * inserts them into a XAML DataTemplate parsed as the extended editor. It then takes the inline
 * editor from a shared dictionary in TalveNix.Common. A failure at any point is shown in a message
 * box.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMDiskModeEditor : ExtendedPropertyValueEditor
    {

        /// <summary>
        /// These values are display text with spaces. The chosen text itself, such as "Thin
        /// provisioned format", is what the binding passes on, so rewording one changes what is
        /// passed on.
        /// </summary>
        public class VMDiskMode
        {
            public const string SameAsSource = "Same as source";
            public const string ThinProvisionedFormat = "Thin provisioned format";
            public const string ThickFormat = "Thick format";
            public const string EagerZeroedThick = "Eager Zeroed Thick format";


        }


        public VMDiskModeEditor()
            : base()
        {
            // let's build an enum type in xaml
            try
            {
                // format template:
                string items = "";
                // For example, ThickFormat yields <sys:String>Thick format</sys:String>.
                string itemTemplate = "<sys:String>{0}</sys:String>";

                // The four appends run in declaration order, which becomes the dropdown order, and
                // a constant not appended here never shows. Values go in without XML escaping, so
                // they must avoid < and &.
                items += string.Format(itemTemplate, VMDiskMode.SameAsSource);
                items += string.Format(itemTemplate, VMDiskMode.ThinProvisionedFormat);
                items += string.Format(itemTemplate, VMDiskMode.ThickFormat);
                items += string.Format(itemTemplate, VMDiskMode.EagerZeroedThick);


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


                // Only the {0} inside x:Array was replaced. The text reaches XamlReader as UTF-8,
                // and a parse error throws here before the dictionary step.
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(template)))
                {
                    // The parsed ComboBox has SelectedItem bound two-way to the edited property's
                    // Value through the converter declared in the template.
                    this.ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }

                ResourceDictionary customTemplate = new ResourceDictionary();
                Uri uri = new Uri(
                    "/TalveNix.Common;component/Resources/DataTemplates.xaml",
                    UriKind.Relative);
                // If this load throws, ExtendedEditorTemplate is already set and
                // InlineEditorTemplate stays unset.
                customTemplate.Source = uri;

                // let's use same inline editor as other editors use
                this.InlineEditorTemplate = customTemplate["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // Only one inner exception level is added to the text.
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
