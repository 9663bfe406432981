/*
 * Gives a workflow designer property a two-entry dropdown built from the StringDWORD member names.
 * The constructor wraps each name in a sys:String element and splices them into a XAML
 * DataTemplate parsed as the extended editor. It then takes the inline editor from a shared
 * dictionary in TalveNix.Common, and any exception is shown in a message box.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class StringDWORDEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Member order fixes the list positions, and the template preselects position 1. Swapping
        /// the two members would change which name that index points at.
        /// </summary>
        public enum StringDWORD
        {
            String,
            DWORD
        }

        public StringDWORDEditor()
            : base()
        {
            // let's build an enum type in xaml
            try
            {
                // format template:
                string items = "";
                string itemTemplate = "<sys:String>{0}</sys:String>";

                // use reflection to build enum type
                foreach (string enumName in Enum.GetNames(typeof(StringDWORD)))
                {
                    // GetNames gives String then DWORD, so items ends as
                    // <sys:String>String</sys:String><sys:String>DWORD</sys:String>.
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' 
                            SelectedIndex='1'/>
                        
                    </StackPanel>
                </DataTemplate>".Replace("{0}", items);


                // Besides the two-way SelectedItem binding to the edited property's Value through
                // the converter, this template sets SelectedIndex='1', the second entry, DWORD.
                // Malformed XAML throws here and skips the inline step.
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(template)))
                {
                    this.ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }

                // The lookup below yields null for a missing key or a non-template entry, leaving
                // the inline editor null without an error.
                ResourceDictionary customTemplate = new ResourceDictionary();
                Uri uri = new Uri(
                    "/TalveNix.Common;component/Resources/DataTemplates.xaml",
                    UriKind.Relative);
                // If this load throws, the dropdown template is already set and
                // InlineEditorTemplate stays unset.
                customTemplate.Source = uri;

                // let's use same inline editor as other editors use
                this.InlineEditorTemplate = customTemplate["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // The text carries the exception and at most one inner exception.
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
