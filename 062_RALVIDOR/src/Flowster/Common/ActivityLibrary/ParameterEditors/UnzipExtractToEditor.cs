/*
 * Provides a designer property editor whose extended view is a combo box of UnzipExtractTo names,
 * starting at the second entry, and whose inline view is a shared dictionary template. The
 * constructor builds XAML string elements from the names, splices them into a DataTemplate string,
 * parses it, and then loads the inline template. Errors go to a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class UnzipExtractToEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Value order (Here, SameFolder, NewFolderName) is the combo order, so SelectedIndex 1 in
        /// the template lands on SameFolder.
        /// </summary>
        public enum UnzipExtractTo
        {
            Here = 0,
            SameFolder = 1,
            NewFolderName = 2
        }
        public UnzipExtractToEditor()
        {
            try
            {
                string enumMemberString = "";
                string xamlTemplateItemString = @"<sys:String>{0}</sys:String>";
                foreach (string item in Enum.GetNames(typeof(UnzipExtractTo)))
                {
                    // For example, SameFolder gives <sys:String>SameFolder</sys:String>, appended
                    // without separators.
                    enumMemberString += string.Format(xamlTemplateItemString, item);
                }

                // The combo's SelectedIndex='1' and its two-way SelectedItem binding sit on the
                // same element. Changing the member order moves which name index 1 denotes.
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
                            SelectedIndex='1'/>
                        
                    </StackPanel>
                </DataTemplate>";

                // Replace fills the lone {0}, since string.Format would throw on the template's
                // markup extension braces.
                extendedPropertyEditorTemplateXaml = extendedPropertyEditorTemplateXaml.Replace("{0}", enumMemberString);
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(extendedPropertyEditorTemplateXaml)))
                {
                    // If parsing fails, the catch runs and no template is assigned.
                    this.ExtendedEditorTemplate = XamlReader.Load(ms) as DataTemplate;
                }

                // This comes after the extended template, so a failure here leaves the combo
                // editor set.
                ResourceDictionary dictionary = new ResourceDictionary();
                // This pack URI only resolves while the assembly is named TalveNix.Common, the same
                // name the converters xmlns uses.
                dictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                this.InlineEditorTemplate = dictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown. The inner message is appended on a new line when
                // present.
                string emsg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    emsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(emsg);
            }
        }
    }
}
