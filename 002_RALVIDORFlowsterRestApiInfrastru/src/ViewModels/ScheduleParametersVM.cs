/*
 * Parameters for a schedule, with a Required schedule id and group child id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScheduleParametersVM
    {
        /// <summary>
        /// Each parameter is a tuple of three strings and a nullable bool.
        /// </summary>
        public List<Tuple<string, string, string, bool?>> Parameters { get; set; }

        [Required]
        public int ScheduleId { get; set; }
        [Required]
        public int IdGroupChild { get; set; }
    }
}
