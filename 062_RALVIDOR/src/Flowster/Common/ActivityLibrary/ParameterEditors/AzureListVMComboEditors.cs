/*
 * Defines three property-grid editors that each offer a fixed list of strings in a combo box. Each
 * constructor wraps every choice in a sys:String element and splices those elements into a
 * DataTemplate XAML text in place of {0}. It then parses the text with XamlReader and assigns the
 * result to InlineEditorTemplate. The template's combo box takes its items from the x:Array
 * resource and binds SelectedItem two-way to the edited PropertyValue's Value, so picking an entry
 * stores that string. Any exception during construction is caught and shown in a MessageBox, and
 * the template assignment is skipped.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    /// <summary>
    /// Offers Primary, Secondary and All, in that order, taken from the nested string constants.
    /// </summary>
    public class AzureKeyTypeEditor : PropertyValueEditor
    {
        /// <summary>
        /// The choices are string constants rather than an enum, so each value is exactly the text
        /// that is listed and stored. Each value is inserted into the markup without XML escaping,
        /// so it must be valid XML element text.
        /// </summary>
        public class AzureKeyType
        {
            public const string Primary = "Primary";
            public const string Secondary = "Secondary";
            public const string All = "All";
        }

        public AzureKeyTypeEditor()
        {
            try
            {
                // After the three appends below, this holds
                // <sys:String>Primary</sys:String><sys:String>Secondary</sys:String><sys:String>All</sys:String>.
                string continents = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                continents += String.Format(sourceDataItemTemplate, AzureKeyType.Primary);
                continents += String.Format(sourceDataItemTemplate, AzureKeyType.Secondary);
                continents += String.Format(sourceDataItemTemplate, AzureKeyType.All);

                // String.Replace is used instead of String.Format because the markup contains
                // brace-delimited extensions such as {Binding Path=Value, Mode=TwoWay}.
                // String.Format would reject those as bad format items with a FormatException,
                // whereas Replace swaps only the literal {0} inside the x:Array.
                string inlineTemplateText = @"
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
                </DataTemplate>".Replace("{0}", continents);

                // The text is UTF-8 encoded into a stream for XamlReader.Load. The as-cast yields
                // null instead of throwing if the root is not a DataTemplate, while malformed
                // markup throws and goes to the catch.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
            catch (Exception ex)
            {
                // The message is the exception text plus, when present, one level of
                // inner-exception text on a new line; deeper inner exceptions are not included.
                var msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }
    }

    public class AzureRollbackModeEditor : PropertyValueEditor
    {
        /// <summary>
        /// Enum.GetNames orders names by underlying value, here 0 and 1, so the combo lists Auto
        /// then Manual and stores that exact name.
        /// </summary>
        public enum AzureRollbackMode { Auto, Manual }

        public AzureRollbackModeEditor()
        {
            try
            {
                string continents = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                // Adding a member to the enum adds a combo item without any other change here.
                foreach (string country in Enum.GetNames(typeof(AzureRollbackMode)))
                    continents += String.Format(sourceDataItemTemplate, country);


                string inlineTemplateText = @"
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
                </DataTemplate>".Replace("{0}", continents);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
            catch (Exception ex)
            {
                var msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }
    }

    /// <summary>
    /// Offers Page and Block, built from the nested enum in the same way as the rollback-mode
    /// editor above.
    /// </summary>
    public class AzureBlobTypeEditor : PropertyValueEditor
    {
        public enum AzureBlobType { Page, Block }

        public AzureBlobTypeEditor()
        {
            try
            {
                string continents = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                // Produces <sys:String>Page</sys:String><sys:String>Block</sys:String>, which
                // replaces {0} in the x:Array below.
                foreach (string country in Enum.GetNames(typeof(AzureBlobType)))
                    continents += String.Format(sourceDataItemTemplate, country);


                string inlineTemplateText = @"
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
                </DataTemplate>".Replace("{0}", continents);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
            catch (Exception ex)
            {
                var msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }
    }
}
