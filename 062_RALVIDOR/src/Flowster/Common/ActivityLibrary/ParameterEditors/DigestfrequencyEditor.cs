/*
 * Supplies a property-grid inline editor that offers the names of the nested Digestfrequency enum
 * in a combo box. The enum names become sys:String items in an x:Array resource keyed BindingList,
 * which the combo box uses as its ItemsSource. The template text is parsed once per editor
 * instance and assigned to InlineEditorTemplate. Errors are reported in a message box instead of
 * escaping the constructor.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DigestfrequencyEditor : PropertyValueEditor
    {
        public DigestfrequencyEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // The three names come back as D, W, N, in order of their implicit values 0, 1, 2,
                // and produce three string items in that order.
                foreach (string name in Enum.GetNames(typeof(Digestfrequency)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // Replace is used instead of string.Format because the markup's {Binding ...}
                // braces are not valid format items; Replace only swaps the single {0}
                // placeholder.
                string str = @"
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
                </DataTemplate>".Replace("{0}", defValue);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(str)))
                {
                    // SelectedItem is bound two-way to Value, so choosing an entry writes that
                    // name string back to the edited property and an existing matching value is
                    // shown as selected.
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                // The message text is built from Message and at most one InnerException.
                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum Digestfrequency
        {
            D,
            W,
            N,
        }
    }
}
