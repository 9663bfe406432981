/*
 * Creates an extended combo-box editor listing the names of the nested ProvisioningInfoOperations
 * enum, together with a shared inline template. Enum names are wrapped as sys:String items,
 * spliced into DataTemplate markup at {0} and parsed with XamlReader into ExtendedEditorTemplate.
 * The inline EditableTextboxWithDialogTemplate is then loaded from DataTemplates.xaml. The
 * selected name is bound two-way to the property's Value through the
 * StringToInargumentStringConverter resource.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ProvisioningInfoOperationsEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Members are listed by name only, so renaming one changes the string offered and selected
        /// in the designer.
        /// </summary>
        public enum ProvisioningInfoOperations
        {
            Group,
            LocalServer,
            MapiErrorCode,
            Version,
            BootstrapsInfo
        }

        public ProvisioningInfoOperationsEditor()
        {
            try
            {
                string strXAML = "";
                string templateString = "";

                templateString = "<sys:String>{0}</sys:String>";

                // Enum.GetNames returns names in value order, here declaration order, so the list
                // runs Group, LocalServer, MapiErrorCode, Version, BootstrapsInfo.
                foreach (string item in Enum.GetNames(typeof(ProvisioningInfoOperations)))
                {
                    strXAML += string.Format(templateString, item);
                }                

                string strTemplate = @"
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
                    <StackPanel Orientation='Horizontal'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{Binding Source={StaticResource BindingList}}' 
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                        
                    </StackPanel>
                </DataTemplate>";

                // Replace is needed because string.Format would read the binding braces in the
                // markup as format items.
                strTemplate = strTemplate.Replace("{0}", strXAML);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(strTemplate)))
                {
                    // If this parse throws, control jumps to the catch and the inline lookup below
                    // is not attempted.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary templates = new ResourceDictionary { Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative) };
                // A missing key yields null here rather than an exception.
                InlineEditorTemplate = templates["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }

            catch (Exception x)
            {
                // The message combines the exception's text and, if present, its inner exception's
                // text; the constructor then returns normally.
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
