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
    /// Offers the ADRoot names in the dialog, while the grid cell uses the shared text template
    /// loaded from TalveNix.Common.
    /// </summary>
    public class ADRootEditor: ExtendedPropertyValueEditor
    {

        public ADRootEditor()
        {
            // Here, We are actully using the original implemeneation of 
            // editor dialog however, by using templates to customize its View, we can 
            // change almost any thing, it is just like an mvp pattern.
            try
            {
                // Build up the xaml for dropdowns
                string items = "";
                string valueFormat = "<sys:String>{0}</sys:String>";
                // Enum.GetNames orders by value, so LDAP is listed before GC.
                foreach (string s in Enum.GetNames(typeof(ADRoot)))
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
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                            {0}
                        </x:Array> 
                        <converters:StringToInargumentStringConverter x:Key='StringToInargumentConverter'></converters:StringToInargumentStringConverter>
                    </DataTemplate.Resources>
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{Binding Source={StaticResource BindingList}}' 
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                    </StackPanel>
                </DataTemplate>".Replace("{0}", items);

                //Ok, because combox and textbox both needs to update the source(value) of the current editor class
                //ComboBox template will update selected item which will then be updated in the Value of the textbox by using data binding
                //ComboBox template will not update when the selected value is updated by textbox
                //So we use the binding inside the combox template to select the correct value
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(comboBoxTemplate)))
                {
                    // Replace fills {0} because string.Format would fail on the template's
                    // {Binding ...} braces. This is assigned before the dictionary load, so a
                    // failing load leaves only the inline editor unset.
                    ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as DataTemplate;
                }

                // The inline editor is the way the grid shows.
                ResourceDictionary resource = new ResourceDictionary();
                // The relative pack URI needs TalveNix.Common to be loadable at design time. A
                // failure lands in the catch and is only shown in a message box.
                resource.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // An absent key returns null here rather than throwing.
                InlineEditorTemplate = resource["EditableTextboxWithDialogTemplate"] as DataTemplate;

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
        /// Names, not numbers, are what the dropdown hands to the converter.
        /// </summary>
        public enum ADRoot
        {
            LDAP = 0,
            GC = 1
        }
    }
}
