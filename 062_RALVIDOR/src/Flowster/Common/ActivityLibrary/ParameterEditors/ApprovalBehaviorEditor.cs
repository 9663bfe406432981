/*
 * Builds, once per editor instance, a drop-down editor for a workflow designer property. Three
 * fixed text values are wrapped as string elements, spliced into an inline markup template, parsed
 * with XamlReader and stored as InlineEditorTemplate. The template's combo box lists those strings
 * and binds its selection two-way to the edited property's Value, so choosing an entry writes that
 * exact text back. Any failure during the build is reported in a message box rather than thrown
 * from the constructor.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ApprovalBehaviorEditor : PropertyValueEditor
    {
        /// <summary>
        /// The constant texts are both the visible items and the values stored on the property.
        /// Editing one changes what gets written, and a text stored earlier will no longer match
        /// any item.
        /// </summary>
        public class ApprovalBehavior
        {
            public const string ApproveByAll = "Approve by all";
            public const string AtLeastOne = "At least one";
            public const string SequentialApproval = "Sequential approval";
        }

        public ApprovalBehaviorEditor()
        {
            try
            {
                string continentElements = "";
                string continentString = "<sys:String>{0}</sys:String>";
                // Each call adds one element with no separator; for the first value the result is
                // "<sys:String>Approve by all</sys:String>". The order of the three calls fixes
                // the order of the combo items.
                continentElements += string.Format(continentString, ApprovalBehavior.ApproveByAll);
                continentElements += string.Format(continentString, ApprovalBehavior.AtLeastOne);
                continentElements += string.Format(continentString, ApprovalBehavior.SequentialApproval);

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

                // Replace is used rather than string.Format because the template's {Binding ...}
                // and {StaticResource ...} braces would make string.Format throw a
                // FormatException.
                inlineString = inlineString.Replace("{0}", continentElements);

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
