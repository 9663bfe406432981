/*
 * Presents an inline combo box of six issue-type strings for a property. The strings come from
 * constants in the nested JiraIssueType class and are wrapped as sys:String items. These are
 * spliced into a DataTemplate markup string that XamlReader parses into InlineEditorTemplate. The
 * combo box binds its selection two-way to the property's Value.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class JiraIssueTypeEditor : PropertyValueEditor
    {
       
        /// <summary>
        /// Constants are used rather than enum names, so a value may contain a space, as "New
        /// Feature" does, which Enum.GetNames could not produce.
        /// </summary>
        public class JiraIssueType
        {
            public const string Bug = "Bug";
            public const string Task = "Task";
            public const string NewFeature = "New Feature";
            public const string Improvement = "Improvement";
            public const string Story = "Story";
            public const string Epic = "Epic";
        }

        public JiraIssueTypeEditor()
        {
            try
            {
                string strXAML = "";
                string templateString = "";

                templateString = "<sys:String>{0}</sys:String>";

                // The order of these lines is the combo order; the third produces <sys:String>New
                // Feature</sys:String>, with the space kept as element text.
                strXAML += string.Format(templateString, JiraIssueType.Bug);
                strXAML += string.Format(templateString, JiraIssueType.Task);
                strXAML += string.Format(templateString, JiraIssueType.NewFeature);
                strXAML += string.Format(templateString, JiraIssueType.Improvement);
                strXAML += string.Format(templateString, JiraIssueType.Story);
                strXAML += string.Format(templateString, JiraIssueType.Epic);

                string strTemplate = @"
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

                // The {0} marker is swapped with Replace, since string.Format would treat the
                // markup's binding braces as format placeholders.
                strTemplate = strTemplate.Replace("{0}", strXAML);

                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(strTemplate)))
                {
                    // Because of the as cast, a root other than DataTemplate would give a null
                    // template instead of an exception.
                    this.InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
                }
            }
            catch (Exception x)
            {
                // Errors are reported to the user, not rethrown, and the editor is then left with
                // no inline template.
                string strError = "An error has occured: " + x.Message;
                if (x.InnerException != null)
                {
                    strError += Environment.NewLine + "Aditional info: " + x.InnerException.Message;
                }
                MessageBox.Show(strError);
            }
        }
    }
}
