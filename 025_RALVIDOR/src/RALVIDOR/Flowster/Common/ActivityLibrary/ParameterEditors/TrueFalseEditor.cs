/*
 * Workflow designer property editor that offers True and False in a drop-down. The constructor
 * turns the enum's names into a XAML string array, splices that into DataTemplate text and parses
 * it at runtime as the extended editor, then takes the inline template from a shared resource
 * dictionary. Any failure while building either template is reported in a message box instead of
 * being thrown.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.Design;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Shapes;
using Microsoft.Win32;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class TrueFalseEditor : ExtendedPropertyValueEditor
    {

        /// <summary>
        /// Its member names, in value order, become the drop-down items, so adding a member adds an
        /// item.
        /// </summary>
        public enum TrueFalse
        {
            True,
            False
        }

        public TrueFalseEditor()
        {
            try
            {
                String strBindingList = "";
                String strItem = "<sys:String>{0}</sys:String>";
                // Each name becomes one element, so the loop yields
                // <sys:String>True</sys:String><sys:String>False</sys:String>.
                foreach (String strContinent in Enum.GetNames(typeof(TrueFalse)))
                {
                    strBindingList += String.Format(strItem, strContinent);
                }
                // The combo's SelectedItem is bound two-way to Value through the converter
                // declared in the template's resources.
                string str = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=CustomALHelpers'>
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
                // Replace is used instead of String.Format because the template's {Binding ...}
                // and {StaticResource ...} braces would make Format throw.
                string s = str.Replace("{0}", strBindingList);
                // Load the data template
                using (MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(s)))
                {
                    // `as` gives null if the parsed root is not a DataTemplate; a parse error
                    // throws and skips the inline template below.
                    ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary resourceDictionary = new ResourceDictionary();
                resourceDictionary.Source = new Uri("/CustomALHelpers;component/Resources/DataTemplates.xaml", UriKind.Relative);
                InlineEditorTemplate = resourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // The editor is still created, but any template not yet assigned when the
                // exception hit stays unset.
                string errMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    errMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(errMessage);
            }

        }

    }
}
