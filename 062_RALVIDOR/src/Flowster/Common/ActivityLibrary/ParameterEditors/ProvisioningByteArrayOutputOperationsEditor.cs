/*
 * Configures an extended combo-box editor listing two provisioning output operations, plus an
 * inline template from the shared DataTemplates.xaml. The operation strings are wrapped as
 * sys:String items and spliced into DataTemplate markup that also declares a
 * StringToInargumentStringConverter resource. That markup is parsed into ExtendedEditorTemplate,
 * and then the inline template is fetched by key. The combo box binds its selection two-way to the
 * property's Value through that converter.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ProvisioningByteArrayOutputOperationsEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Adding a constant here is not enough; it must also be appended in the constructor to
        /// appear in the list.
        /// </summary>
        public class ProvisioningByteArrayOutputOperations
        {
            public const string ArchiveAuditTrail = "ArchiveAuditTrail";
            public const string ExportOemLicenses = "ExportOemLicenses";
        }

        public ProvisioningByteArrayOutputOperationsEditor()
        {
            try
            {
                string strXAML = "";
                string templateString = "";
                templateString = "<sys:String>{0}</sys:String>";
                // Produces
                // <sys:String>ArchiveAuditTrail</sys:String><sys:String>ExportOemLicenses</sys:String>
                // in that order.
                strXAML += string.Format(templateString, ProvisioningByteArrayOutputOperations.ArchiveAuditTrail);
                strXAML += string.Format(templateString, ProvisioningByteArrayOutputOperations.ExportOemLicenses);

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

                // Substitution by Replace avoids string.Format, which would reject the markup's
                // {StaticResource ...} braces.
                strTemplate = strTemplate.Replace("{0}", strXAML);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(strTemplate)))
                {
                    // Both the x:Array and the converter are declared inside the template's own
                    // resources, so its StaticResource references find them without any
                    // application-level resources.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
                // This runs only if the parse above succeeded, and the pack URI into
                // TalveNix.Common is loaded again for every editor instance.
                ResourceDictionary templates = new ResourceDictionary { Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative) };
                InlineEditorTemplate = templates["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception x)
            {
                // The user sees the error text, plus the inner exception's text when there is one,
                // and the editor keeps whatever templates were set before the failure.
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
