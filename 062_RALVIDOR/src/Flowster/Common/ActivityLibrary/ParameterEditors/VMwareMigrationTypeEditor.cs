/*
 * Builds an editor with two templates for a workflow designer property. The first is a parsed
 * extended template holding a combo of three migration choices; the second is an inline template
 * taken from a shared resource dictionary. The choices are written as sys:String elements into
 * markup that also declares a converter resource. ExtendedEditorTemplate is set before the
 * resource dictionary is loaded, so a failure while loading the dictionary leaves the extended
 * template in place but no inline template. Errors are shown in a message box.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.IO;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class VMwareMigrationTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// These three texts are the combo items and therefore what the selection hands to the
        /// converter. The list order is set by the appends below.
        /// </summary>
        public class MigrationType
        {
            public const string Host = "Change host";
            public const string Datastore = "Change datastore";
            public const string Both = "Change both";
        }

        public VMwareMigrationTypeEditor()
        {
            try
            {

                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";
                // An example element is "<sys:String>Change host</sys:String>". The three appends
                // give Change host, Change datastore, Change both.
                continentElements += string.Format(continentString, MigrationType.Host);
                continentElements += string.Format(continentString, MigrationType.Datastore);
                continentElements += string.Format(continentString, MigrationType.Both);


                // The converters namespace and the resource URI below both name the TalveNix.Common
                // assembly, so renaming it breaks both. The selection passes through
                // StringToInargumentStringConverter in both directions instead of binding the
                // string directly.
                string inlineString = @"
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

                inlineString = inlineString.Replace("{0}", continentElements);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineString)))
                {
                    // The parsed markup goes into the extended slot only; the inline slot is
                    // filled separately from the resource dictionary below.
                    this.ExtendedEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }

                var resSource = new ResourceDictionary();
                // Setting Source loads the dictionary right away, so a missing assembly or file
                // makes this throw, and the catch below reports it.
                resSource.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);

                // The ResourceDictionary indexer returns null for an absent key, and the as cast
                // returns null for an entry that is not a DataTemplate. Either case leaves
                // InlineEditorTemplate null without an exception.
                this.InlineEditorTemplate = resSource["EditableTextboxWithDialogTemplate"] as System.Windows.DataTemplate;
            }
            catch (Exception ex)
            {
                string exceptionMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    exceptionMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                // By this point the extended template may already be assigned even though the
                // inline one is not.
                MessageBox.Show(exceptionMessage);
            }
        }
    }
}
