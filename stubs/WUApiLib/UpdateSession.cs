// Stand-in for the Windows Update Agent's COM type library (WUApiLib): the update session and the
// update collection, the searcher, the search result and the update, with only the members 107 calls. The session object itself comes from the
// Windows Update Agent through COM (Microsoft.Update.Session), which this machine doesn't have.
using System.Collections;

namespace WUApiLib
{
    /// <summary>A Windows Update session on a machine: it makes the searcher that finds updates.</summary>
    public interface UpdateSession
    {
        IUpdateSearcher CreateUpdateSearcher();
    }

    /// <summary>Searches the updates that match a criteria string; Online false searches the local cache only.</summary>
    public interface IUpdateSearcher
    {
        ISearchResult Search(string criteria);
        bool Online { get; set; }
    }

    /// <summary>The result of a search: the updates found.</summary>
    public interface ISearchResult
    {
        UpdateCollection Updates { get; }
    }

    /// <summary>One update, by its title.</summary>
    public interface IUpdate
    {
        string Title { get; }
    }

    /// <summary>The updates a search found, in order (each an IUpdate).</summary>
    public interface UpdateCollection : IEnumerable
    {
        int Count { get; }
    }
}
