/*
 * Units are not in size order: Day is 0, Minute 4 and Hour 5. StopOnType defaults to After.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    public enum ScheduleType
    {
        Minute = 4,
        Hour = 5,
        Day = 0,
        Week = 1,
        Month = 2,
        Year = 3
    }

    public enum StopOnType
    {
        After = 0,
        OnDate = 1,
        Never = 2
    }
}
