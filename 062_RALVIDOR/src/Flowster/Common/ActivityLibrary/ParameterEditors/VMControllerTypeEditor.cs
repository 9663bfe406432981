/*
 * Supplies an inline drop-down editor for a workflow property, filled with the names of the nested
 * ControllerType enum. Each name is wrapped as a sys:String element, the result replaces {0} in a
 * DataTemplate string, and XamlReader turns the string into InlineEditorTemplate. Errors are not
 * rethrown; they appear in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMControllerTypeEditor : PropertyValueEditor
    {
        public VMControllerTypeEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // All comes first because its implicit value is 0, followed by the two controller
                // names with values 1 and 2.
                foreach (string name in Enum.GetNames(typeof(ControllerType)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // string.Format cannot fill this template: the {Binding ...} and {StaticResource
                // ...} braces are not valid format items, so Replace is used.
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
                    // The combo box's SelectedItem is bound two-way to Value, so picking a name
                    // writes that string back to the property.
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                // Only one level of inner exception is reported.
                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum ControllerType
        {
            All,
            VirtualIDEController,
            VirtualLsiLogicSASController
        }
    }
}
