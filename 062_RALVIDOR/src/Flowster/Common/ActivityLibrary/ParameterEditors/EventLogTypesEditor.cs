/*
 * Gives a designer property two editors: an extended editor, built at run time as a combo box over
 * the names of the nested EventLogType enum, and an inline editor taken from the shared
 * DataTemplates.xaml. Both are set up in the constructor inside one try block, the XAML-built
 * extended template first and the dictionary lookup second. Any failure is shown in a message box
 * and leaves the editor with whichever template was assigned before it.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;


namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class EventLogTypesEditor: ExtendedPropertyValueEditor
    {
        //PUBLIC ENUMS
        public enum EventLogType { Application, System, Security, Setup, ForwardedEvents};
        public EventLogTypesEditor()
        {
            try
            {
                //DECLARE LOCAL VARIABLES
                string Values = "";
                // Each enum name is wrapped in this element, so Application becomes
                // <sys:String>Application</sys:String>. The names are plain identifiers, so
                // nothing needs XML escaping.
                string ItemTemplate = @"<sys:String>{0}</sys:String>";

                // The values run 0 to 4 in declaration order, so the list reads Application,
                // System, Security, Setup, ForwardedEvents.
                foreach (var value in Enum.GetNames(typeof(EventLogType)))
                {
                    Values += string.Format(ItemTemplate, value);
                }

                // The converters prefix maps to TalveNix.Common, so that assembly must load for the
                // parse to succeed. Because the binding is TwoWay, the selection passes through
                // StringToInargumentStringConverter in both directions.
                string designerTemplate =
                @"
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
                </DataTemplate>".Replace("{0}", Values);

                // The text is encoded as UTF-8 bytes for XamlReader.Load, and the stream is
                // disposed once the template is built.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(designerTemplate)))
                {
                    // If this parse throws, the inline template below is never loaded, because the
                    // catch skips the rest of the try block.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                //GET DATATEMPLATE FOR INLINE EDITOR
                ResourceDictionary dict = new ResourceDictionary();
                Uri type = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                    dict.Source = type;
                    // A missing key yields null here, while the extended template set above stays
                    // in place.
                    this.InlineEditorTemplate = dict["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string errorMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    errorMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(errorMessage);
            }
            
        }
        
    }
}
