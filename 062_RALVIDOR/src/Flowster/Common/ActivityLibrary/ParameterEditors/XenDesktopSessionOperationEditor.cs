/*
 * Creates a designer property editor whose inline template is a ComboBox listing the
 * SessionOperation names, Disconnect and Stop. The constructor wraps each name in a sys:String
 * element and replaces the {0} marker in a DataTemplate string with that text. It then parses the
 * markup with XamlReader and assigns it to InlineEditorTemplate. The ComboBox writes the chosen
 * name string two-way to Value on the template's data context; any parsing exception ends in a
 * message box and leaves the template unset.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class XenDesktopSessionOperationEditor : PropertyValueEditor
    {
        public enum SessionOperation
        {
            Disconnect,
            Stop
        }
        #region "Constructors"
        public XenDesktopSessionOperationEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                foreach (var en in Enum.GetNames(typeof(SessionOperation)))
                {
                    enumerators += string.Format(item, en);
                }

                // The literal braces in the bindings are why the names are inserted with Replace
                // below rather than string.Format, which would fail on {Binding ...}.
                string rdSource = @"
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
                </DataTemplate>";

                rdSource = rdSource.Replace("{0}", enumerators);

                using (var rdStream = new MemoryStream(Encoding.UTF8.GetBytes(rdSource)))
                {
                    this.InlineEditorTemplate = XamlReader.Load(rdStream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string mesage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null) mesage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                // Only one inner exception level is appended to the text shown.
                MessageBox.Show(mesage);
            }
        }
        #endregion
    }
}
