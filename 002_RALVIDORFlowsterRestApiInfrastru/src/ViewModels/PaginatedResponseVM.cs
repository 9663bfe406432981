/*
 * One page of results: dynamic items plus the total record count.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class PaginatedResponseVM
    {
        public int TotalRecords { get; set; }
        public dynamic Items { get; set; }
    }
}
