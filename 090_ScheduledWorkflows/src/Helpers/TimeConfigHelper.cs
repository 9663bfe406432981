/*
 * Parses a space-separated duration such as "1d 2h 30m" into a TimeSpan, returning TimeSpan.Zero
 * when any word cannot be read.
 */
using System;

namespace ScheduledWorkflows.Helpers
{
    public static class TimeConfigHelper
    {
        public static TimeSpan ParseTime(string timeString)
        {
            int days = 0;
            int hours = 0;
            int minutes = 0;
            int seconds = 0;

            string[] words = timeString.Split(' ');

            foreach (string word in words){
                try{
                        char[] numberOfWord = word.ToCharArray();
                        // Each word's last character is its unit and the rest is its number; an
                        // empty word from doubled spaces makes Remove(-1) throw, which the catch
                        // turns into Zero.
                        String result = new string(numberOfWord).Remove(numberOfWord.Length - 1);
                        char lastCharFromWord = numberOfWord[numberOfWord.Length - 1];

                        switch (lastCharFromWord)
                        {
                            case 'd':
                                days = Convert.ToInt32(result);
                              
                                break;
                            case 'h':
                                hours = Convert.ToInt32(result);
                                break;
                            case 'm':
                                minutes = Convert.ToInt32(result);
                                break;
                            case 's':
                                seconds = Convert.ToInt32(result);
                                break;
                        // An unknown unit rejects the whole string, not just that word; a repeated
                        // unit keeps its last value.
                        default: return TimeSpan.Zero;
                        }
                }catch(Exception){
                    return TimeSpan.Zero;
                }
            }
            // The constructor normalizes overflowing parts, so "90m" yields 1 hour 30 minutes.
            return new TimeSpan(days, hours, minutes ,seconds);
        }
    }
}
