/*
 * Creates an inline property editor with a combo box of the nested ParentType enum names. The
 * names are wrapped as sys:String elements, placed into the BindingList array of a DataTemplate
 * string, and parsed with XamlReader into InlineEditorTemplate. If building or parsing throws, the
 * error is shown in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMResourcePoolParentTypeEditor : PropertyValueEditor
    {
        public VMResourcePoolParentTypeEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // Two names come back, ResourcePool then Cluster, matching their implicit values 0
                // and 1.
                foreach (string name in Enum.GetNames(typeof(ParentType)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // string.Format would misread the binding markup's braces as format items, so the
                // single {0} placeholder is filled with Replace.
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
                    // Choosing an entry writes its name string to Value through the two-way
                    // SelectedItem binding.
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                // The inner exception's message is added only when one exists, and only one level
                // deep.
                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum ParentType
        {
            ResourcePool,
            Cluster
        }
    }
}
