/*
 * Update request for a scheduler: a required SchedulerId and SelectedTab, two flags, and one
 * AdministratorEditScheduleTabVM for each schedule type from minutely to yearly.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AdministratorUpdateScheduleVM
    {
        /// <summary>
        /// Required on the int SchedulerId and the enum SelectedTab never fails, since neither can
        /// be null; omitted values fall to 0 and the enum default.
        /// </summary>
        [Required]
        public int SchedulerId { get; set; }
        public bool ViewByAllUsers { get; set; }
        public bool Fallback { get; set; }
        [Required]
        public ScheduleType SelectedTab { get; set; }

        public AdministratorEditScheduleTabVM MinutelyTab { get; set; }
        public AdministratorEditScheduleTabVM HourlyTab { get; set; }
        public AdministratorEditScheduleTabVM DailyTab { get; set; }
        public AdministratorEditScheduleTabVM WeeklyTab { get; set; }
        public AdministratorEditScheduleTabVM MonthlyTab { get; set; }
        public AdministratorEditScheduleTabVM YearlyTab { get; set; }
    }
}
