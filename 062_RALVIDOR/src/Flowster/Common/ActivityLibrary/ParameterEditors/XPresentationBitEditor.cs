/*
 * Gives a presentation-bit property two editors: an inline text box with a dialog button from the
 * shared resource dictionary, and an extended ComboBox of three choices. The constructor builds a
 * XAML DataTemplate with each XPresentationBit constant as a sys:String item and parses it. It
 * then fetches the inline template. The combo selection is bound two-way to the property's Value
 * through StringToInargumentStringConverter, and exceptions are shown in a message box.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Converters;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class XPresentationBitEditor : ExtendedPropertyValueEditor
    {
        public XPresentationBitEditor()
        {
            try
            {
                string datatempplates = "";
                string itemString = "<sys:String>{0}</sys:String>";
                // Items appear as Default, Allowed, Restricted, in the order of these calls.
                datatempplates += string.Format(itemString, XPresentationBit.Default);
                datatempplates += string.Format(itemString, XPresentationBit.Allowed);
                datatempplates += string.Format(itemString, XPresentationBit.Restricted);

                string datatemplate = @"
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
                // The template's binding braces rule out string.Format, so the placeholder is
                // swapped with Replace.
                datatemplate = datatemplate.Replace("{0}", datatempplates);
                using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(datatemplate)))
                {
                    // A parse failure here skips the inline template assignment, so the editor
                    // ends with no templates.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary resourceDictionary = new ResourceDictionary();
                Uri resourceLocater = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                resourceDictionary.Source = resourceLocater;
                // This uses the same key as GlobalVariablesEditor. A missing key leaves the inline
                // template null.
                this.InlineEditorTemplate = resourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string exception = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                {
                    exception += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// These strings are what the combo shows and what is written through the binding. A stored
        /// value not equal to one of them shows as no selection.
        /// </summary>
        public class XPresentationBit
        {
            public const string Default = "Default";
            public const string Allowed = "Allowed";
            public const string Restricted = "Restricted";
        }
    }
}
