namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    /// <summary>
    /// The answer of an OAuth token endpoint, as SikuliSession and RALVIDORRestAPI read it.
    /// </summary>
    public class TokenResponse
    {
        public string access_token { get; set; }
    }
}
