/*
 * Provides an inline drop-down editor listing the names of the nested SharesLevel enum. One
 * sys:String element per name is built and inserted into a DataTemplate string. That string is
 * parsed by XamlReader and assigned to InlineEditorTemplate. Any error on the way is caught and
 * displayed in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMSharesLevelEditor : PropertyValueEditor
    {
        public VMSharesLevelEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // Names come back as custom, high, low, normal in declaration order, and their
                // lowercase spelling is what the property receives.
                foreach (string name in Enum.GetNames(typeof(SharesLevel)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // Replace fills {0} because string.Format would throw on the other braces in the
                // binding markup.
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
                    // The two-way SelectedItem binding keeps the combo box and the property's
                    // Value in step, with the selected name as a string.
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                // The message includes the outer message and at most one inner message.
                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum SharesLevel
        {
            custom,
            high,
            low,
            normal
        }
    }
}
