/*
 * Pairs an untyped data source with a display value and a sent value.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ActiveDirectoryDisplayVM
    {
        public object DataSource { get; set; }

        public string DisplayValue { get; set; }

        public string SentValue { get; set; }
    }
}
