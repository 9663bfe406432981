/*
 * Gives a property an inline combo box listing six fixed host-operation strings. The constructor
 * concatenates one sys:String element for each constant in the nested HostOperations class. It
 * then puts that text in place of the {0} marker in a DataTemplate string and parses the result
 * into InlineEditorTemplate. The combo box writes the chosen string back to the edited property's
 * Value.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class HostOperationsEditor : PropertyValueEditor
    {
        /// <summary>
        /// Each constant serves as both the display text and the value written to the property, so
        /// renaming one changes what is stored for newly chosen values.
        /// </summary>
        public class HostOperations
        {
            public const string Shutdown = "Shutdown";
            public const string Disconnect = "Disconnect";
            public const string Reconnect = "Reconnect";
            public const string Reboot = "Reboot";
            public const string PowerDownToStandby = "PowerDownToStandby";
            public const string PowerUpFromStandBy = "PowerUpFromStandBy";
        }

        public HostOperationsEditor()
        {
            try
            {
                string strXAML = "";
                string templateString = "";
                templateString = "<sys:String>{0}</sys:String>";

                // The append order fixes the combo box order, and a new constant appears only if a
                // matching line is added here. For example, the first two lines yield
                // <sys:String>Shutdown</sys:String><sys:String>Disconnect</sys:String>.
                strXAML += string.Format(templateString, HostOperations.Shutdown);
                strXAML += string.Format(templateString, HostOperations.Disconnect);
                strXAML += string.Format(templateString, HostOperations.Reconnect);
                strXAML += string.Format(templateString, HostOperations.Reboot);
                strXAML += string.Format(templateString, HostOperations.PowerDownToStandby);
                strXAML += string.Format(templateString, HostOperations.PowerUpFromStandBy);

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

                // Each constant lands in the markup as raw element text, so a value containing <
                // or & would make XamlReader.Load fail.
                strTemplate = strTemplate.Replace("{0}", strXAML);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(strTemplate)))
                {
                    this.InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception x)
            {
                // Any parse or load error is shown in a message box and swallowed, leaving
                // InlineEditorTemplate unset.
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
