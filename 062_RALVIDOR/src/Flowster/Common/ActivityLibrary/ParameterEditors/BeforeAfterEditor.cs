/*
 * Builds a property-grid editor that lets the user pick Before or After. Its extended view is a
 * combo box listing the names of the nested BeforeAfter enum. Its inline view is a shared template
 * taken from a resource dictionary. The constructor turns each enum name into a XAML string
 * element, splices them into a DataTemplate source, parses it, then loads the dictionary. A
 * failure at any step is shown in a message box, and the editor keeps whatever templates were set
 * before the failure.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class BeforeAfterEditor : ExtendedPropertyValueEditor
    {
        public BeforeAfterEditor()
        {
            try
            {
                // Collects one sys:String element per enum name. For this enum it ends as
                // "<sys:String>Before</sys:String><sys:String>After</sys:String>", because
                // Enum.GetNames returns the names ordered by value, 0 then 1.
                string items = "";
                string itemTemplate = "<sys:String>{0}</sys:String>";

                foreach (string enumItem in Enum.GetNames(typeof(BeforeAfter)))
                {
                    items += string.Format(itemTemplate, enumItem);
                }

                // The placeholder is filled with Replace rather than string.Format, because the
                // {Binding ...} and {StaticResource ...} braces are not valid format items and
                // string.Format would throw on them. SelectedItem is bound two-way to the
                // property's Value through the StringToInargumentConverter resource.
                string mainItemSource = @"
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

                // XamlReader.Load parses the UTF-8 bytes and returns the root DataTemplate. If
                // parsing throws, the inline template step below is skipped.
                using (MemoryStream itemStream = new MemoryStream(Encoding.UTF8.GetBytes(mainItemSource)))
                {
                    this.ExtendedEditorTemplate = XamlReader.Load(itemStream) as DataTemplate;
                }

                ResourceDictionary rs = new ResourceDictionary();
                Uri ur = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rs.Source = ur;

                // This is null if the dictionary has no such key or if the entry is not a
                // DataTemplate.
                this.InlineEditorTemplate = rs["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // The constructor does not rethrow, so the editor is still created after this
                // message, possibly with no templates.
                string error = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(error);
            }
        }

        #region Enums

        /// <summary>
        /// The declared values fix the order of the combo items. Only the names reach the UI.
        /// </summary>
        public enum BeforeAfter
        {
            Before = 0,
            After = 1
        }

        #endregion
    }
}
