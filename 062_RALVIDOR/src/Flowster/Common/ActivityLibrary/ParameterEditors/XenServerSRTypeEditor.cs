/*
 * Provides a designer property editor that offers the XenServerSRType names in a combo box as its
 * extended view and takes its inline view from a shared dictionary template. The constructor wraps
 * each name in a XAML string element, splices the list into a DataTemplate string and parses it,
 * then loads the inline template. Exceptions are shown in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class XenServerSRTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Implicit values 0, 1 and 2 keep the combo order as lvm, nfs, FirstAvailable, with each
        /// name's casing shown as written.
        /// </summary>
        public enum XenServerSRType
        {
            lvm,
            nfs,
            FirstAvailable
        }
        public XenServerSRTypeEditor()
        {
            try
            {
                string enumMemberString = "";
                string xamlTemplateItemString = @"<sys:String>{0}</sys:String>";
                foreach (string item in Enum.GetNames(typeof(XenServerSRType)))
                {
                    // lvm becomes <sys:String>lvm</sys:String>, and identifiers need no XML
                    // escaping.
                    enumMemberString += string.Format(xamlTemplateItemString, item);
                }

                string extendedPropertyEditorTemplateXaml = @"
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

                // Plain Replace is used because string.Format would read the braces of {Binding
                // ...} and {StaticResource ...} as format items.
                extendedPropertyEditorTemplateXaml = extendedPropertyEditorTemplateXaml.Replace("{0}", enumMemberString);
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(extendedPropertyEditorTemplateXaml)))
                {
                    // A parse failure skips to the catch with neither template set.
                    this.ExtendedEditorTemplate = XamlReader.Load(ms) as DataTemplate;
                }

                // This is placed after the extended template assignment, so a dictionary failure
                // still leaves the combo box editor in place.
                ResourceDictionary dictionary = new ResourceDictionary();
                // This URI only resolves while the assembly is named TalveNix.Common.
                dictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                this.InlineEditorTemplate = dictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown. Its inner message, if any, goes on a second line.
                string emsg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    emsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(emsg);
            }
        }
    }
}
