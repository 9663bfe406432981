/*
 * A tree node that groups activities under a name and an assembly name, with a checked flag that
 * starts true and a list of child models. Setting Name, IsChecked or Children raises a change
 * notification.
 */
using System.Collections.Generic;
using RALVIDOR.Flowster.Designer.Models;

namespace RALVIDOR.Flowster.Designer.Models
{
    public class GroupModel : ActivityGroupModel
    {
        private string _name;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; OnPropertyChanged("IsChecked"); }
        }
        public string AssemblyName { get; set; }
        public string Name { get { return _name; } set { _name = value; OnPropertyChanged("Name"); } }
        public List<ActivityGroupModel> Children { get { return _children; } set { _children = value; OnPropertyChanged("Children"); } }

        private List<ActivityGroupModel> _children = new List<ActivityGroupModel>();
        private bool _IsChecked = true;
        /// <summary>
        /// Writes the backing fields directly, so construction raises no change notifications.
        /// </summary>
        public GroupModel(ActivityGroupModel parent, string name)
        {
            _parent = parent;
            _name = name;
        }

    }
}
