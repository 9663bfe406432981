/*
 * Supplies four designer editors for SNMP settings, each built from the names of a nested enum.
 * Two of them derive from ExtendedPropertyValueEditor. They parse a combo-box DataTemplate into
 * ExtendedEditorTemplate, whose SelectedItem binding runs through the
 * StringToInargumentStringConverter declared in the template. They then load DataTemplates.xaml
 * from the TalveNix.Common assembly and use its EditableTextboxWithDialogTemplate entry as the
 * inline editor. The plain SNMPVersionEditor only sets InlineEditorTemplate, with an unconverted
 * two-way binding to Value, and each constructor catches exceptions and builds an error text from
 * the message and any inner message.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    /// <summary>
    /// Offers its list in the extended editor rather than inline; the inline slot gets a shared
    /// template from resources.
    /// </summary>
    public class SNMPPrivacyProtocolsEditor : ExtendedPropertyValueEditor
    {
        public enum SNMPPrivacyProtocols
        {
            /// <summary>
            /// GetNames orders by value, and the values follow declaration order, so the list reads
            /// AES128, AES192, AES256, DES, None, TripleDes.
            /// </summary>
            AES128,
            AES192,
            AES256,
            DES,
            None,
            TripleDes
        }
        #region "Constructors"
        public SNMPPrivacyProtocolsEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                foreach (var en in Enum.GetNames(typeof(SNMPPrivacyProtocols)))
                {
                    enumerators += string.Format(item, en);
                }

                // Unlike the plain editors, this template maps a converters namespace to the
                // TalveNix.Common assembly and declares a StringToInargumentConverter resource.
                // That assembly must be loadable when the markup is parsed, or Load throws.
                string rdSource = @"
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

                rdSource = rdSource.Replace("{0}", enumerators);

                using (var rdStream = new MemoryStream(Encoding.UTF8.GetBytes(rdSource)))
                {
                    // The parsed combo template goes to ExtendedEditorTemplate before the resource
                    // dictionary is loaded, so a failure there still leaves this template set.
                    this.ExtendedEditorTemplate = XamlReader.Load(rdStream) as DataTemplate;
                }

                // Create the resource dictionary.
                ResourceDictionary stockResources = new ResourceDictionary();
                // This is a relative pack-style URI naming an assembly and a component path;
                // assigning it to Source loads and parses that XAML file.
                Uri urlResource = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                stockResources.Source = urlResource;
                // The indexer looks the template up by key; the as cast leaves
                // InlineEditorTemplate null if the entry is not a DataTemplate.
                this.InlineEditorTemplate = stockResources["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string mesage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null) mesage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
            }
        }
        #endregion
    }

    public class SNMPVersionEditor : PropertyValueEditor
    {
        /// <summary>
        /// Inside this class, typeof(Version) resolves to this nested enum and not System.Version,
        /// because C# looks up members of the enclosing type before imported namespaces.
        /// </summary>
        public enum Version
        {
            V1,
            V2,
            V3
        }
        #region "Constructors"
        public SNMPVersionEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                foreach (var en in Enum.GetNames(typeof(Version)))
                {
                    enumerators += string.Format(item, en);
                }

                string rdSource = @"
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

                rdSource = rdSource.Replace("{0}", enumerators);

                using (var rdStream = new MemoryStream(Encoding.UTF8.GetBytes(rdSource)))
                {
                    // Here the combo template is the inline editor itself, and its binding writes
                    // the chosen name string to Value without a converter.
                    this.InlineEditorTemplate = XamlReader.Load(rdStream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string mesage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null) mesage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(mesage);
            }
        }
        #endregion
    }

    /// <summary>
    /// Differs from SNMPVersionEditor only in its base class and where the combo goes. The V1, V2
    /// and V3 names show in the extended editor through the converter, while the inline slot reuses
    /// the shared resource template.
    /// </summary>
    public class SNMPVersionProviderEditor : ExtendedPropertyValueEditor
    {
        public enum SNMPVersionEditorType
        {
            V1,
            V2,
            V3
        }
        #region "Constructors"
        public SNMPVersionProviderEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                // For this enum the spliced text is three sys:String elements, V1, V2 and V3, in
                // that order.
                foreach (var en in Enum.GetNames(typeof(SNMPVersionEditorType)))
                {
                    enumerators += string.Format(item, en);
                }

                string rdSource = @"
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
                    <StackPanel Orientation='Vertical'>
                        <ComboBox x:Name='ComboContinents' ItemsSource='{Binding Source={StaticResource BindingList}}' 
                             SelectedItem='{Binding Path=Value, Mode=TwoWay, Converter={StaticResource StringToInargumentConverter}}' />
                    </StackPanel>
                </DataTemplate>";

                rdSource = rdSource.Replace("{0}", enumerators);

                using (var rdStream = new MemoryStream(Encoding.UTF8.GetBytes(rdSource)))
                {
                    this.ExtendedEditorTemplate = XamlReader.Load(rdStream) as DataTemplate;
                }

                // Create the resource dictionary.
                ResourceDictionary stockResources = new ResourceDictionary();
                Uri urlResource = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                stockResources.Source = urlResource;
                this.InlineEditorTemplate = stockResources["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string mesage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null) mesage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                // The message combines the outer exception text with one level of inner exception
                // text; deeper inner exceptions are not included.
                MessageBox.Show(mesage);
            }
        }
        #endregion
    }
}
