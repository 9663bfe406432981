using System.Collections.Generic;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.UserControls
{
    /// <summary>
    /// Summary step of the upload, edit and clone workflow dialogs: lists the workflow's category,
    /// display name, version, file, type and description as they will be saved.
    /// </summary>
    public partial class UploadWorkflowStep4 : UserControl
    {
        public UploadWorkflowStep4()
        {
            InitializeComponent();
        }

        public void UpdateWorkflowFields(WorkflowTimestamp workflow)
        {
            var lines = new List<string>();
            if (workflow != null)
            {
                WorkflowVersion version = workflow.Parent;
                WorkflowDisplayName displayName = version != null ? version.Parent : null;
                WorkflowCategory category = displayName != null ? displayName.Parent : null;
                lines.Add(LMC.Phrase["Category"] + ": " + (category != null ? category.Name : string.Empty));
                lines.Add(LMC.Phrase["Display Name"] + ": " + (displayName != null ? displayName.DisplayName : string.Empty));
                lines.Add(LMC.Phrase["Version"] + ": " + (version != null ? version.VersionName : string.Empty));
                lines.Add(LMC.Phrase["File"] + ": " + workflow.Filename);
                lines.Add(LMC.Phrase["Type"] + ": " + workflow.Type);
                lines.Add(LMC.Phrase["Description"] + ": " + workflow.Description);
            }
            summaryList.ItemsSource = lines;
        }
    }
}
