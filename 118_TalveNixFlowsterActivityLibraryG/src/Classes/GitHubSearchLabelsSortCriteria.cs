/*
 * Lists the sort choices for GitHub label searches, which are passed to SearchLabels; two members
 * carry display names.
 */
using System.ComponentModel.DataAnnotations;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Classes
{
    public enum GitHubSearchLabelsSortCriteria
    {
        [Display(Name = "Best match")]
        BestMatch,

        [Display(Name = "Help-wanted-issues")]
        Updated,

        Created
    }
}
