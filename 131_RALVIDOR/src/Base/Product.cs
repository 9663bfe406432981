namespace RALVIDOR.Base
{
    /// <summary>
    /// A licensed product, as the licence XML describes it.
    /// </summary>
    public class Product
    {
        public string Id { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Version { get; set; } = string.Empty;
        public string ReleaseDate { get; set; } = string.Empty;
        public string Developer { get; set; } = string.Empty;
        public string Partner { get; set; } = string.Empty;
        public string LicenseType { get; set; } = string.Empty;
    }
}
