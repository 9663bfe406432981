using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible.ParameterEditors
{
    /// <summary>
    /// The playbook drafting dialog that AIYamlGeneratorEditor opens (its view is not in the
    /// repository): the playbook text in an editable box, kept on OK. The owning activity is held
    /// for the caller; no drafting service is called.
    /// </summary>
    public class AIYamlGeneratorDialog : Window
    {
        private readonly TextBox playbook = new TextBox { AcceptsReturn = true, AcceptsTab = true, FontFamily = new System.Windows.Media.FontFamily("Consolas"), VerticalScrollBarVisibility = ScrollBarVisibility.Auto };

        public AIYamlGeneratorDialog(ModelItem activity)
        {
            Activity = activity;
            Title = "Playbook";
            Width = 700;
            Height = 500;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            Button ok = new Button { Content = "OK", Width = 75, Margin = new Thickness(5), IsDefault = true, HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (sender, e) => DialogResult = true;
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(ok, Dock.Bottom);
            panel.Children.Add(ok);
            panel.Children.Add(playbook);
            Content = panel;
        }

        public ModelItem Activity { get; private set; }

        public string PlaybookContent
        {
            get { return playbook.Text; }
            set { playbook.Text = value ?? ""; }
        }

        public string GetPlaybook()
        {
            return playbook.Text;
        }
    }
}
