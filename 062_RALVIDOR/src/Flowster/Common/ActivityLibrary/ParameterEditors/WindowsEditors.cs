/*
 * Defines three designer property editors for Windows-related settings, each presenting a fixed
 * list of strings in a ComboBox. SubnetAffinityEditor and KeyValuePairsSortAfterEditor parse a
 * template into InlineEditorTemplate, whose selection binds two-way to Value.
 * ServiceStartupTypeEditor puts its combo box into ExtendedEditorTemplate with the
 * StringToInargumentStringConverter and loads EditableTextboxWithDialogTemplate from the
 * TalveNix.Common resources as its inline editor. The lists come from enum names, except for
 * subnet affinity, whose entries are written as literals, one with a space that no enum name could
 * hold, and any parsing or loading error is caught and shown in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class SubnetAffinityEditor : PropertyValueEditor
    {
        /// <summary>
        /// Holds string constants rather than enum members; Best Effort contains a space, which no
        /// enum member name can.
        /// </summary>
        public class SubnetAffinity
        {
            public const string None = "None";
            public const string BestEffort = "Best Effort";
            public const string Fixed = "Fixed";
        }
        #region "Constructors"
        public SubnetAffinityEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                // These three literals repeat the SubnetAffinity constant values instead of
                // referencing them, so a changed constant must also be changed here for the stored
                // value to match.
                enumerators += string.Format(item, "None");
                enumerators += string.Format(item, "Best Effort");
                // The resulting text is <sys:String>None</sys:String><sys:String>Best
                // Effort</sys:String><sys:String>Fixed</sys:String>; the space is kept as ordinary
                // element content.
                enumerators += string.Format(item, "Fixed");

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
                    // The selected string, including Best Effort with its space, is written back
                    // to Value unchanged because this binding has no converter.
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

    public class ServiceStartupTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The names are listed in value order: Automatic, Manual, Disabled.
        /// </summary>
        public enum StartupType
        {
            Automatic,
            Manual,
            Disabled
        }
        #region "Constructors"
        public ServiceStartupTypeEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                foreach (var en in Enum.GetNames(typeof(StartupType)))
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

                // The template spliced here also maps a converters namespace to the
                // TalveNix.Common assembly, which XamlReader must be able to load.
                rdSource = rdSource.Replace("{0}", enumerators);

                using (var rdStream = new MemoryStream(Encoding.UTF8.GetBytes(rdSource)))
                {
                    // The combo box becomes the extended editor and is assigned before the
                    // resource lookup below, so it survives a failure there.
                    this.ExtendedEditorTemplate = XamlReader.Load(rdStream) as DataTemplate;
                }

                // Create the resource dictionary.
                ResourceDictionary stockResources = new ResourceDictionary();
                // Assigning Source loads the DataTemplates.xaml component from TalveNix.Common
                // through this relative pack URI; a missing assembly or file throws into the
                // catch.
                Uri urlResource = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                stockResources.Source = urlResource;
                // The inline editor is the shared keyed template; the as cast leaves it null if
                // the entry is not a DataTemplate.
                this.InlineEditorTemplate = stockResources["EditableTextboxWithDialogTemplate"] as DataTemplate;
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

    public class KeyValuePairsSortAfterEditor : PropertyValueEditor
    {
        /// <summary>
        /// There are two names, Key and Value, and the chosen one is stored on the bound Value as
        /// its name string.
        /// </summary>
        public enum SortAfter
        {
            Key,
            Value
        }
        #region "Constructors"
        public KeyValuePairsSortAfterEditor()
        {
            try
            {
                string enumerators = "";
                string item = "<sys:String>{0}</sys:String>";
                // For this enum the loop builds two sys:String elements, Key then Value.
                foreach (var en in Enum.GetNames(typeof(SortAfter)))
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
                    this.InlineEditorTemplate = XamlReader.Load(rdStream) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string mesage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null) mesage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                // Only the outer message and the first inner exception's message are shown.
                MessageBox.Show(mesage);
            }
        }
        #endregion
    }
}
