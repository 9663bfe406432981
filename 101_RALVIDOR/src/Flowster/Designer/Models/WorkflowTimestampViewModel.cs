/*
 * Leaf tree node for one workflow timestamp that turns the DTO's checkout users into a readable
 * multi-line CheckoutString. Version nodes test that string to detect a checkout.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.ComponentModel;

namespace RALVIDOR.Flowster.Designer.Models
{
    public class WorkflowTimestampViewModel : INotifyPropertyChanged
    {
        public bool isSelected;
        public bool isNodeExpanded;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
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

        public WorkflowTimestampViewModel(WorkflowTimestampDto timestamp)
        {
            Base = timestamp;
            CheckoutString = string.Empty;
            // Null or empty CheckoutUsers leave CheckoutString empty. Each user adds one line
            // ending in Environment.NewLine, so two users give two lines plus a trailing newline,
            // which Trim removes. Nothing is caught here: a null User throws out to the version
            // constructor, which catches it.
            if (timestamp.CheckoutUsers != null)
            {
                foreach (var checkout in timestamp.CheckoutUsers)
                {
                    CheckoutString +=
                        $"Checkout by {checkout.User.DisplayName} on server {checkout.MachineName} at {checkout.Time}.{System.Environment.NewLine}";
                }

                CheckoutString = CheckoutString.Trim();
            }
        }

        public string CheckoutString { get; set; }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        public WorkflowTimestampDto Base { get; set; }
    }
}
