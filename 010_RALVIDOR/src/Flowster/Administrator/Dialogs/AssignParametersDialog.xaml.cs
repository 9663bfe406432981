using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Moves workflow parameters into or out of one parameter group. It offers the parameters of
    /// the group and those in no group; on OK, AssignedParameters are the group's parameters and
    /// UnassignedParameters those taken out of it. The caller applies both to its list.
    /// </summary>
    public partial class AssignParametersDialog : MetroWindow
    {
        private readonly ObservableCollection<WorkflowParameter_DTO> unassigned;
        private readonly ObservableCollection<WorkflowParameter_DTO> assigned;
        private readonly List<WorkflowParameter_DTO> initiallyAssigned;

        public AssignParametersDialog(WorkflowParameterGroup group, ref List<WorkflowParameter_DTO> parameters)
        {
            InitializeComponent();
            Title = LMC.Phrase["Assign parameters"] + " - " + group.Name;
            lblAssigned.Content = group.Name;
            initiallyAssigned = parameters.Where(p => p.ID_WF_Parameter_Group == group.ID).OrderBy(p => p.OrderIndex).ToList();
            assigned = new ObservableCollection<WorkflowParameter_DTO>(initiallyAssigned);
            unassigned = new ObservableCollection<WorkflowParameter_DTO>(parameters.Where(p => p.ID_WF_Parameter_Group == null).OrderBy(p => p.OrderIndex));
            lstAssigned.ItemsSource = assigned;
            lstUnassigned.ItemsSource = unassigned;
            AssignedParameters = new List<WorkflowParameter_DTO>();
            UnassignedParameters = new List<WorkflowParameter_DTO>();
        }

        public List<WorkflowParameter_DTO> AssignedParameters { get; private set; }

        public List<WorkflowParameter_DTO> UnassignedParameters { get; private set; }

        private void btnAssign_Click(object sender, RoutedEventArgs e)
        {
            Move(lstUnassigned.SelectedItems.Cast<WorkflowParameter_DTO>().ToList(), unassigned, assigned);
        }

        private void btnUnassign_Click(object sender, RoutedEventArgs e)
        {
            Move(lstAssigned.SelectedItems.Cast<WorkflowParameter_DTO>().ToList(), assigned, unassigned);
        }

        private static void Move(List<WorkflowParameter_DTO> items, ObservableCollection<WorkflowParameter_DTO> from, ObservableCollection<WorkflowParameter_DTO> to)
        {
            foreach (var item in items)
            {
                from.Remove(item);
                to.Add(item);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            AssignedParameters = assigned.ToList();
            UnassignedParameters = initiallyAssigned.Where(p => !assigned.Contains(p)).ToList();
            DialogResult = true;
        }
    }
}
