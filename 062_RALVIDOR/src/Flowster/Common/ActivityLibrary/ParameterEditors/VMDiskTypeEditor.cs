/*
 * Builds an inline property editor whose combo box lists the names of the nested DiskType enum.
 * Enum names are wrapped as sys:String elements and placed into an x:Array resource inside a
 * DataTemplate string. The string is parsed by XamlReader and assigned to InlineEditorTemplate.
 * Any exception during the build is reported in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMDiskTypeEditor : PropertyValueEditor
    {
        public VMDiskTypeEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // Produces persistent, independent_persistent, independent_nonpersistent in
                // declaration order, keeping underscores and lowercase exactly as the enum spells
                // them.
                foreach (string name in Enum.GetNames(typeof(DiskType)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // Replace rather than string.Format, since the binding markup's braces would
                // trigger a FormatException.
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
                    // The two-way SelectedItem binding makes Value receive the selected name
                    // string; a Value that matches no name leaves the combo box without a
                    // selection.
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                // The message carries the outer message and, if present, one inner message.
                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum DiskType
        {
            persistent,
            independent_persistent,
            independent_nonpersistent
        }
    }
}
