/*
 * Provides a property-grid editor that shows the nested HyperVDiskType enum's names in a combo box
 * bound two-way to the edited value. The constructor wraps each name in a sys:String element and
 * splices the elements into a DataTemplate text. It parses that text with XamlReader and assigns
 * the result to InlineEditorTemplate. Any failure is shown in a MessageBox and the editor remains
 * without that template.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class HyperVDiskTypeEditor : PropertyValueEditor
    {
        /// <summary>
        /// DifferencingDisk, FixedDisk and DynamicDisk have values 0, 1 and 2, which is the order
        /// Enum.GetNames returns and the combo shows.
        /// </summary>
        public enum HyperVDiskType { DifferencingDisk, FixedDisk, DynamicDisk }

        public HyperVDiskTypeEditor()
        {
            try
            {
                string continents = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                // Gives three sys:String elements, one per member, with the member name as text.
                foreach (string country in Enum.GetNames(typeof(HyperVDiskType)))
                    continents += String.Format(sourceDataItemTemplate, country);

                string inlineTemplateText = @"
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
                </DataTemplate>".Replace("{0}", continents);

                // Malformed markup throws here; a non-DataTemplate root becomes null through the
                // as-cast.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg = msg + Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }
    }
}
