namespace RALVIDOR.Bramelia.CompatibilityService.Models
{
    public class FSMToken
    {
        public string Token { get; set; }

        public string Expiration { get; set; }
    }
}
