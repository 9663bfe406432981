namespace RALVIDOR.Flowster.ActivityLibrary.PythonScript.Classes
{
    using System.Security.Principal;

    /// <summary>
    /// Values mirror the Windows networking API resource type constants 0, 1, 2 and 8, so members
    /// must keep these numbers.
    /// </summary>
    public enum ResourceType
    {
        Any = 0,
        Disk = 1,
        Print = 2,
        Reserved = 8
    }

    /// <summary>
    /// Numbering starts at 1, so Remembered is 3 and Context is 5.
    /// </summary>
    public enum ResourceScope
    {
        Connected = 1,
        GlobalNetwork,
        Remembered,
        Recent,
        Context
    }

    public enum ResourceDisplaytype
    {
        Generic = 0x0,
        Domain = 0x01,
        Server = 0x02,
        Share = 0x03,
        File = 0x04,
        Group = 0x05,
        Network = 0x06,
        Root = 0x07,
        Shareadmin = 0x08,
        Directory = 0x09,
        Tree = 0x0a,
        Ndscontainer = 0x0b
    }
}
