using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    /// <summary>
    /// Inline-only dropdown of the BundleType names, bound two-way to Value without a converter.
    /// </summary>
    public class BundleTypeEditor: PropertyValueEditor
    {

        public BundleTypeEditor()
        {
            // Here, We are actully using the original implemeneation of 
            // editor dialog however, by using templates to customize its View, we can 
            // change almost any thing, it is just like an mvp pattern.
            try
            {
                // Build up the xaml for dropdowns
                string items = "";
                string valueFormat = "<sys:String>{0}</sys:String>";
                // Listed in numeric order: Full, Standard, Mini, CrashDump.
                foreach (string s in Enum.GetNames(typeof(BundleType)))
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
                    // Replace, not string.Format, fills in the items, because the template's
                    // {Binding ...} braces are not format placeholders. If this throws,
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
                // The error is shown but not rethrown, so the designer carries on with this editor
                // incomplete.
                MessageBox.Show(errorMessage);

            }
        }


        /// <summary>
        /// The dropdown writes the member name. A stored value that differs in spelling or case
        /// shows as no selection.
        /// </summary>
        public enum BundleType
        {
            Full = 0,
            Standard = 1,
            Mini = 2,
            CrashDump = 3,
        }
    }
}
