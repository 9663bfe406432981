/*
 * Sets up a designer property editor that offers the names of a nested enum in a combo box. The
 * loop turns each enum name into a sys:String element, and the elements replace the {0} marker in
 * a DataTemplate markup string. The parsed template becomes InlineEditorTemplate, with the
 * selected item bound two-way to the property's Value.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.IO;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class DRSAutomationLevel : PropertyValueEditor
    {
        /// <summary>
        /// The members have no explicit values, so Enum.GetNames lists them in declaration order:
        /// Manual, FullyAutomated, PartiallyAutomated. The combo shows these identifiers without
        /// spaces.
        /// </summary>
        public enum DRSAutomationLevelEnum
        {
            Manual,
            FullyAutomated,
            PartiallyAutomated
        }

        public DRSAutomationLevel()
        {
            try
            {
                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";

                // For three members the loop runs three times, producing three concatenated
                // elements such as "<sys:String>Manual</sys:String>".
                foreach (string continent in Enum.GetNames(typeof(DRSAutomationLevelEnum)))
                {
                    continentElements += string.Format(continentString, continent);
                }

                string inlineString = @"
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

                inlineString = inlineString.Replace("{0}", continentElements);

                // The template text is encoded as UTF-8 because XamlReader.Load reads a byte
                // stream here. The as DataTemplate cast leaves InlineEditorTemplate null if the
                // root element were of another type.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineString)))
                {
                    this.InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string exceptionMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    exceptionMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
            }
        }
    }
}
