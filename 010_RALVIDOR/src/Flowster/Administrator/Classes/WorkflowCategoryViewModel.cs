/*
 * Wraps a workflow category in a bindable tree node for WPF. The constructor builds a child node
 * for each sub-category, recursing down the whole category tree. When asked, it gives each empty
 * child one placeholder display-name entry. Items merges sub-categories and display names into one
 * list of children. HasCheckout asks the display-name nodes for a checkout marker.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class WorkflowCategoryViewModel : INotifyPropertyChanged
    {
        protected void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public List<WorkflowDisplayNameViewModel> WorkflowDisplayNamesViewModel { get; set; }
        public List<WorkflowCategoryViewModel> WorkflowSubCategoriesViewModel { get; set; }

        /// <summary>
        /// Only sub-categories are read from the category here, so the display-name list starts
        /// empty. With addDummySubCat true, every child built below therefore gets exactly one
        /// placeholder entry. This node does not get one itself. If building fails, the error is
        /// written to the console and the children added so far are kept.
        /// </summary>
        public WorkflowCategoryViewModel(WorkflowCategory category, bool addDummySubCat)
        {
            Base = category;
            WorkflowDisplayNamesViewModel = new List<WorkflowDisplayNameViewModel>();
            WorkflowSubCategoriesViewModel = new List<WorkflowCategoryViewModel>();
            CanBeMovedDown = true;
            CanBeMovedUp = true;

            try
            {
                if (category.WorkflowSubCategories != null && category.WorkflowSubCategories.Any())
                {
                    foreach (var subCategory in category.WorkflowSubCategories)
                    {
                        var subCategoryViewModel = new WorkflowCategoryViewModel(subCategory, addDummySubCat);
                        WorkflowSubCategoriesViewModel.Add(subCategoryViewModel);

                        // Rescans every child added so far, not just the new one. The count check
                        // keeps earlier children from getting a second placeholder.
                        foreach (var childCat in WorkflowSubCategoriesViewModel)
                        {
                            if (addDummySubCat && childCat.WorkflowDisplayNamesViewModel.Count == 0)
                            {
                                childCat.WorkflowDisplayNamesViewModel.Add(new WorkflowDisplayNameViewModel(new WorkflowDisplayName()));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool isNodeExpanded;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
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
        /// Both move flags start true in the constructor and raise no change notification.
        /// </summary>
        public bool CanBeMovedUp { get; set; }

        public bool CanBeMovedDown { get; set; }

        public WorkflowCategory Base { get; set; }

        /// <summary>
        /// Returns the first non-empty result from the display-name nodes, or an empty string.
        /// Sub-categories are not searched. The matching node's HasCheckout is called twice.
        /// </summary>
        public string HasCheckout()
        {
            var displayName = WorkflowDisplayNamesViewModel.FirstOrDefault(x => !String.IsNullOrEmpty(x.HasCheckout()));
            if (displayName != null)
            {
                return displayName.HasCheckout();
            }
            return String.Empty;
        }

        /// <summary>
        /// Builds a fresh list on each read, with sub-categories first and then display names.
        /// Adding to it does not change either backing list.
        /// </summary>
        public IList<object> Items
        {
            get
            {
                IList<object> list = new List<object>();

                foreach (var subcat in this.WorkflowSubCategoriesViewModel)
                {
                    list.Add(subcat);
                }

                foreach (var em in this.WorkflowDisplayNamesViewModel)
                {
                    list.Add(em);
                }
                return list;
            }
        }
    }
}
