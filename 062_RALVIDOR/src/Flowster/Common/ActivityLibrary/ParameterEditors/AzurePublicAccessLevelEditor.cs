/*
 * Provides a property-grid editor that lets the user pick one of three fixed strings from a combo
 * box bound two-way to the edited value. The constructor turns the nested constants into
 * sys:String items and splices them into a DataTemplate text. It parses that text with XamlReader
 * and sets the result as InlineEditorTemplate; errors are shown in a MessageBox instead of being
 * thrown.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class AzurePublicAccessLevelEditor : PropertyValueEditor
    {


        /// <summary>
        /// The values contain spaces, e.g. "Public Container". That is valid XML element text, and
        /// the stored Value is the spaced text, not the constant's name.
        /// </summary>
        public class AzurePublicAccessLevel
        {
            public const string PublicContainer = "Public Container";
            public const string PublicBlob = "Public Blob";
            public const string Private = "Private";
        }

        public AzurePublicAccessLevelEditor()
        {
            try
            {

                // Ends up holding three sys:String elements in the order PublicContainer,
                // PublicBlob, Private, which is the order the combo box lists them.
                string continents = "";
                string sourceDataItemTemplate = @"<sys:String>{0}</sys:String>";

                continents += String.Format(sourceDataItemTemplate, AzurePublicAccessLevel.PublicContainer);
                continents += String.Format(sourceDataItemTemplate, AzurePublicAccessLevel.PublicBlob);
                continents += String.Format(sourceDataItemTemplate, AzurePublicAccessLevel.Private);

                // Only the literal {0} is replaced, so the {Binding ...} and {StaticResource ...}
                // braces reach the XAML parser intact.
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

                // If parsing throws, InlineEditorTemplate is never assigned and control moves to
                // the catch below.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineTemplateText)))
                    InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
            catch (Exception ex)
            {
                // One level of inner-exception text is appended on a new line when it exists.
                var msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }
    }
}
