/*
 * Wraps a workflow display name in a bindable tree node. It holds one version node for each of the
 * display name's versions. The constructor accepts a null display name or null version list and
 * leaves the version list empty. AddVersion appends a node and raises a change notification for
 * the list. HasCheckout passes the question down to the version nodes.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class WorkflowDisplayNameViewModel : INotifyPropertyChanged
    {
        protected void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// A failure while building version nodes is written to the console, and the versions added
        /// up to that point are kept.
        /// </summary>
        public WorkflowDisplayNameViewModel(WorkflowDisplayName displayName)
        {
            Base = displayName;
            WorkflowVersionsViewModel = new List<WorkflowVersionViewModel>();

            try
            {
                if (displayName != null && displayName.WorkflowVersions != null)
                {
                    foreach (var version in displayName.WorkflowVersions)
                    {
                        WorkflowVersionsViewModel.Add(new WorkflowVersionViewModel(version));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Adds to the same list instance, then raises PropertyChanged under the list property's
        /// name.
        /// </summary>
        public void AddVersion(WorkflowVersion version)
        {
            WorkflowVersionsViewModel.Add(new WorkflowVersionViewModel(version));

            OnPropertyChanged("WorkflowVersionsViewModel");
        }

        public List<WorkflowVersionViewModel> WorkflowVersionsViewModel { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool isNodeExpanded;
        public bool IsNodeExpanded
        {
            get { return isNodeExpanded; }
            set
            {
                isNodeExpanded = value;
                OnPropertyChanged("IsNodeExpanded");
            }
        }

        public bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Returns the first non-empty checkout string found among the versions in list order. It
        /// returns an empty string if there are no versions or none reports one.
        /// </summary>
        public string HasCheckout()
        {
            var version = WorkflowVersionsViewModel.FirstOrDefault(x => !String.IsNullOrEmpty(x.HasCheckout()));
            if (version != null)
            {
                return version.HasCheckout();
            }
            return String.Empty;
        }

        public WorkflowDisplayName Base { get; set; }
    }
}
