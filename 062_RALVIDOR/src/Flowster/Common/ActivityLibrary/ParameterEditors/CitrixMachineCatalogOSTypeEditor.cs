/*
 * Gives a workflow designer property a drop-down with two operating-system labels. The labels are
 * wrapped as sys:String elements and placed into a DataTemplate string in place of its {0} marker.
 * The result is parsed into a template and set as InlineEditorTemplate, with a two-way binding
 * from the combo's selection to the property's Value. Any exception in this sequence is displayed
 * and not rethrown.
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
    public class CitrixMachineCatalogOSTypeEditor : PropertyValueEditor
    {
        /// <summary>
        /// A value stored on the property matches an item only if it equals one of these texts
        /// exactly, including case and spacing.
        /// </summary>
        public class CitrixMachineCatalogOSType
        {
            public const string ServerOS = "Windows Server OS";
            public const string DesktopOS = "Windows Desktop OS";
        }

        public CitrixMachineCatalogOSTypeEditor()
        {
            try
            {
                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";
                // The server label is appended first, so it appears at the top of the list.
                continentElements += string.Format(continentString, CitrixMachineCatalogOSType.ServerOS);
                continentElements += string.Format(continentString, CitrixMachineCatalogOSType.DesktopOS);

                string inlineString = @"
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

                // Replace substitutes every "{0}" occurrence. The template contains only the one
                // inside the array, so the binding braces are left untouched.
                inlineString = inlineString.Replace("{0}", continentElements);

                // The using block disposes the MemoryStream once XamlReader.Load has returned or
                // thrown.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineString)))
                {
                    this.InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                string exceptionMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    exceptionMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(exceptionMessage);
            }
        }
    }
}
