namespace RALVIDOR.Flowster.ActivityLibrary.Classes
{
    /// <summary>
    /// A domain controller found by ADirectory, with its ping time in ms (-1: no answer).
    /// </summary>
    public class c<TResult, TTime>
    {
        public c(TResult result, TTime responsetime)
        {
            this.result = result;
            this.responsetime = responsetime;
        }

        public TResult result { get; private set; }
        public TTime responsetime { get; private set; }
    }

    /// <summary>
    /// A domain controller ADirectory may connect to: name, ping time, AD site, domain and full
    /// DNS host name.
    /// </summary>
    public class d<TName, TTime, TSite, TDomain, TFullName>
    {
        public d(TName name, TTime responsetime, TSite site, TDomain domain, TFullName fullName)
        {
            Name = name;
            ResponseTime = responsetime;
            Site = site;
            Domain = domain;
            FullName = fullName;
        }

        public TName Name { get; private set; }
        public TTime ResponseTime { get; private set; }
        public TSite Site { get; private set; }
        public TDomain Domain { get; private set; }
        public TFullName FullName { get; private set; }
    }
}
