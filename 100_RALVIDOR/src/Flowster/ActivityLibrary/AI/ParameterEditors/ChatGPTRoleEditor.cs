using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.ActivityLibrary.AI.ParameterEditors
{
    /// <summary>
    /// The expanded view offers the chat roles in a combo; the inline view is the shared text box
    /// with a dialog button (as the common library's drop-down editors).
    /// </summary>
    public class ChatGPTRoleEditor : ExtendedPropertyValueEditor
    {
        public enum ChatGPTRoleList
        {
            user = 0,
            system = 1,
            assistant = 2
        }

        public ChatGPTRoleEditor()
        {
            try
            {
                string items = "";
                foreach (string enumItem in Enum.GetNames(typeof(ChatGPTRoleList)))
                {
                    items += string.Format("<sys:String>{0}</sys:String>", enumItem);
                }

                string mainItemSource = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList'>
                            {0}
                        </x:Array>
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter>
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Horizontal'>
                        <ComboBox ItemsSource='{Binding Source={StaticResource BindingList}}'
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                    </StackPanel>
                </DataTemplate>".Replace("{0}", items);

                using (MemoryStream itemStream = new MemoryStream(Encoding.UTF8.GetBytes(mainItemSource)))
                {
                    this.ExtendedEditorTemplate = XamlReader.Load(itemStream) as DataTemplate;
                }

                ResourceDictionary rs = new ResourceDictionary();
                rs.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                this.InlineEditorTemplate = rs["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error has occured: " + ex.Message);
            }
        }
    }
}
