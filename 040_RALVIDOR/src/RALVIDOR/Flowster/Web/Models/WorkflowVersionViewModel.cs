/*
 * Wraps the workflow hierarchy DTOs (category, display name, version and timestamp) in view models
 * with the same nesting. Each constructor builds its children top-down. Checkout state is computed
 * at the timestamp level from checkout users and passed upward through HasCheckout, where each
 * level returns the first non-empty message from its children. Errors while building children are
 * caught and written to the console, leaving the child lists with whatever was added before the
 * failure. Child lists are created before any work, so they are never null after construction.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#endregion

namespace RALVIDOR.Flowster.Web.Models
{

    public class WorkflowTimestampViewModel
    {
        public WorkflowTimestampViewModel(WorkflowTimestampDto timestamp)
        {
            Base = timestamp;

            // Starts empty, so a timestamp without checkout users yields an empty string.
            // HasCheckout counts only non-empty strings.
            CheckoutString = string.Empty;
            if (timestamp.CheckoutUsers != null)
            {
                foreach (var c in timestamp.CheckoutUsers)
                {
                    // Appends one line per checkout in the form "Checkout by {user} on server
                    // {machine} at {time}." followed by a newline.
                    CheckoutString += string.Format("Checkout by {0} on server {1} at {2}.{3}", c.User.DisplayName, c.MachineName, c.Time, Environment.NewLine);
                }
                // Trim removes the newline left after the last entry.
                CheckoutString = CheckoutString.Trim();
            }
        }
        public string CheckoutString { get; set; }
        public WorkflowTimestampDto Base { get; set; }
    }

    public class WorkflowVersionViewModel
    {
        public List<WorkflowTimestampViewModel> WorkflowTimestampsViewModel { get; set; }
        public WorkflowVersionDto Base { get; set; }

        /// <summary>
        /// Counts timestamps that have checkout text. Zero returns an empty string, meaning no
        /// checkout. One returns the message that the operation is disabled. Three returns "There
        /// are 3 Workflow timestamps checked out."
        /// </summary>
        public string HasCheckout()
        {
            var count = WorkflowTimestampsViewModel.Count(x => !string.IsNullOrEmpty(x.CheckoutString));
            switch (count)
            {
                case 0:
                    return string.Empty;
                case 1:
                        return "There is at least one Workflow timestamp checked out. Operation is disabled.";
                default:
                    return String.Format("There are {0} Workflow timestamps checked out.", count);
            }
        }

        public WorkflowVersionViewModel(WorkflowVersionDto version)
        {
            Base = version;
            // Created before the try, so the list exists even when the DTO is null or building
            // fails.
            WorkflowTimestampsViewModel = new List<WorkflowTimestampViewModel>();
            try
            {
                // A null version or a null timestamp list leaves the list empty, and Base may then
                // be null.
                if (version != null && version.WorkflowTimestamps != null)
                {
                    foreach (var timestamp in version.WorkflowTimestamps)
                    {
                        WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(timestamp));
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the loop, keeps the timestamps already added, and is reported
                // only to the console.
                Console.WriteLine(ex.Message);
            }
        }
    }

    public class WorkflowDisplayNameViewModel
    {
        public WorkflowDisplayNameViewModel(WorkflowDisplayNameDto displayName)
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

        public List<WorkflowVersionViewModel> WorkflowVersionsViewModel { get; set; }

        /// <summary>
        /// Returns the message of the first version whose check is non-empty, calling that check a
        /// second time to produce it. Later versions are not consulted, so counts are not combined
        /// across versions.
        /// </summary>
        public string HasCheckout()
        {
            var result = WorkflowVersionsViewModel.FirstOrDefault(x => !string.IsNullOrEmpty(x.HasCheckout()));
            return result == null ? string.Empty : result.HasCheckout();
        }

        public WorkflowDisplayNameDto Base { get; set; }
    }

    public class WorkflowCategoryViewModel
    {
        /// <summary>
        /// addDummySubCat is passed down, so every level of subcategories follows the same
        /// placeholder rule.
        /// </summary>
        public WorkflowCategoryViewModel(WorkflowCategoryDto category, bool addDummySubCat)
        {
            Base = category;
            WorkflowDisplayNamesViewModel = new List<WorkflowDisplayNameViewModel>();
            WorkflowSubCategoriesViewModel = new List<WorkflowCategoryViewModel>();
            try
            {
                // Only subcategories are converted here. This category's display name list stays
                // empty unless its parent adds a placeholder or it is assigned later.
                if (category.WorkflowSubCategories != null && category.WorkflowSubCategories.Any())
                {
                    foreach (var subCategory in category.WorkflowSubCategories)
                    {
                        WorkflowSubCategoriesViewModel.Add(new WorkflowCategoryViewModel(subCategory, addDummySubCat));

                        // Runs after each Add over every subcategory built so far, so earlier ones
                        // are revisited. A placeholder makes Count nonzero, so each empty
                        // subcategory gets exactly one, for example three empty subcategories
                        // receive three placeholders in total.
                        foreach (var wfCategory in WorkflowSubCategoriesViewModel)
                        {
                            // jstree parses recursively from the end, so some parent needs to have at least one child to display tree
                            // so dummy items are necessary for parsing individual categories
                            if (addDummySubCat && wfCategory.WorkflowDisplayNamesViewModel.Count == 0)
                            {
                                // The placeholder wraps a fresh DTO. If that DTO has no version
                                // list, the constructor's null check leaves it with no versions.
                                wfCategory.WorkflowDisplayNamesViewModel.Add(
                                    new WorkflowDisplayNameViewModel(new WorkflowDisplayNameDto()));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As above, the error is only written to the console, and the subcategories
                // already built are kept.
                Console.WriteLine(ex.Message);
            }
        }
        public List<WorkflowDisplayNameViewModel> WorkflowDisplayNamesViewModel { get; set; }
        public List<WorkflowCategoryViewModel> WorkflowSubCategoriesViewModel { get; set; }
        public WorkflowCategoryDto Base { get; set; }

        /// <summary>
        /// Checks only this category's display names, not its subcategories, so a checkout deeper
        /// in the tree gives an empty result here.
        /// </summary>
        public string HasCheckout()
        {
            var result = WorkflowDisplayNamesViewModel.FirstOrDefault(x => !string.IsNullOrEmpty(x.HasCheckout()));
            return result == null ? string.Empty : result.HasCheckout();
        }

        /// <summary>
        /// Builds a new list on every read, with all subcategories first and then display names, as
        /// untyped objects. Changing the returned list does not affect the view model.
        /// </summary>
        public IList<object> Items
        {
            get
            {
                IList<object> combinedList = new List<object>();
                foreach (var sub in WorkflowSubCategoriesViewModel)
                    combinedList.Add(sub);
                foreach (var displayName in WorkflowDisplayNamesViewModel)
                    combinedList.Add(displayName);

                return combinedList;
            }
        }

        /// <summary>
        /// A public field that starts false, and nothing in this class sets it.
        /// </summary>
        public bool isNodeExpanded = false;

    }

}
