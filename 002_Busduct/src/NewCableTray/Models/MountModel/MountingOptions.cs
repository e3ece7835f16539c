using System.Collections.Generic;

namespace DorvaLia.NewCableTray.Models.MountModel
{
    /// <summary>
    /// Уровни проекта для креплений
    /// </summary>
    public class MountingOptions
    {
        /// <summary>
        /// Static and shared by all users; it starts as an empty list rather than null.
        /// </summary>
        public static List<string> ProjectLevels { get; set; } = new List<string>();
    }
}
