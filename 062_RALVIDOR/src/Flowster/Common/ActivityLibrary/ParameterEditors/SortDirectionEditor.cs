/*
 * Property-grid editor for choosing a sort direction. The extended view is a combo box listing the
 * names of the nested SortDirection enum, and the inline view is the shared text-box template. The
 * constructor assembles the combo's XAML from the enum names, parses it into a DataTemplate, then
 * loads the dictionary for the inline template. Errors in either step are reported in a message
 * box and are not rethrown.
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

    public class SortDirectionEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The values set the combo order: Ascending first, Descending second.
        /// </summary>
        public enum SortDirection
        {
            Ascending = 0,
            Descending = 1
        }

        public SortDirectionEditor()
        {
            try
            {

                // Becomes "<sys:String>Ascending</sys:String><sys:String>Descending</sys:String>".
                string items = "";
                string itemTemplate = "<sys:String>{0}</sys:String>";

                foreach (string enumItem in Enum.GetNames(typeof(SortDirection)))
                {
                    items += string.Format(itemTemplate, enumItem);
                }

                // The placeholder is filled with Replace, since the binding braces would make
                // string.Format throw. The two-way SelectedItem binding passes through the
                // StringToInargumentConverter resource on its way to Value.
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

                using (MemoryStream itemStream = new MemoryStream(Encoding.UTF8.GetBytes(mainItemSource)))
                {
                    // A parse error here skips the inline template assignment as well.
                    this.ExtendedEditorTemplate = XamlReader.Load(itemStream) as DataTemplate;
                }

                ResourceDictionary rs = new ResourceDictionary();
                Uri ur = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rs.Source = ur;

                // The result is null when the key is missing or the entry is not a DataTemplate.
                this.InlineEditorTemplate = rs["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // The inner exception's message is added on a new line when present. The
                // constructor then returns normally.
                string error = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(error);
            }
        }
    }
}
