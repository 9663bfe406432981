using System;

namespace RALVIDOR.Flowster.Web.Extensions
{

    public static class SchedulingOperations
    {
        /// <summary>
        /// This method fixes the submitted time (if in the future)
        /// </summary>
        /// <param name="submittedTime"></param>
        /// <returns></returns>
        public static DateTime GetSubmittedTime(this DateTime submittedTime)

        {
            // Years 3000 and later are moved back 1000 years, e.g. 3024 becomes 2024. Month, day
            // and time are kept.
            if (submittedTime.Year >= 3000)
            {
                return submittedTime.AddYears(-1000);
            }

            return submittedTime;


        }



    }
}
