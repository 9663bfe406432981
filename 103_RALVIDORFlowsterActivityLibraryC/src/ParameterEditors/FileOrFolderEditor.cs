using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.ParameterEditors
{
    /// <summary>
    /// Inline choice between "File" and "Folder" (what SFTP Download fetches).
    /// </summary>
    public class FileOrFolderEditor : PropertyValueEditor
    {
        public FileOrFolderEditor()
        {
            string template = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList'>
                            <sys:String>File</sys:String>
                            <sys:String>Folder</sys:String>
                        </x:Array>
                    </DataTemplate.Resources>
                    <ComboBox ItemsSource='{Binding Source={StaticResource BindingList}}' SelectedItem='{Binding Path=Value, Mode=TwoWay}' />
                </DataTemplate>";

            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(template)))
            {
                InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
        }
    }
}
