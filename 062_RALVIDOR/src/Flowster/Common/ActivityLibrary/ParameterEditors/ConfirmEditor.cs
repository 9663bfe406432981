/*
 * Supplies a designer editor whose extended view is a drop-down of the two Confirm names and whose
 * inline view is EditableTextboxWithDialogTemplate from DataTemplates.xaml. The constructor first
 * generates and parses the extended XAML template, then loads the resource dictionary for the
 * inline one. Both steps sit in one try block, so a failure in the first step also skips the
 * second. Errors appear in a message box instead of escaping the constructor.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Activities;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ConfirmEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Only Ignore and False are offered. GetNames lists them in value order, Ignore (0) then
        /// False (1), and the combo binds the chosen name rather than its number.
        /// </summary>
        public enum Confirm
        {
            Ignore,
            False,
        }

        public ConfirmEditor()
        {
            try
            {
                string xmltemplate = "";
                string tmpString = "<sys:String>{0}</sys:String>";

                // Each pass wraps one name, so the result here is
                // <sys:String>Ignore</sys:String><sys:String>False</sys:String>.
                foreach (string eValue in Enum.GetNames(typeof(Confirm)))
                {
                    xmltemplate += string.Format(tmpString, eValue);
                }

                // The converters namespace names the TalveNix.Common assembly, so that assembly
                // must load when the template is parsed or the whole load fails.
                string xaml =
                @"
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
                // Swapping the {0} marker with Replace keeps the binding braces intact;
                // string.Format would treat them as format items and fail.
                xaml = xaml.Replace("{0}", xmltemplate);

                using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    this.ExtendedEditorTemplate = XamlReader.Load(s) as DataTemplate; ;
                }

                var resourceDictionary = new ResourceDictionary();
                var resourceUri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // Assigning Source loads the dictionary at once, so a missing resource throws here
                // and lands in the catch.
                resourceDictionary.Source = resourceUri;

                this.InlineEditorTemplate = resourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string caption = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    caption += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(caption);
            }
        }
    }
}
