/*
 * Provides a designer property editor whose extended view is a combo box of seven group type
 * labels and whose inline view is a shared dictionary template. The labels are string constants
 * rather than enum names, so the constructor appends each one explicitly, in a fixed order. It
 * then splices the list into a DataTemplate string and parses it. Load errors are caught and shown
 * in a message box.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ADGroupTypeEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// The labels contain spaces, which enum member names cannot, so they live here as
        /// constants. Nothing enumerates this class, so a new constant shows up only once it also
        /// gets an append line in the constructor.
        /// </summary>
        public class ADGroupType
        {
            public const string LocalSecurityGroup = "Local Security Group";
            public const string GlobalSecurityGroup = "Global Security Group";
            public const string BuiltInGroup = "BuiltIn Group";
            public const string UniversalSecurityGroup = "Universal Security Group";
            public const string GlobalDistributionGroup = "Global Distribution Group";
            public const string LocalDistributionGroup = "Local Distribution Group";
            public const string UniversalDistributionGroup = "Universal Distribution Group";
        }
        public ADGroupTypeEditor()
        {
            try
            {
                string enumMemberString = "";
                string xamlTemplateItemString = @"<sys:String>{0}</sys:String>";
                // Append order is the combo order: Local Security Group comes first and Universal
                // Distribution Group seventh. Each label goes in unescaped, e.g.
                // <sys:String>BuiltIn Group</sys:String>, so a label containing < or & would make
                // XamlReader.Load fail.
                enumMemberString += string.Format(xamlTemplateItemString, ADGroupType.LocalSecurityGroup);
                enumMemberString += string.Format(xamlTemplateItemString, ADGroupType.GlobalSecurityGroup);
                enumMemberString += string.Format(xamlTemplateItemString, ADGroupType.BuiltInGroup);
                enumMemberString += string.Format(xamlTemplateItemString, ADGroupType.UniversalSecurityGroup);
                enumMemberString += string.Format(xamlTemplateItemString, ADGroupType.GlobalDistributionGroup);
                enumMemberString += string.Format(xamlTemplateItemString, ADGroupType.LocalDistributionGroup);
                enumMemberString += string.Format(xamlTemplateItemString, ADGroupType.UniversalDistributionGroup);

                string extendedPropertyEditorTemplateXaml = @"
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

                // Plain Replace is used because string.Format would reject the braces in the
                // template's markup extensions.
                extendedPropertyEditorTemplateXaml = extendedPropertyEditorTemplateXaml.Replace("{0}", enumMemberString);
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(extendedPropertyEditorTemplateXaml)))
                {
                    // The selected label, spaces included, binds two-way to Value through the
                    // StringToInargumentStringConverter resource.
                    this.ExtendedEditorTemplate = XamlReader.Load(ms) as DataTemplate;
                }

                // This is loaded only after the extended template is set, so a failure here still
                // leaves the combo box editor usable.
                ResourceDictionary dictionary = new ResourceDictionary();
                // The relative pack URI only resolves while the assembly is named TalveNix.Common.
                dictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                this.InlineEditorTemplate = dictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // The constructor never rethrows. The message adds the inner exception's text on a
                // new line when present.
                string emsg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    emsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(emsg);
            }
        }
    }
}
