/*
 * Gives a precedence property two editors: an inline text box with a dialog button from the shared
 * resource dictionary, and an extended ComboBox of seven precedence levels. The constructor writes
 * each XPatternPrecedence constant into a sys:String array inside a XAML DataTemplate, parses it
 * with XamlReader, and then loads the inline template. The combo selection is bound two-way to the
 * property's Value through StringToInargumentStringConverter. Any exception ends in a message box.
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
    public class XPatternPrecedenceEditor : ExtendedPropertyValueEditor
    {
        public XPatternPrecedenceEditor()
        {
            try
            {
                string datatempplates = "";
                string itemString = "<sys:String>{0}</sys:String>";
                // The list order is fixed here, not by XPatternPrecedence: Default, Flash,
                // Immediate, Flash Override, Priority, Routine, Executive Override.
                datatempplates += string.Format(itemString, XPatternPrecedence.Default);
                datatempplates += string.Format(itemString, XPatternPrecedence.Flash);
                datatempplates += string.Format(itemString, XPatternPrecedence.Immediate);
                datatempplates += string.Format(itemString, XPatternPrecedence.FlashOverride);
                datatempplates += string.Format(itemString, XPatternPrecedence.Priority);
                datatempplates += string.Format(itemString, XPatternPrecedence.Routine);
                datatempplates += string.Format(itemString, XPatternPrecedence.ExecutiveOverride);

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
                // The template's {Binding ...} and {StaticResource ...} braces would be taken as
                // format items by string.Format, so the placeholder is swapped with Replace.
                datatemplate = datatemplate.Replace("{0}", datatempplates);
                using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(datatemplate)))
                {
                    // Parsing happens before the inline lookup. If it throws, neither template is
                    // set and the catch shows the error.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary resourceDictionary = new ResourceDictionary();
                Uri resourceLocater = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                resourceDictionary.Source = resourceLocater;
                // This uses the same key as GlobalVariablesEditor. A key that is absent from the
                // dictionary yields null.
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
        /// These texts are both displayed and stored, spaces included, as in "Flash Override".
        /// Altering one orphans values stored under the old text, which then show no selection.
        /// </summary>
        public class XPatternPrecedence
        {
            public const string FlashOverride = "Flash Override";
            public const string Flash = "Flash";
            public const string Immediate = "Immediate";
            public const string Priority = "Priority";
            public const string Routine = "Routine";
            public const string Default = "Default";
            public const string ExecutiveOverride = "Executive Override";
        }
    }
}
