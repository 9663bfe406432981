/*
 * Gives a number-type property two editors: an inline text box with a dialog button from the
 * shared resource dictionary, and an extended ComboBox of five fixed choices. The constructor
 * turns each XNumberType constant into a sys:String item, places the items in a XAML DataTemplate
 * and parses it. Only after that does it fetch the inline template. The combo selection is bound
 * two-way to the property's Value through StringToInargumentStringConverter, and any exception is
 * reported in a message box.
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
    public class XNumberTypeEditor : ExtendedPropertyValueEditor
    {
        public XNumberTypeEditor()
        {
            try
            {
                string datatempplates = "";
                string itemString = "<sys:String>{0}</sys:String>";
                // Items appear in this order: the first constant, then International, National,
                // Subscriber, Unknown. That order differs from the declaration order in
                // XNumberType.
                datatempplates += string.Format(itemString, XNumberType.CiscoCallManager);
                datatempplates += string.Format(itemString, XNumberType.International);
                datatempplates += string.Format(itemString, XNumberType.National);
                datatempplates += string.Format(itemString, XNumberType.Subscriber);
                datatempplates += string.Format(itemString, XNumberType.Unknown);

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
                // The template's markup-extension braces would break string.Format, so the
                // placeholder is replaced as plain text.
                datatemplate = datatemplate.Replace("{0}", datatempplates);
                using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(datatemplate)))
                {
                    // If this parse throws, control jumps to the catch before the inline template
                    // is assigned, and the editor gets neither template.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary resourceDictionary = new ResourceDictionary();
                Uri resourceLocater = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                resourceDictionary.Source = resourceLocater;
                // This uses the same resource key as GlobalVariablesEditor. A missing key leaves
                // the inline template null without an exception.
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
        /// The constant texts are the values shown and written through the binding. Editing one
        /// means stored activities holding the old text show no selection in the combo.
        /// </summary>
        public class XNumberType
        {
            public const string CiscoCallManager = "Cisco CallManager";
            public const string Unknown = "Unknown";
            public const string National = "National";
            public const string International = "International";
            public const string Subscriber = "Subscriber";
        }
    }
}
