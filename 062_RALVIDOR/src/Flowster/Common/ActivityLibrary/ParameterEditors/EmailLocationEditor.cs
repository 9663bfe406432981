/*
 * Gives a property editor an extended drop-down of mailbox folder strings from EmailLocation, plus
 * an inline template from TalveNix.Common resources. The constructor builds the item list from the
 * four constants in a fixed order and parses the resulting DataTemplate into
 * ExtendedEditorTemplate. It then fetches EditableTextboxWithDialogTemplate from the shared
 * dictionary as InlineEditorTemplate. The combo's two-way SelectedItem binding runs through
 * StringToInargumentStringConverter. Exceptions are shown in a message box.
 */
using System;
using System.IO;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class EmailLocationEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The field names and the stored text differ for two entries: choosing Sent writes "Sent
        /// Items" and choosing Deleted writes "Deleted Items". Code matching on the property value
        /// has to use these constants, not the field names.
        /// </summary>
        public class EmailLocation
        {
            public const string Inbox = "Inbox";
            public const string Drafts = "Drafts";
            /// <summary>
            /// The value contains a space but no XML markup characters, so it can go into the XAML
            /// unescaped. A value with &lt; or &amp; would break the parse.
            /// </summary>
            public const string Sent = "Sent Items";
            public const string Deleted = "Deleted Items";
        }

        public EmailLocationEditor()
        {
            try
            {
                string listItems = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                // The four appends fix the combo order as Inbox, Drafts, Sent Items, Deleted
                // Items.
                listItems += string.Format(itemFormat, EmailLocation.Inbox);
                listItems += string.Format(itemFormat, EmailLocation.Drafts);
                listItems += string.Format(itemFormat, EmailLocation.Sent);
                listItems += string.Format(itemFormat, EmailLocation.Deleted);
                //build the Xaml for the combo
                string xaml = @"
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
                </DataTemplate>".Replace("{0}", listItems);

                // The converters xmlns names the TalveNix.Common assembly, so loading fails if that
                // assembly or the converter type cannot be resolved.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    // Because this runs before the resource dictionary step, a dictionary failure
                    // leaves the extended template set but the inline one unset.
                    ExtendedEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

                // A new dictionary is created on every construction of this editor, so the file is
                // read once per instance.
                ResourceDictionary rd = new ResourceDictionary();
                // Relative pack URI into TalveNix.Common; assigning Source loads the file.
                Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rd.Source = uri;

                // A missing key or a non-DataTemplate entry gives null here without throwing.
                this.InlineEditorTemplate = rd["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // The text shows the outer message and, when present, one inner message on the
                // next line.
                string exceptionText = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    exceptionText += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(exceptionText);
            }
        }
    }
}
