/*
 * Tree node for one workflow display name that wraps each version DTO in a
 * WorkflowVersionViewModel. It sits between the category and version levels of the designer's
 * tree. Versions come from the constructor or AddVersion, and HasCheckout passes up checkout text
 * from the versions below.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.Designer.Models
{
    public class WorkflowDisplayNameViewModel : INotifyPropertyChanged
    {
        public bool isNodeExpanded;
        public bool isSelected;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        public List<WorkflowVersionViewModel> WorkflowVersionsViewModel { get; set; }
        /// <summary>
        /// A null WorkflowVersions leaves the version list empty. An exception while wrapping a
        /// version is written to the console, and versions wrapped before it are kept.
        /// </summary>
        public WorkflowDisplayNameViewModel(WorkflowDisplayNameDto displayName)
        {
            Base = displayName;
            WorkflowVersionsViewModel = new List<WorkflowVersionViewModel>();
            try
            {
                if (displayName.WorkflowVersions != null)
                {
                    foreach (var workflowVersion in displayName.WorkflowVersions)
                    {
                        WorkflowVersionsViewModel.Add(new WorkflowVersionViewModel(workflowVersion));
                    }
                }
            } catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public void AddVersion(WorkflowVersionDto version)
        {
            WorkflowVersionsViewModel.Add(new WorkflowVersionViewModel(version));
            // The list is a plain List that raises no change events of its own, so the property
            // name is announced after the add.
            OnPropertyChanged("WorkflowVersionsViewModel");
        }

        public bool IsNodeExpanded
        {
            get { return isNodeExpanded; }
            set
            {
                isNodeExpanded = value;
                OnPropertyChanged("IsNodeExpanded");
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public string HasCheckout()
        {
            // Returns the first non-empty text a version reports, running HasCheckout on that
            // version a second time. With no versions, or none checked out, it returns an empty
            // string.
            var retValue = WorkflowVersionsViewModel.FirstOrDefault(x => !string.IsNullOrEmpty(x.HasCheckout()));
            if (retValue != null)
            {
                return retValue.HasCheckout();
            }
            else
            {
                return string.Empty;
            }
        }
        public WorkflowDisplayNameDto Base { get; set; }
    }
}
