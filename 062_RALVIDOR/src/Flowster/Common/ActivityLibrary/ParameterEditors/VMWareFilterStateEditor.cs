using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    /// <summary>
    /// Inline-only dropdown editor. The combo box is bound straight to Value with no converter, so
    /// Value receives the selected name as a plain string.
    /// </summary>
    public class VMWareFilterStateEditor: PropertyValueEditor 
    {

        public VMWareFilterStateEditor()
        {
            // Here, We are actully using the original implemeneation of 
            // editor dialog however, by using templates to customize its View, we can 
            // change almost any thing, it is just like an mvp pattern.

            try
            {
                // Build up the xaml for dropdowns
                string items = "";
                string valueFormat = "<sys:String>{0}</sys:String>";
                // Names come back in numeric order, so All (3) is listed last.
                foreach (string s in Enum.GetNames(typeof(VMWareFilterStateEditorType)))
                {
                    items += string.Format(valueFormat, s);
                }

                //Build up of the xaml template for the combo Box
                //This will update the selected item in the combobox
                var comboBoxTemplate = @"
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
                </DataTemplate>".Replace("{0}", items);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(comboBoxTemplate)))
                {
                    // Replace is used instead of string.Format because the {Binding ...} braces in
                    // the template would make Format throw. If loading throws,
                    // InlineEditorTemplate is not assigned.
                    InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as DataTemplate;
                }




            }
            catch (Exception ex)
            {
                //record the error
                string errorMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    errorMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(errorMessage);

            }
        }


        /// <summary>
        /// A Value not exactly equal to one of these names, case included, shows no selection.
        /// poweredOff keeps its lower-case first letter in the written text.
        /// </summary>
        public enum VMWareFilterStateEditorType
        {
            poweredOff = 0,
            poweredOn = 1,
            suspended = 2,
            All = 3

        }
    }
}
