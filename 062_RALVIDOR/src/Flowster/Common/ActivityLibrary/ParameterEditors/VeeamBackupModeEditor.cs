/*
 * Builds an inline combo-box editor offering the names of the nested BackupModes enum. The
 * constructor wraps each name in a sys:String element, splices them into a XAML DataTemplate
 * string, parses that at run time and keeps it as the inline template. The combo box binds its
 * selected item two-way to the bound Value, so the stored choice is the name as a string.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VeeamBackupModeEditor: PropertyValueEditor
    {
        /// <summary>
        /// The values are 0 to 2 in declaration order, so the list reads ForwardIncremental,
        /// Incremental, ReverseIncremental. Adding a member adds an entry with no other change.
        /// </summary>
        public enum BackupModes { ForwardIncremental, Incremental, ReverseIncremental };
        public VeeamBackupModeEditor()
        {
            try
            {

                string Values = "";
                string ItemTemplate = @"<sys:String>{0}</sys:String>";

                foreach (var value in Enum.GetNames(typeof(BackupModes)))
                {
                    Values += string.Format(ItemTemplate, value);
                }

                // Replace fills the placeholder instead of string.Format, because the braces in
                // the binding markup would be taken as format items.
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
                // Parse errors are caught here. The editor is still constructed, only without an
                // inline template, and the inner exception's message is appended when present.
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
