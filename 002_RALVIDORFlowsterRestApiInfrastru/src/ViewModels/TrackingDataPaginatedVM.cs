/*
 * Paging request: start offset, page length and optional search text.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class TrackingDataPaginatedVM
    {
        /// <summary>
        /// [Required] never fails on an int, so an absent value simply stays 0.
        /// </summary>
        [Required]
        public int DisplayStart { get; set; }

        [Required]
        public int DisplayLength { get; set; }

        public string Search { get; set; }
    }
}
