/*
 * Produces a designer property editor that lists six fixed resolution texts in a combo box. The
 * constructor appends one sys:String element per constant in a set order, inserts them into a
 * DataTemplate markup string, parses it with XamlReader and assigns the template to
 * InlineEditorTemplate. The combo's selection is bound two-way to the property's Value, so the
 * chosen text is stored verbatim. Construction errors are shown in a message box.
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
    public class JiraIssueResolutionTypeEditor : PropertyValueEditor
    {
        public class JiraIssueResolutionType
        {
            public const string Fixed = "Fixed";
            /// <summary>
            /// The apostrophe is safe as element content. The value would break the markup if it
            /// were placed inside one of the template's single-quoted attributes.
            /// </summary>
            public const string WontFix = "Won't Fix";
            public const string Duplicate = "Duplicate";
            public const string Incomplete = "Incomplete";
            public const string CannotReproduce = "Cannot Reproduce";
            public const string Done = "Done";
        }

        public JiraIssueResolutionTypeEditor()
        {
            try
            {
                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";
                // The six appends fix the list order: Fixed, Won't Fix, Duplicate, Incomplete,
                // Cannot Reproduce, Done. A constant that is not appended here is not offered,
                // even if it is declared above.
                continentElements += string.Format(continentString, JiraIssueResolutionType.Fixed);
                continentElements += string.Format(continentString, JiraIssueResolutionType.WontFix);
                continentElements += string.Format(continentString, JiraIssueResolutionType.Duplicate);
                continentElements += string.Format(continentString, JiraIssueResolutionType.Incomplete);
                continentElements += string.Format(continentString, JiraIssueResolutionType.CannotReproduce);
                continentElements += string.Format(continentString, JiraIssueResolutionType.Done);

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

                // The element text is inserted unescaped. A new constant containing < or & would
                // make XamlReader.Load throw and leave the editor without a template.
                inlineString = inlineString.Replace("{0}", continentElements);

                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(inlineString)))
                {
                    this.InlineEditorTemplate = System.Windows.Markup.XamlReader.Load(stream) as System.Windows.DataTemplate;
                }
            }
            catch (Exception ex)
            {
                // The alert shows the exception message plus, if one exists, the first inner
                // exception's message on its own line.
                string exceptionMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    exceptionMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(exceptionMessage);
            }
        }
    }
}
