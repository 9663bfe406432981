/*
 * Provides a designer property editor whose extended view is a combo box of ConnectToPVS names and
 * whose inline view is a shared dictionary template. The constructor builds one XAML string
 * element per name and splices them into a DataTemplate string whose combo starts at index 1. It
 * then parses that string and loads the inline template. Exceptions are shown in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ConnectToPVSEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// GetNames returns these in value order (HTTP, TCP, IPC, HTTPS), so the order here fixes
        /// what SelectedIndex 1 points at.
        /// </summary>
        public enum ConnectToPVS
        {
            HTTP = 0,
            TCP = 1,
            IPC = 2,
            HTTPS = 3,
        }
        public ConnectToPVSEditor()
        {
            try
            {
                string enumMemberString = "";
                string xamlTemplateItemString = @"<sys:String>{0}</sys:String>";
                foreach (string item in Enum.GetNames(typeof(ConnectToPVS)))
                {
                    enumMemberString += string.Format(xamlTemplateItemString, item);
                }

                // SelectedIndex='1' picks the second name, which is TCP with the current members.
                // Reordering or renumbering members changes which entry that index selects.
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
                            SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}'
                            SelectedIndex='1' />
                        
                    </StackPanel>
                </DataTemplate>";

                // Replace fills the single {0}, since string.Format would fail on the markup
                // extension braces.
                extendedPropertyEditorTemplateXaml = extendedPropertyEditorTemplateXaml.Replace("{0}", enumMemberString);
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(extendedPropertyEditorTemplateXaml)))
                {
                    // A parse error skips straight to the catch, leaving both templates
                    // unassigned.
                    this.ExtendedEditorTemplate = XamlReader.Load(ms) as DataTemplate;
                }

                // This is loaded after the extended template, so a failure here leaves only the
                // inline template unset.
                ResourceDictionary dictionary = new ResourceDictionary();
                // The pack URI depends on the assembly name TalveNix.Common.
                dictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                this.InlineEditorTemplate = dictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // The message carries the inner exception's text on a second line when there is
                // one, and the exception is not rethrown.
                string emsg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    emsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(emsg);
            }
        }
    }
}
