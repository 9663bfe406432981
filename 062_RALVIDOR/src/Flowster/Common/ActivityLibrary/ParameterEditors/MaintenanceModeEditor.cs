/*
 * Gives a property an inline drop-down offering the two MaintenanceModeOption strings. The
 * constructor appends Enter and Exit as sys:String items and substitutes them into a DataTemplate
 * string. It then parses that string into InlineEditorTemplate. A two-way SelectedItem binding
 * stores the chosen string in the property Value. Errors are caught and reported in a message box.
 */
using System;
using System.IO;
using System.Text;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class MaintenanceModeEditor : PropertyValueEditor
    {
        /// <summary>
        /// String constants rather than an enum. The value stored in the property is exactly
        /// "Enter" or "Exit", so consumers can compare against these fields.
        /// </summary>
        public class MaintenanceModeOption
        {
            public const string Enter = "Enter";
            public const string Exit = "Exit";
        }
        public MaintenanceModeEditor()
        {
            try
            {
                string listItems = "";
                string itemFormat = "<sys:String>{0}</sys:String>";
                // The list order is set by these two calls: Enter first, then Exit.
                listItems += string.Format(itemFormat, MaintenanceModeOption.Enter);
                listItems += string.Format(itemFormat, MaintenanceModeOption.Exit);
                //build the Xaml for the combo
                string xaml = @"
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
                </DataTemplate>".Replace("{0}", listItems);

                // The bytes are UTF-8, matching the XML reader's default. Filling {0} with Replace
                // avoids string.Format parsing the {Binding ...} braces.
                using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    InlineEditorTemplate = XamlReader.Load(memoryStream) as DataTemplate;
                }

            }
            catch (Exception ex)
            {
                // Only the first InnerException is included, since a failed XAML parse often puts
                // the useful detail there.
                string exceptionText = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    exceptionText += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(exceptionText);
            }
        }
    }
}
