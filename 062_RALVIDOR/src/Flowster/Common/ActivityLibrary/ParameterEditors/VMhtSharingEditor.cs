/*
 * Builds an inline property editor whose combo box offers the names of the nested htSharing enum.
 * Each name becomes a sys:String element in an x:Array resource of a DataTemplate held as text.
 * XamlReader parses the text into InlineEditorTemplate. Exceptions are caught and reported in a
 * message box rather than rethrown.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMhtSharingEditor : PropertyValueEditor
    {
        public VMhtSharingEditor()
        {
            try
            {
                string defValue = "";
                string bindObject_sample = "<sys:String>{0}</sys:String>";
                // Any, Internal, None have implicit values 0, 1, 2, so they are listed in that
                // order.
                foreach (string name in Enum.GetNames(typeof(htSharing)))
                {
                    defValue += string.Format(bindObject_sample, name);
                }
                // string.Format is not usable here because the braces of {Binding ...} would be
                // read as format items; Replace substitutes only {0}.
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
                    // SelectedItem is bound two-way to Value, so the chosen name string is written
                    // back to the edited property.
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = "An error has occured: " + ex.Message;

                // Only the first inner exception's message is appended.
                if (ex.InnerException != null)
                    errorMsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(errorMsg);
            }
        }

        public enum htSharing
        {
            Any,
            Internal,
            None
        }
    }
}
