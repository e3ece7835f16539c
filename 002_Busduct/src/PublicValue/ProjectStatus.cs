/*
 * Holds two process-wide flags in static properties, both false until set.
 */
namespace DorvaLia
{
    public class ProjectStatus
    {
        public static bool SchedulesViews { get; set; }
        public static bool DuplicateCableTrayDownload { get; set; }
    }
}
