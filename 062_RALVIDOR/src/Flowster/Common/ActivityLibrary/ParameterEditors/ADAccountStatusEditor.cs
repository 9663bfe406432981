/*
 * Provides a designer property editor whose extended view is a combo box of ADAccountStatus names
 * and whose inline view is a shared template. The constructor wraps each name in a XAML string
 * element, splices the list into a DataTemplate string, parses it, and then loads the inline
 * template. Any exception ends in a message box rather than escaping.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ADAccountStatusEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Enum.GetNames returns names in value order, so the combo lists Enable, Disable, Lock,
        /// Unlock. Renaming a member changes the offered text.
        /// </summary>
        public enum ADAccountStatus
        {
            Enable = 0,
            Disable = 1,
            Lock = 2,
            Unlock = 3
        }
        public ADAccountStatusEditor()
        {
            try
            {
                string enumMemberString = "";
                string xamlTemplateItemString = @"<sys:String>{0}</sys:String>";
                foreach (string item in Enum.GetNames(typeof(ADAccountStatus)))
                {
                    // Each name becomes an element such as <sys:String>Enable</sys:String>. Names
                    // go in unescaped, which works because identifiers hold no XML markup
                    // characters.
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

                // Replace is used rather than string.Format, because string.Format would read the
                // braces of {Binding ...} and {StaticResource ...} as format items and throw.
                extendedPropertyEditorTemplateXaml = extendedPropertyEditorTemplateXaml.Replace("{0}", enumMemberString);
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(extendedPropertyEditorTemplateXaml)))
                {
                    this.ExtendedEditorTemplate = XamlReader.Load(ms) as DataTemplate;
                }

                // This runs after the extended template is set, so a failure here keeps the combo
                // box editor but leaves InlineEditorTemplate unset.
                ResourceDictionary dictionary = new ResourceDictionary();
                // The pack URI depends on the assembly being named TalveNix.Common.
                dictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                this.InlineEditorTemplate = dictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so the editor is still constructed when a template failed
                // to load.
                string emsg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    emsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(emsg);
            }
        }
    }
}
