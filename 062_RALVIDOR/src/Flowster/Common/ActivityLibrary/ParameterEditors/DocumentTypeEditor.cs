/*
 * Builds a two-part editor in which a drop-down of the nested DocumentType enum names lives in the
 * extended template. The inline template is taken from a shared resource dictionary. The enum
 * names are spliced into XAML text, parsed with XamlReader and stored as ExtendedEditorTemplate.
 * The dictionary is then loaded by relative URI and its EditableTextboxWithDialogTemplate entry
 * becomes InlineEditorTemplate. Both steps share one try block, so any failure ends in a message
 * box. An exception from the second step leaves ExtendedEditorTemplate already set while
 * InlineEditorTemplate stays unassigned.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DocumentTypeEditor : ExtendedPropertyValueEditor
    {
        public DocumentTypeEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // With Files, Folders, All declared in that order and implicit values 0, 1, 2, the
                // item list is Files, Folders, All.
                foreach (string name in Enum.GetNames(typeof(DocumentType)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // Filled by Replace because string.Format would reject the braces of the binding
                // markup. SelectedIndex='1' preselects the second item, Folders. The selection
                // passes through the converter declared under the key StringToInargumentConverter
                // before it reaches Value.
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
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' 
                            SelectedIndex='1'/>
                        
                    </StackPanel>
                </DataTemplate>".Replace("{0}", defValue);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(str)))
                {
                    // The extended template is assigned before the shared dictionary is touched,
                    // so a failure in the dictionary lookup does not undo this assignment.
                    ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                var commonResources = new ResourceDictionary();
                var uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // Setting Source loads the dictionary from that relative component URI; a missing
                // or unreadable resource throws here and lands in the catch block.
                commonResources.Source = uri;

                // The ResourceDictionary indexer gives null for an absent key, and the as-cast
                // gives null for an entry of another type; either way InlineEditorTemplate ends up
                // null without an exception.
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

        public enum DocumentType
        {
            Files, Folders, All
        }
    }
}
