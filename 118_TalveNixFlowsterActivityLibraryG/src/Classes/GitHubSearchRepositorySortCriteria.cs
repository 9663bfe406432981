/*
 * Lists the sort choices for repository searches; the activity offers these member names in a
 * drop-down and parses them back.
 */
using System.ComponentModel.DataAnnotations;

namespace TalveNix.Flowster.ActivityLibrary.GitHub.Classes
{
    public enum GitHubSearchRepositorySortCriteria
    {
        [Display(Name = "Best match")]
        BestMatch,
        Stars,
        Forks,

        [Display(Name = "Help-wanted-issues")]
        Updated,
    }
}
