using System;
using RALVIDOR.Flowster.ActivityLibrary.DateTime.Activities;
using Xunit;

namespace ActivityLibraries.FileAndScript.Tests
{
    /// <summary>128, date and time.</summary>
    public class DateTimeTests
    {
        [Fact]
        public void dateTimeSpan_gives_the_interval_and_its_parts()
        {
            var run = Workflow.Run(new dateTimeSpan
            {
                startDate = new DateTime(2011, 12, 5, 10, 0, 0),
                endDate = new DateTime(2011, 12, 6, 11, 30, 15, 250)
            });

            Assert.Equal(new TimeSpan(1, 1, 30, 15, 250), run["Output"]);
            Assert.Equal(new object[] { "1", "1", "30", "15", "250" },
                new[] { run["days"], run["hours"], run["minutes"], run["seconds"], run["miliseconds"] });
            Assert.Contains("days:1  hours:1  minutes:30  seconds:15  miliseconds:250", run.AllTracked);
        }

        [Fact]
        public void dateToStringFormat_formats_with_the_invariant_culture()
        {
            var run = Workflow.Run(new dateToStringFormat { inputDate = new DateTime(2011, 12, 5, 14, 7, 0), inputFormat = "d/MMMM/yy HH:mm" });

            Assert.Equal("5/December/11 14:07", run["Output"]);
        }

        [Fact]
        public void editDate_applies_years_before_months_and_the_smaller_units()
        {
            var run = Workflow.Run(new editDate
            {
                inputDate = new DateTime(2012, 2, 29),
                year = "1",
                month = "1",
                day = "-1",
                hour = "2",
                minutes = "",
                seconds = "30",
                miliseconds = "5"
            });

            Assert.Equal(new DateTime(2013, 3, 27, 2, 0, 30, 5), run["Output"]);
        }

        [Fact]
        public void Bad_input_is_an_error_unless_StopOnError_is_No()
        {
            var error = Assert.Throws<Exception>(() => Workflow.Run(new editDate { inputDate = DateTime.Now, day = "1.5" }));
            Assert.Contains("An error has occurred.", error.Message);

            error = Assert.Throws<Exception>(() => Workflow.Run(new dateToStringFormat { inputDate = DateTime.Now, inputFormat = "%" }));
            Assert.Contains("An error has occurred.", error.Message);

            var run = Workflow.Run(new editDate { inputDate = DateTime.MaxValue, year = "1", StopOnError = "No" });
            Assert.Equal(default(DateTime), run["Output"]);
            Assert.Contains("Error : An error has occurred.", run.AllTracked);
        }

        [Fact]
        public void Disabled_activity_sets_no_output_and_tracks_nothing()
        {
            var run = Workflow.Run(new dateTimeSpan { Enabled = "No", startDate = DateTime.Now, endDate = DateTime.Now });

            Assert.Empty(run.Outputs);
            Assert.Equal("", run.AllTracked);
        }
    }
}
