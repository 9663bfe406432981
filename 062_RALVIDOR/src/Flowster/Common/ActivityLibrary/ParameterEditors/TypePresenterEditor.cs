/*
 * Provides a designer property editor whose inline view is a TypePresenter for choosing a Type,
 * parsed from a XAML string in the constructor. No extended view is set.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class TypePresenterEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Unlike the combo box editors, the parsed template goes to InlineEditorTemplate, and
        /// nothing is loaded from the shared resource dictionary.
        /// </summary>
        public TypePresenterEditor()
        {
            // Parsing is wrapped so that a XAML error does not escape the constructor.
            try
            {
                // This template has no "{0}" placeholder and is loaded as written, so its braces
                // are plain XAML markup extensions. The converters prefix names the assembly
                // TalveNix.Common, so renaming that assembly makes the load fail.
                string extendedPropertyEditorTemplateXaml = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'
                    xmlns:pe='clr-namespace:System.Activities.Presentation.PropertyEditing;assembly=System.Activities.Presentation'
                    xmlns:converters='clr-namespace:RALVIDOR.Flowster.Common.ActivityLibrary.Converters;assembly=TalveNix.Common'
                    xmlns:sap='clr-namespace:System.Activities.Presentation;assembly=System.Activities.Presentation'
                    xmlns:sapv='clr-namespace:System.Activities.Presentation.View;assembly=System.Activities.Presentation'
                    
                    xmlns:sapc='clr-namespace:System.Activities.Presentation.Converters;assembly=System.Activities.Presentation' >
                    
                    <DataTemplate.Resources>                    
                        <converters:PropertyEntryToEditingContextConverter x:Key='test' />  
                    </DataTemplate.Resources>  
                    
                    <DockPanel LastChildFill='True' >                                                        
                        <sapv:TypePresenter  
                            Type='{Binding Path=Value, Mode=TwoWay}'
                            Context='{Binding Converter={StaticResource test}}'                            
                            AllowNull='false'
                            BrowseTypeDirectly='false'
                            Label='Choose type'/>
                    </DockPanel>
                </DataTemplate>";

                // The TypePresenter's Type binds two-way to the property's Value. Its Context
                // comes from PropertyEntryToEditingContextConverter applied to the whole data
                // context, since that binding has no path.
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(extendedPropertyEditorTemplateXaml)))
                {
                    // A parse error jumps to the catch block and leaves InlineEditorTemplate
                    // unset.
                    this.InlineEditorTemplate = XamlReader.Load(ms) as DataTemplate;
                }
            }
            catch (Exception ex)
            {
                // The constructor does not rethrow, so the editor is created even without a
                // template.
                string emsg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    emsg += System.Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
            }
        }
    }
}
