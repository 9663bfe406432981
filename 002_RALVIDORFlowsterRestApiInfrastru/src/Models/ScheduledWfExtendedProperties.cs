/*
 * Flattens six kinds of scheduler records into one shape. Each constructor copies the fields its
 * source has, and fields the source lacks keep their defaults. ScheduledWfForStaging picks one
 * constructor by which scheduler record is present. Its implicit conversion later reads these
 * fields back, choosing which ones by schedule type.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models
{
    public class ScheduledWfExtendedProperties
    {
        /// <summary>
        /// Leaves Start at DateTime.MinValue, the ints at zero and every nullable field null.
        /// </summary>
        public ScheduledWfExtendedProperties() { }

        public ScheduledWfExtendedProperties(SchedulerDaily schedulerDaily)
        {
            NumberOfExecutions = schedulerDaily.NumberOfExecutions;
            RepeatEach = schedulerDaily.RepeatEach;
            Start = schedulerDaily.Start;
            StopAfter = schedulerDaily.StopAfter;
            StopNever = schedulerDaily.StopNever;
            StopOn = schedulerDaily.StopOn;
        }
        /// <summary>
        /// The hourly and minutely sources are the only ones that also copy TimeRange.
        /// </summary>
        public ScheduledWfExtendedProperties(SchedulerHourly schedulerHourly)
        {
            NumberOfExecutions = schedulerHourly.NumberOfExecutions;
            RepeatEach = schedulerHourly.RepeatEach;
            Start = schedulerHourly.Start;
            StopAfter = schedulerHourly.StopAfter;
            StopNever = schedulerHourly.StopNever;
            StopOn = schedulerHourly.StopOn;
            TimeRange = schedulerHourly.TimeRange;
        }

        public ScheduledWfExtendedProperties(SchedulerMinutely schedulerMinutely)
        {
            NumberOfExecutions = schedulerMinutely.NumberOfExecutions;
            RepeatEach = schedulerMinutely.RepeatEach;
            Start = schedulerMinutely.Start;
            StopAfter = schedulerMinutely.StopAfter;
            StopNever = schedulerMinutely.StopNever;
            StopOn = schedulerMinutely.StopOn;
            TimeRange = schedulerMinutely.TimeRange;
        }

        /// <summary>
        /// The monthly source is the only one that sets RepeatAfter; every other constructor leaves
        /// it false.
        /// </summary>
        public ScheduledWfExtendedProperties(SchedulerMonthly schedulerMonthly)
        {
            NumberOfExecutions = schedulerMonthly.NumberOfExecutions;
            RepeatEach = schedulerMonthly.RepeatEach;
            RepeatAfter = schedulerMonthly.RepeatAfter;
            Start = schedulerMonthly.Start;
            StopAfter = schedulerMonthly.StopAfter;
            StopNever = schedulerMonthly.StopNever;
            StopOn = schedulerMonthly.StopOn;
        }

        /// <summary>
        /// The weekly source fills RepeatEachWeek and the seven day flags instead of RepeatEach, so
        /// RepeatEach stays zero here. The implicit conversion in ScheduledWfForStaging reads
        /// RepeatEachWeek for weekly schedules.
        /// </summary>
        public ScheduledWfExtendedProperties(SchedulerWeekly schedulerWeekly)
        {
            NumberOfExecutions = schedulerWeekly.NumberOfExecutions;
            RepeatDayFr = schedulerWeekly.RepeatDayFr;
            RepeatDayM = schedulerWeekly.RepeatDayM;
            RepeatDaySa = schedulerWeekly.RepeatDaySa;
            RepeatDaySu = schedulerWeekly.RepeatDaySu;
            RepeatDayT = schedulerWeekly.RepeatDayT;
            RepeatDayTh = schedulerWeekly.RepeatDayTh;
            RepeatDayW = schedulerWeekly.RepeatDayW;
            RepeatEachWeek = schedulerWeekly.RepeatEachWeek;
            Start = schedulerWeekly.Start;
            StopAfter = schedulerWeekly.StopAfter;
            StopNever = schedulerWeekly.StopNever;
            StopOn = schedulerWeekly.StopOn;
        }

        public ScheduledWfExtendedProperties(SchedulerYearly schedulerYearly)
        {
            NumberOfExecutions = schedulerYearly.NumberOfExecutions;
            RepeatEach = schedulerYearly.RepeatEach;
            Start = schedulerYearly.Start;
            StopAfter = schedulerYearly.StopAfter;
            StopNever = schedulerYearly.StopNever;
            StopOn = schedulerYearly.StopOn;
        }
        public int? NumberOfExecutions { get; set; }
        /// <summary>
        /// Interval count for every schedule kind except weekly, which uses RepeatEachWeek instead.
        /// </summary>
        public int RepeatEach { get; set; }
        public bool RepeatAfter { get; set; }
        public DateTime Start { get; set; }
        public int? StopAfter { get; set; }
        public bool? StopNever { get; set; }
        public DateTime? StopOn { get; set; }
        /// <summary>
        /// Text range copied unchanged from hourly or minutely sources; its format is not checked
        /// here.
        /// </summary>
        public string TimeRange { get; set; }
        /// <summary>
        /// The day flags are set only by the weekly constructor. A null flag means the source gave
        /// no value, and it reads as false when converted.
        /// </summary>
        public bool? RepeatDayFr { get; set; }
        public bool? RepeatDayM { get; set; }
        public bool? RepeatDaySa { get; set; }
        public bool? RepeatDaySu { get; set; }
        public bool? RepeatDayT { get; set; }
        public bool? RepeatDayTh { get; set; }
        public bool? RepeatDayW { get; set; }
        public int RepeatEachWeek { get; set; }
    }
}
