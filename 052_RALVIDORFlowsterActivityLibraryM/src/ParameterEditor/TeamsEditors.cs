using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.ParameterEditor
{
    /// <summary>
    /// Inline drop-down of fixed values, as the common library's enum editors show them.
    /// </summary>
    public abstract class TeamsChoiceEditor : PropertyValueEditor
    {
        protected TeamsChoiceEditor(params string[] values)
        {
            StringBuilder items = new StringBuilder();
            foreach (string value in values)
                items.AppendFormat("<sys:String>{0}</sys:String>", value);
            string template = @"
                <DataTemplate
                    xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                    xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                    xmlns:sys='clr-namespace:System;assembly=mscorlib'>
                    <DataTemplate.Resources>
                        <x:Array Type='sys:String' x:Key='BindingList'>{0}</x:Array>
                    </DataTemplate.Resources>
                    <ComboBox ItemsSource='{Binding Source={StaticResource BindingList}}' SelectedItem='{Binding Path=Value, Mode=TwoWay}' />
                </DataTemplate>".Replace("{0}", items.ToString());
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(template)))
            {
                InlineEditorTemplate = XamlReader.Load(stream) as DataTemplate;
            }
        }
    }

    /// <summary>The channel membership types of Graph (ChannelCreate's default is Standard).</summary>
    public class TeamsMembershipTypeEditor : TeamsChoiceEditor
    {
        public TeamsMembershipTypeEditor() : base("Standard", "Private")
        {
        }
    }

    /// <summary>The team visibilities (TeamCreate's default is public).</summary>
    public class TeamsVisibilityTypeEditor : TeamsChoiceEditor
    {
        public TeamsVisibilityTypeEditor() : base("public", "private")
        {
        }
    }

    /// <summary>The Giphy content ratings of a team's fun settings (TeamCreate's default is moderate).</summary>
    public class TeamsGiphyContentRatingEditor : TeamsChoiceEditor
    {
        public TeamsGiphyContentRatingEditor() : base("moderate", "strict")
        {
        }
    }
}
