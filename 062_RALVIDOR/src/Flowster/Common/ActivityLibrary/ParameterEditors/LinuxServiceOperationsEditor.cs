/*
 * Builds an inline combo-box editor offering the names of the nested ServiceOperationsEditor enum:
 * Start, Stop and Restart. The names become sys:String items in an x:Array resource of a
 * DataTemplate assembled as a string. That string is parsed with XamlReader and assigned to
 * InlineEditorTemplate, and the selected name is written two-way to the property's Value.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class LinuxServiceOperationsEditor : PropertyValueEditor
    {
        /// <summary>
        /// A new member shows up in the designer list without further changes, because the
        /// constructor enumerates the names at run time.
        /// </summary>
        public enum ServiceOperationsEditor
        {
            Start,
            Stop,
            Restart
        }

        public LinuxServiceOperationsEditor()
        {
            try
            {
                string strXAML = "";
                string templateString = "";

                templateString = "<sys:String>{0}</sys:String>";

                // Each iteration appends one element, so after the loop strXAML holds three
                // sys:String elements in declaration order.
                foreach (string item in Enum.GetNames(typeof(ServiceOperationsEditor)))
                {
                    strXAML += string.Format(templateString, item);
                }

                string strTemplate = @"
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

                // This is plain text replacement of the single {0} marker; the markup's other
                // braces belong to bindings and are left untouched.
                strTemplate = strTemplate.Replace("{0}", strXAML);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(strTemplate)))
                {
                    // A markup error throws here and is caught below.
                    this.InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception x)
            {
                // Errors surface in a message box rather than propagating, so a broken template
                // leaves the editor without one.
                string strError = "An error has occured: " + x.Message;
                if (x.InnerException != null)
                {
                    strError += Environment.NewLine + "Aditional info: " + x.InnerException.Message;
                }
                MessageBox.Show(strError);
            }
        }
    }
}
