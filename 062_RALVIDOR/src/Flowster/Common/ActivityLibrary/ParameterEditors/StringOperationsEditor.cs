/*
 * Property-grid editor for choosing a string operation by display name. StringOperations holds the
 * display strings as constants, and the constructor appends them in a fixed order as XAML string
 * elements. It then parses the resulting DataTemplate for the extended combo view and loads the
 * shared text-box template for the inline view. Any exception is shown in a message box rather
 * than thrown.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class StringOperationsEditor : ExtendedPropertyValueEditor
    {

        /// <summary>
        /// Constants are used here instead of an enum, so the items can contain spaces, which enum
        /// names cannot.
        /// </summary>
        public class StringOperations
        {
            #region Properties
            /// <summary>
            /// These exact strings become the combo items and are what the binding writes back.
            /// Changing one changes the value the combo stores in the property.
            /// </summary>
            public const string ToUpper = "To Upper";
            public const string ToLower = "To Lower";
            public const string Trim = "Trim";
            public const string TrimEnd = "Trim End";
            public const string TrimStart = "Trim Start";
            public const string ToUpperInvariant = "To upper invariant";
            public const string ToLowerInvariant = "To lower invariant";
            public const string Normalize = "Normalize";
            #endregion
        }

        public StringOperationsEditor()
        {
            try
            {
                // Items are appended by hand in this order, so a new constant appears in the list
                // only if a matching line is added here. The list starts with "<sys:String>To
                // Upper</sys:String><sys:String>To Lower</sys:String>" and continues in the same
                // way.
                string items = "";
                string itemTemplate = "<sys:String>{0}</sys:String>";

                items += string.Format(itemTemplate, StringOperations.ToUpper);
                items += string.Format(itemTemplate, StringOperations.ToLower);
                items += string.Format(itemTemplate, StringOperations.Trim);
                items += string.Format(itemTemplate, StringOperations.TrimEnd);
                items += string.Format(itemTemplate, StringOperations.TrimStart);
                items += string.Format(itemTemplate, StringOperations.ToUpperInvariant);
                items += string.Format(itemTemplate, StringOperations.ToLowerInvariant);
                items += string.Format(itemTemplate, StringOperations.Normalize);

                // Each constant is inserted into the XML unescaped, so a constant containing < or
                // & would make XamlReader.Load fail. Replace is used instead of string.Format
                // because the template's binding braces are not valid format items.
                string mainItemSource = @"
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
                </DataTemplate>".Replace("{0}", items);

                using (MemoryStream itemStream = new MemoryStream(Encoding.UTF8.GetBytes(mainItemSource)))
                {
                    // The parsed template becomes the extended editor. If this throws, the inline
                    // template below stays unset.
                    this.ExtendedEditorTemplate = XamlReader.Load(itemStream) as DataTemplate;
                }

                // ResourceDictionary Creation
                System.Windows.ResourceDictionary ResourceDictionary = new System.Windows.ResourceDictionary();
                Uri uriSource = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                // Setting Source loads the dictionary immediately, and a failure goes to the
                // catch.
                ResourceDictionary.Source = uriSource;

                // Inline Editor Template
                this.InlineEditorTemplate = ResourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;

            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so construction completes with whatever templates
                // were already assigned.
                string error = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(error);
            }
        }
    }
}
