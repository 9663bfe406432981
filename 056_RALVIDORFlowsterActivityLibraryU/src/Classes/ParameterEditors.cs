using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Classes
{
    /// <summary>Marks an activity property that holds an output of the activity.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OutputParameterAttribute : Attribute
    {
    }
}

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Classes.ParameterEditors
{
    /// <summary>
    /// Drop-down editor of the process-engine return code: "OK" or "ERROR", the two codes
    /// ProcessEngineReturn sends; the selected text is written to the property unchanged.
    /// </summary>
    public class ValuemationReturnCodeObject : PropertyValueEditor
    {
        public ValuemationReturnCodeObject()
        {
            try
            {
                string template = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList'>
                            <sys:String>OK</sys:String>
                            <sys:String>ERROR</sys:String>
                        </x:Array>
                    </DataTemplate.Resources>
                    <ComboBox ItemsSource='{Binding Source={StaticResource BindingList}}' SelectedItem='{Binding Path=Value, Mode=TwoWay}' />
                </DataTemplate>";
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(template)))
                {
                    InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error has occured: " + ex.Message);
            }
        }
    }
}
