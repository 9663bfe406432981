using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.Jira.ParameterEditor
{
    /// <summary>
    /// Drop-down editor with the two service-desk approval decisions ("approve", "decline"); the
    /// selected text is written to the property unchanged, as 062's JIRA editors do.
    /// </summary>
    public class JiraApprovalTypeEditor : PropertyValueEditor
    {
        public JiraApprovalTypeEditor()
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
                            <sys:String>approve</sys:String>
                            <sys:String>decline</sys:String>
                        </x:Array>
                    </DataTemplate.Resources>
                    <ComboBox ItemsSource='{Binding Source={StaticResource BindingList}}' SelectedItem='{Binding Path=Value, Mode=TwoWay}' />
                </DataTemplate>";
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(template)))
                {
                    this.InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error has occured: " + ex.Message);
            }
        }
    }
}
