/*
 * Offers a fixed three-item ComboBox as the inline editor for a record-type property. The
 * constructor formats each nested enum member into a sys:String array item and substitutes the
 * items into a XAML DataTemplate. It parses that template and binds the combo selection two-way to
 * the property's Value as plain strings. A parse failure is shown in a message box and leaves no
 * inline template.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class InfoBloxRecordTypeEditor : ExtendedPropertyValueEditor
    {
        public InfoBloxRecordTypeEditor()
        {
            try
            {
                string datatempplates = "";
                string itemString = "<sys:String>{0}</sys:String>";
                // string.Format writes each enum member's name, so the items read A, Both, PTR in
                // that order rather than in declaration order.
                datatempplates += string.Format(itemString, InfoBloxRecordTypeEnum.A);
                datatempplates += string.Format(itemString, InfoBloxRecordTypeEnum.Both);
                datatempplates += string.Format(itemString, InfoBloxRecordTypeEnum.PTR);

                string datatemplate = @"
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
                </DataTemplate>";
                // The {Binding ...} braces rule out string.Format here, so the placeholder is
                // swapped with Replace.
                datatemplate = datatemplate.Replace("{0}", datatempplates);
                using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(datatemplate)))
                {
                    this.InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string exception = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    exception += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Only the member names reach the editor. Renaming one changes the text written to the
        /// property, and a stored value that matches no item shows as no selection.
        /// </summary>
        public enum InfoBloxRecordTypeEnum
        {
            A,
            PTR,
            Both
        }
    }
}
