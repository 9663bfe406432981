/*
 * Gives a workflow designer property a dropdown limited to two fixed strings. The constructor
 * wraps each string in a XAML sys:String element and splices them into a DataTemplate source. It
 * parses that with XamlReader as the extended editor, then takes the inline editor from a shared
 * dictionary in TalveNix.Common. Both steps share one try block, so any failure ends in a message
 * box rather than an exception from the constructor.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class LocalMachineCurrentUserEditor : ExtendedPropertyValueEditor
    {

        /// <summary>
        /// Holds the display strings. The text picked in the dropdown is one of these values
        /// verbatim, so editing a value changes what the binding hands on.
        /// </summary>
        public class LocalMachineCurrentUser
        {
            public const string LocalMachine = "Local Machine";
            public const string CurrentUser = "Current User";


        }


        public LocalMachineCurrentUserEditor()
            : base()
        {
            // let's build an enum type in xaml
            try
            {
                // format template:
                string items = "";
                string itemTemplate = "<sys:String>{0}</sys:String>";

                // Entries appear in append order. Values go into the XAML unescaped, so they must
                // not contain characters such as < or &.
                items += string.Format(itemTemplate, LocalMachineCurrentUser.LocalMachine);
                items += string.Format(itemTemplate, LocalMachineCurrentUser.CurrentUser);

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


                // By now the template's single {0} holds both elements, forming the x:Array that
                // feeds the ComboBox. Its SelectedItem is bound two-way to the edited property's
                // Value through the converter declared beside it.
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(template)))
                {
                    this.ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }

                ResourceDictionary customTemplate = new ResourceDictionary();
                Uri uri = new Uri(
                    "/TalveNix.Common;component/Resources/DataTemplates.xaml",
                    UriKind.Relative);
                // If loading throws here, ExtendedEditorTemplate is already set and
                // InlineEditorTemplate is left unset.
                customTemplate.Source = uri;

                // let's use same inline editor as other editors use
                this.InlineEditorTemplate = customTemplate["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // Only the top exception and at most one inner exception reach the text shown.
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
