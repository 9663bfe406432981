/*
 * Property-grid editor for choosing whether a value is treated as String or DateTime. The nested
 * ValueType enum's names fill a combo box, defined as XAML text and parsed into the extended
 * editor template. The inline template comes from the shared resource dictionary. Failures in
 * parsing or loading are shown in a message box and do not stop construction.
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
    public class ValueTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Inside this class the name ValueType refers to this nested enum and hides
        /// System.ValueType, so typeof(ValueType) below yields String and DateTime.
        /// </summary>
        public enum ValueType
        {
            String = 0,
            DateTime = 1
        }

        public ValueTypeEditor()
        {
            try
            {

                // Ends as "<sys:String>String</sys:String><sys:String>DateTime</sys:String>", in
                // value order.
                string items = "";

                string itemTemplate = "<sys:String>{0}</sys:String>";

                foreach (string enumItem in Enum.GetNames(typeof(ValueType)))
                {
                    items += string.Format(itemTemplate, enumItem);
                }



                //! This is main template
                //! User can select whether he wants string or date with time

                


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

                // The XAML is parsed from a UTF-8 stream. The stream is disposed after Load
                // returns or throws.
                using (MemoryStream itemStream = new MemoryStream(Encoding.UTF8.GetBytes(mainItemSource)))
                {
                    this.ExtendedEditorTemplate = XamlReader.Load(itemStream) as DataTemplate;
                }

                ResourceDictionary rs = new ResourceDictionary();
                // Relative pack URI into TalveNix.Common. Setting Source loads the dictionary at
                // once, so a missing resource throws into the catch below.
                Uri ur = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                rs.Source = ur;

                // The result is null if the key is missing or the entry is not a DataTemplate.
                this.InlineEditorTemplate = rs["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // When an inner exception exists, its message is added on a second line.
                string error = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(error);
            }
        }
    }
}
