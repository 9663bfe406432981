/*
 * Builds a two-part editor that offers the names of the nested policy enum in a drop-down inside
 * the extended template. The inline template comes from a shared resource dictionary. The names
 * are inserted into XAML text, parsed with XamlReader and stored as ExtendedEditorTemplate. The
 * dictionary is then loaded by relative URI, and its EditableTextboxWithDialogTemplate entry
 * becomes InlineEditorTemplate. One catch covers both steps, so an error in the second leaves the
 * extended template set and the inline one unassigned.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class MultipathInfoLogicalUnitPolicyEditor : ExtendedPropertyValueEditor
    {
        public MultipathInfoLogicalUnitPolicyEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // The three names are returned in declaration order because their implicit values
                // are 0, 1, 2, and each keeps its underscores as written.
                foreach (string name in Enum.GetNames(typeof(policy)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // Replace rather than string.Format, since the braces in the binding markup would
                // cause a FormatException. Unlike the other two-part editor, the combo box here
                // has no SelectedIndex, so nothing is preselected unless Value matches an item.
                string str = @"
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
                </DataTemplate>".Replace("{0}", defValue);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(str)))
                {
                    // Assigned first, so this template survives a later failure to load the shared
                    // dictionary.
                    ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                var commonResources = new ResourceDictionary();
                var uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // Assigning Source triggers the load of the referenced XAML resource; a bad URI or
                // missing resource throws into the catch block.
                commonResources.Source = uri;

                // A missing key makes the indexer return null, and a non-template entry makes the
                // as-cast return null, so InlineEditorTemplate can be null without any message
                // box.
                InlineEditorTemplate = commonResources["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum policy
        {
            VMW_PSP_FIXED,
            VMW_PSP_RR,
            VMW_PSP_MRU,
        }
    }
}
