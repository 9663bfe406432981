/*
 * Provides a property-grid editor with two templates. The extended template, built at runtime,
 * offers six fixed strings in a combo box. The inline template is loaded from the shared
 * DataTemplates.xaml dictionary under the key EditableTextboxWithDialogTemplate. Unlike the plain
 * combo editors, the combo's SelectedItem binding passes through
 * StringToInargumentStringConverter, declared as a template resource from the TalveNix.Common
 * assembly. ExtendedEditorTemplate is assigned before the dictionary is loaded, so a dictionary
 * failure still leaves the extended template set. Exceptions are shown in a MessageBox.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ExchangeVersionEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Each constant's value equals its name, so a stored selection reads e.g.
        /// Exchange2010_SP1.
        /// </summary>
        public class ExchangeVersion
        {
            public const string Exchange2007_SP1 = "Exchange2007_SP1";
            public const string Exchange2010 = "Exchange2010";
            public const string Exchange2010_SP1 = "Exchange2010_SP1";
            public const string Exchange2010_SP2 = "Exchange2010_SP2";
            public const string Exchange2013 = "Exchange2013";
            public const string Exchange2013_SP1 = "Exchange2013_SP1";
        }

        public ExchangeVersionEditor()
        {
            try
            {
                // The six appends below fix the list order, from Exchange2007_SP1 to
                // Exchange2013_SP1.
                string continents = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                continents += String.Format(sourceDataItemTemplate, ExchangeVersion.Exchange2007_SP1);
                continents += String.Format(sourceDataItemTemplate, ExchangeVersion.Exchange2010);
                continents += String.Format(sourceDataItemTemplate, ExchangeVersion.Exchange2010_SP1);
                continents += String.Format(sourceDataItemTemplate, ExchangeVersion.Exchange2010_SP2);
                continents += String.Format(sourceDataItemTemplate, ExchangeVersion.Exchange2013);
                continents += String.Format(sourceDataItemTemplate, ExchangeVersion.Exchange2013_SP1);

                // The converters prefix maps a CLR namespace in TalveNix.Common. XamlReader.Load
                // must resolve that assembly at runtime, or parsing throws into the catch and
                // neither template is assigned.
                string inlineTemplateText = @"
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
                </DataTemplate>".Replace("{0}", continents);

                // Only the extended template comes from this runtime XAML; the inline one is
                // looked up next.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    ExtendedEditorTemplate = XamlReader.Load(stream) as DataTemplate;

                // Uses the same dictionary and key as ComboArgsFromValueEditor; a missing key
                // yields a null inline template without an exception.
                ResourceDictionary ds = new ResourceDictionary();
                Uri myuri = new Uri(@"/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                ds.Source = myuri;
                InlineEditorTemplate = ds["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg = msg + Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }
    }
}
