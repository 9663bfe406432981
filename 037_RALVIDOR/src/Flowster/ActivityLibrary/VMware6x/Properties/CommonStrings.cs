namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Properties
{
    // Strings the datastore activities share.
    internal static class CommonStrings
    {
        internal const string EMPTYSTRING = "";
    }
}
