/*
 * Works out a date for a profile file from its name and falls back to the supplied creation time.
 * Only ".xml" names that contain an underscore are parsed. The text after the last underscore is
 * tried first as a ddMMyyyyhhmmssff timestamp, then as a binary-encoded DateTime. A result not
 * later than the Unix epoch, or any error, gives creationTime.
 */
using System;
using System.Globalization;
using System.IO;

namespace RALVIDOR.Flowster.Web.Helper
{
    /// <summary>
    /// Class DateHelper.
    /// </summary>
    public static class DateHelper
    {
        /// <summary>
        /// Gets the date from profile.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="creationTime">The creation time.</param>
        /// <returns>DateTime.</returns>
        public static DateTime GetDateFromProfile(string name, DateTime creationTime)
        {
            try
            {
                string extension = Path.GetExtension(name);

                // The comparison is case-sensitive, so a name ending in ".XML" returns
                // creationTime.
                if (extension == ".xml")
                {
                    if (name.Contains("_"))
                    {
                        name = Path.GetFileNameWithoutExtension(name);

                        var lastIndex = name.LastIndexOf("_");

                        // Keeps only the text after the last underscore, for example "a_b_123"
                        // becomes "123".
                        name = name.Remove(0, lastIndex + 1);

                        // A failed parse leaves time at DateTime.MinValue, which fails the check
                        // below. The hh pattern accepts hours 01 to 12 only.
                        DateTime.TryParseExact(name, "ddMMyyyyhhmmssff", 
                            CultureInfo.InvariantCulture, DateTimeStyles.None, out var time);


                        // DateTime comparison uses ticks and ignores Kind, so the UTC marker on
                        // the epoch value has no effect.
                        if (time > new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))
                        {
                            return time;
                        }
                        else
                        {
                            try
                            {
                                // Second form, the suffix read as a DateTime.ToBinary value. "123"
                                // gives 123 ticks after year 1, which is not past the epoch, so
                                // creationTime is returned. Non-numeric text throws and also gives
                                // creationTime.
                                var date = DateTime.FromBinary(Convert.ToInt64(name));

                                if (date > new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))
                                {
                                    return date;
                                }
                                else
                                {
                                    return creationTime;
                                }
                            }
                            catch
                            {
                                return creationTime;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return creationTime;
        }
    }
}
