/*
 * Lists the two sort choices for GitHub code searches, which are passed to SearchCode.
 */
namespace TalveNix.Flowster.ActivityLibrary.GitHub.Classes
{
    public enum GitHubSearchCodeSortCriteria
    {
        BestMatch,
        Indexed,
    }
}
