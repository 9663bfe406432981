/*
 * Tree node for one workflow version that wraps each timestamp DTO in a
 * WorkflowTimestampViewModel. HasCheckout is the source of checkout text for the display name and
 * category levels above. It returns the localized word from LMC when any timestamp has a checkout,
 * and an empty string otherwise.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.Designer.Models
{
    public class WorkflowVersionViewModel : INotifyPropertyChanged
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
        public List<WorkflowTimestampViewModel> WorkflowTimestampsViewModel { get; set; }
        /// <summary>
        /// A null WorkflowTimestamps leaves the list empty. If wrapping one timestamp throws, the
        /// message goes to the console and the timestamps wrapped before it remain.
        /// </summary>
        public WorkflowVersionViewModel(WorkflowVersionDto version)
        {
            Base = version;
            WorkflowTimestampsViewModel = new List<WorkflowTimestampViewModel>();
            try
            {
                if (version.WorkflowTimestamps != null)
                {
                    foreach (var workflowTimestamp in version.WorkflowTimestamps)
                    {
                        WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(workflowTimestamp));
                    }
                }
            } catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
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
            // Only whether some timestamp has a non-empty CheckoutString matters. The returned
            // text is always the same translated word, not the listed users or machines.
            if (WorkflowTimestampsViewModel.Any(x => !string.IsNullOrEmpty(x.CheckoutString)))
            {
                return LMC.Word["MG294", LMC.TranslateTypes.UpperFirstLetters];
            }
            else
            {
                return string.Empty;
            }
        }
        public WorkflowVersionDto Base { get; set; }
    }
}
