/*
 * Provides a designer property editor with a combo box of ADObjectClass names as its extended view
 * and a shared dictionary template as its inline view. Names are wrapped as XAML string elements,
 * spliced into a DataTemplate string and parsed. The inline template is loaded afterwards, and any
 * exception is shown in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ADObjectClassEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The combo lists User, Group, Computer and organizationalUnit in value order, with each
        /// name's casing kept as written.
        /// </summary>
        public enum ADObjectClass
        {
            User = 0,
            Group = 1,
            Computer = 2,
            organizationalUnit = 3,
        }
        public ADObjectClassEditor()
        {
            try
            {
                string enumMemberString = "";
                string xamlTemplateItemString = @"<sys:String>{0}</sys:String>";
                foreach (string item in Enum.GetNames(typeof(ADObjectClass)))
                {
                    // Concatenation produces, for instance,
                    // <sys:String>User</sys:String><sys:String>Group</sys:String> with no
                    // separators.
                    enumMemberString += string.Format(xamlTemplateItemString, item);
                }

                string extendedPropertyEditorTemplateXaml = @"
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

                // string.Format is avoided because the {Binding} and {StaticResource} extensions
                // contain braces it would treat as format items.
                extendedPropertyEditorTemplateXaml = extendedPropertyEditorTemplateXaml.Replace("{0}", enumMemberString);
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(extendedPropertyEditorTemplateXaml)))
                {
                    // A parse error throws into the catch block with no template assigned. The as
                    // cast yields null if the root element is not a DataTemplate.
                    this.ExtendedEditorTemplate = XamlReader.Load(ms) as DataTemplate;
                }

                // This runs only after the extended template is set, so if it fails the combo box
                // editor remains.
                ResourceDictionary dictionary = new ResourceDictionary();
                // This URI only resolves while the assembly is named TalveNix.Common.
                dictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                this.InlineEditorTemplate = dictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown after the message box.
                string emsg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    emsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(emsg);
            }
        }
    }
}
