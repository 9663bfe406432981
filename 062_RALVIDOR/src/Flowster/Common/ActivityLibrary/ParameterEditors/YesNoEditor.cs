/*
 * Inline-only editor that offers Yes or No. It derives from PropertyValueEditor, so it has no
 * extended view. Unlike the other combo editors, its template declares no converter, so the
 * selected string is bound directly to the property's Value, and the panel is laid out vertically.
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
    public class YesNoEditor : PropertyValueEditor
    {
        /// <summary>
        /// Yes is 0 and No is 1, so the combo lists Yes first.
        /// </summary>
        public enum YesNo
        {
            Yes = 0,
            No = 1
        }

        public YesNoEditor()
        {
            try
            {
                // Becomes "<sys:String>Yes</sys:String><sys:String>No</sys:String>".
                string items = "";
                string itemTemplate = "<sys:String>{0}</sys:String>";

                foreach (string enumItem in Enum.GetNames(typeof(YesNo)))
                {
                    items += string.Format(itemTemplate, enumItem);
                }

                // Replace fills the placeholder because the binding braces would make
                // string.Format throw. With no converter, the two-way binding exchanges the plain
                // string with Value.
                string mainItemSource = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {0}
                        </x:Array> 
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{Binding Source={StaticResource BindingList}}' 
                             SelectedItem='{Binding Path=Value, Mode=TwoWay}' />
                    </StackPanel>
                </DataTemplate>".Replace("{0}", items);

                using (MemoryStream itemStream = new MemoryStream(Encoding.UTF8.GetBytes(mainItemSource)))
                {
                    // Here the parsed template is the inline one, so a parse failure leaves the
                    // editor with no template at all.
                    this.InlineEditorTemplate = XamlReader.Load(itemStream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                // The message includes the inner exception's message when there is one. The
                // constructor then returns without rethrowing.
                string error = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(error);
            }
        }
    }
}
