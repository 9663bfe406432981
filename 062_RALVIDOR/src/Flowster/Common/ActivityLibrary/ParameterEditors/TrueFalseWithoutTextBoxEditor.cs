/*
 * Provides an inline property editor whose combo box offers the two names of the nested TrueFalse
 * enum. The names become sys:String items in a BindingList array resource inside a DataTemplate
 * built as a string. XamlReader parses the string, and the result is assigned to
 * InlineEditorTemplate. Exceptions are caught and shown in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class TrueFalseWithoutTextBoxEditor : PropertyValueEditor
    {
        public TrueFalseWithoutTextBoxEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // True has value 0 and False value 1, so the list shows True first; the items are
                // string objects, not bool values.
                foreach (string name in Enum.GetNames(typeof(TrueFalse)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // Filled with Replace because string.Format would treat the binding markup's
                // braces as malformed format items and throw.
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
                    // SelectedItem is bound two-way to Value, so the selection is the string True
                    // or False and is pushed back on change.
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                // Only the first inner exception's message is added after a line break.
                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum TrueFalse
        {
            True,
            False,
        }
    }
}
