/*
 * Supplies a designer property editor whose extended view is a drop-down of the four
 * ADLogonProvider names and whose inline view is the shared text box with a dialog button from
 * DataTemplates.xaml. The constructor builds the extended template as XAML text, splices the names
 * into a string array resource, parses it, and then loads the inline template from the resource
 * dictionary. A failure in either step is caught and shown in a message box, so the editor object
 * is still created but keeps only the templates that were set before the failure.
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
    public class ADLogonProviderEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The combo shows names, not numbers. Enum.GetNames lists them in value order, DEFAULT
        /// through WINNT50, and that is the order the combo shows.
        /// </summary>
        public enum ADLogonProvider
        {
            DEFAULT,
            WINNT35,
            WINNT40,
            WINNT50,
        }

        public ADLogonProviderEditor()
        {
            try
            {
                string xmltemplate = "";
                string tmpString = "<sys:String>{0}</sys:String>";

                foreach (string eValue in Enum.GetNames(typeof(ADLogonProvider)))
                {
                    xmltemplate += string.Format(tmpString, eValue);
                }

                // The selected name goes through StringToInargumentStringConverter on its way to
                // the property, so TalveNix.Common must load when this template is parsed.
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
                // Replace is used rather than string.Format because the template holds binding
                // braces such as {Binding Path=Value}, which Format would reject as bad format
                // items.
                xaml = xaml.Replace("{0}", xmltemplate);

                using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                {
                    this.ExtendedEditorTemplate = XamlReader.Load(s) as DataTemplate; ;
                }

                var resourceDictionary = new ResourceDictionary();
                var resourceUri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                resourceDictionary.Source = resourceUri;

                // Reading by key returns null when the dictionary has no such entry, which leaves
                // the inline editor unset without raising an exception.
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
