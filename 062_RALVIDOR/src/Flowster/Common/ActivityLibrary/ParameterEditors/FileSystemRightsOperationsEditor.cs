/*
 * Builds an inline combo-box editor that lists every name of the nested fileSystemRightsEnum. The
 * constructor wraps each name in a sys:String element, splices the list into a XAML DataTemplate
 * string, parses it and stores it as the inline template. The template's combo box binds its
 * selection two-way to the bound Value. Only the names reach the editor, and the numeric values
 * serve only to order them.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class FileSystemRightsOperationsEditor: PropertyValueEditor
    {
        /// <summary>
        /// Several members share a value, such as ReadData and ListDirectory (1) or ExecuteFile and
        /// Traverse (32). GetNames still returns each alias, so both appear as separate entries.
        /// Combined members are single entries too: Read is 131209, the sum of ReadPermissions,
        /// ReadAttributes, ReadExtendedAttributes and ReadData (131072 + 128 + 8 + 1).
        /// </summary>
        public enum fileSystemRightsEnum {
            ReadData = 1,
            ListDirectory = 1,
            WriteData = 2,
            CreateFiles = 2,
            AppendData = 4,
            CreateDirectories = 4,
            ReadExtendedAttributes = 8,
            WriteExtendedAttributes = 16,
            ExecuteFile = 32,
            Traverse = 32,
            DeleteSubdirectoriesAndFiles = 64,
            ReadAttributes = 128,
            WriteAttributes = 256,
            ReadWrite = 278,
            Delete = 65536,
            ReadPermissions = 131072,
            Read = 131209,
            ReadAndExecute = 131241,
            Modify = 197055,
            ChangePermissions = 262144,
            TakeOwnership = 524288,
            Synchronize = 1048576,
            FullControl = 2032127
        };
        public FileSystemRightsOperationsEditor()
        {
            try
            {

                string Values = "";
                string ItemTemplate = @"<sys:String>{0}</sys:String>";

                // GetNames sorts by value, so the names valued 1 come first and FullControl
                // (2032127) comes last. Names that share a value sit next to each other.
                foreach (var value in Enum.GetNames(typeof(fileSystemRightsEnum)))
                {
                    Values += string.Format(ItemTemplate, value);
                }

                // Replace fills the placeholder because the binding markup braces would break
                // string.Format.
                string template =
                @"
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
                </DataTemplate>".Replace("{0}", Values);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(template)))
                {
                    this.InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    errorMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(errorMessage);
            }
            
        }
        
    }
}
