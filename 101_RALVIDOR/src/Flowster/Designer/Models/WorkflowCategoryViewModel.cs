/*
 * Builds the designer's tree node for a workflow category DTO, recursing so that each subcategory
 * becomes its own nested node. Items merges child categories and display names for tree binding.
 * HasCheckout surfaces checkout text from the display names, and the IsNodeExpanded and IsSelected
 * setters notify the view.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.Designer.Models
{
    public class WorkflowCategoryViewModel : INotifyPropertyChanged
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
        public List<WorkflowDisplayNameViewModel> WorkflowDisplayNamesViewModel { get; set; }
        public List<WorkflowCategoryViewModel> WorkflowSubCategoriesViewModel { get; set; }
        /// <summary>
        /// Only the subcategory list is filled here, and the display name list starts empty.
        /// addDummySubCat is handed down to every recursion level.
        /// </summary>
        public WorkflowCategoryViewModel(WorkflowCategoryDto category, bool addDummySubCat)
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
                    foreach (var workflowSubCat in category.WorkflowSubCategories)
                    {
                        WorkflowSubCategoriesViewModel.Add(new WorkflowCategoryViewModel(workflowSubCat, addDummySubCat));
                        // Rescans all subcategories added so far and gives each empty one a single
                        // placeholder display name built from an empty DTO. With subcategories A
                        // and B: after A, A gets a placeholder; after B, A already has one, so
                        // only B gets one. The root category itself never gets one.
                        foreach(var workflowSubCategory in WorkflowSubCategoriesViewModel)
                        {
                            if (addDummySubCat && !workflowSubCategory.WorkflowDisplayNamesViewModel.Any())
                            {
                                workflowSubCategory.WorkflowDisplayNamesViewModel.Add(new WorkflowDisplayNameViewModel(new WorkflowDisplayNameDto()));
                            }
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only written to the console, and subcategories built before the
                // failure stay in the list.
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

        public bool CanBeMovedUp { get; set; }
        public bool CanBeMovedDown { get; set; }
        public WorkflowCategoryDto Base { get; set; }
        public string HasCheckout()
        {
            // Returns the first non-empty checkout text among the display names, calling
            // HasCheckout a second time on the match. Subcategories are not searched.
            var retValue = WorkflowDisplayNamesViewModel.FirstOrDefault(x => !string.IsNullOrEmpty(x.HasCheckout()));
            if (retValue != null)
            {
                return retValue.HasCheckout();
            }
            else
            {
                return string.Empty;
            }
        }

        public IList<object> Items
        {
            get
            {
                // Rebuilt on every read, with subcategories first and then display names.
                IList<object> items = new List<object>();

                foreach (var item in WorkflowSubCategoriesViewModel)
                {
                    items.Add(item);
                }

                foreach (var item in WorkflowDisplayNamesViewModel)
                {
                    items.Add(item);
                }

                return items;
            }
        }
    }
}
