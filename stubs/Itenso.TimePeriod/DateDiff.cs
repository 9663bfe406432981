// Stands in for DateDiff of the Time Period Library for .NET (Itenso.TimePeriod), which is not
// served here: only the members the scheduler (090) calls, the whole calendar months and years
// between two moments.
using System;

namespace Itenso.TimePeriod
{
    public class DateDiff
    {
        private readonly DateTime _date1;
        private readonly DateTime _date2;

        public DateDiff(DateTime date1, DateTime date2)
        {
            _date1 = date1;
            _date2 = date2;
        }

        /// <summary>Whole calendar months from date1 to date2 (negative when date2 is earlier).</summary>
        public int Months
        {
            get
            {
                var from = _date1 <= _date2 ? _date1 : _date2;
                var to = _date1 <= _date2 ? _date2 : _date1;
                int months = (to.Year - from.Year) * 12 + to.Month - from.Month;
                if (from.AddMonths(months) > to)
                    months--;
                return _date1 <= _date2 ? months : -months;
            }
        }

        /// <summary>Whole calendar years from date1 to date2 (negative when date2 is earlier).</summary>
        public int Years => Months / 12;
    }
}
