/*
 * Gives a numbering-plan property two editors: an inline text box with a dialog button from the
 * shared resource dictionary, and an extended ComboBox of five fixed plans. The constructor
 * formats each XNumberingPlan constant as a sys:String item, inserts the items into a XAML
 * DataTemplate and parses it. It then fetches the inline template. The combo selection is bound
 * two-way to the property's Value through StringToInargumentStringConverter, and a failure at any
 * step is shown in a message box.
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
    public class XNumberingPlanEditor : ExtendedPropertyValueEditor
    {
        public XNumberingPlanEditor()
        {
            try
            {
                string datatempplates = "";
                string itemString = "<sys:String>{0}</sys:String>";
                // Items appear in this order: the first constant, then ISDN, National Standard,
                // Private, Unknown. The spaced text, such as "National Standard", is exactly what
                // the binding passes on.
                datatempplates += string.Format(itemString, XNumberingPlan.CiscoCallManager);
                datatempplates += string.Format(itemString, XNumberingPlan.ISDN);
                datatempplates += string.Format(itemString, XNumberingPlan.NationalStandard);
                datatempplates += string.Format(itemString, XNumberingPlan.Private);
                datatempplates += string.Format(itemString, XNumberingPlan.Unknown);

                // The converters namespace names the TalveNix.Common assembly. If the converter
                // lives anywhere else, XamlReader.Load throws and the catch shows the error.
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
                // Replace is used instead of string.Format because the template's braces would be
                // read as format items. Example: two constants give
                // <sys:String>ISDN</sys:String><sys:String>Private</sys:String> in place of {0}.
                datatemplate = datatemplate.Replace("{0}", datatempplates);
                using (MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(datatemplate)))
                {
                    // The extended template is assigned before the inline one. A throw here skips
                    // the inline lookup, leaving the editor with no templates.
                    this.ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }

                ResourceDictionary resourceDictionary = new ResourceDictionary();
                Uri resourceLocater = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                resourceDictionary.Source = resourceLocater;
                // This shares its key with GlobalVariablesEditor. A missing key gives null rather
                // than an exception.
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
        /// These strings are both the display text and the stored value. A stored value that stops
        /// matching an item after a change shows as no selection.
        /// </summary>
        public class XNumberingPlan
        {
            public const string CiscoCallManager = "Cisco CallManager";
            public const string ISDN = "ISDN";
            public const string NationalStandard = "National Standard";
            public const string Private = "Private";
            public const string Unknown = "Unknown";
        }
    }
}
