using System;

namespace NityaDarshan2
{
    /// <summary>
    /// One item of the satsang schedule feed, as the schedule tab's template shows it.
    /// </summary>
    public class ScheduleItem
    {
        public String Title { get; set; }
        public String Description { get; set; }
    }
}
