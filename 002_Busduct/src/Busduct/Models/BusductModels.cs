/*
 * Plain data holders for busduct work: which side the neutral conductor is on, the shared values
 * of a run kept as strings, the values shown in the edit window, the data for creating a duct that
 * acts as a busduct section, and the orientation of a corner family. The two records compare by
 * value, and the updater helper relies on this to tell an all-null parameter set from a filled
 * one.
 */
using Autodesk.Revit.DB;

namespace DorvaLia.Busduct.Models
{
    /// <summary>
    /// Сторона нулевого проводника шинопровода
    /// </summary>
    public record OrientationBusductParameter
    {
        /// <summary>
        /// Defaults to true, so a new instance means the left side is colored unless it is set
        /// otherwise.
        /// </summary>
        public bool IsLeftSideColored { get; set; } = true;
    }

    /// <summary>
    /// Общие параметры трассы шинопровода
    /// </summary>
    public record UnificationBusductParameter
    {
        /// <summary>
        /// Record equality compares all six strings, so an instance whose fields are all null
        /// equals a default-constructed one.
        /// </summary>
        public string BusductName { get; set; }
        public string Amper { get; set; }
        public string CountWire { get; set; }
        public string Length { get; set; }
        public string Material { get; set; }
        public string TypeSection { get; set; }
    }

    /// <summary>
    /// Параметры шинопровода для окна редактирования
    /// </summary>
    public class BusductParameters
    {
        public string Amper { get; set; }
        public string CountWire { get; set; }
        public string Length { get; set; }
        public string Material { get; set; }
        public string TypeSection { get; set; }
        public string ZeroConductorSide { get; set; }
        public string BusductName { get; set; }
    }

    /// <summary>
    /// Данные для создания воздуховода - шинопровода
    /// </summary>
    public class Busduct
    {
        /// <summary>
        /// Height and width are stored as text, so a caller must parse them before using them as
        /// duct dimensions.
        /// </summary>
        public string Height { get; set; }
        public string Width { get; set; }
        public ElementId SystemTypeId { get; set; }
        public bool IsEdge { get; set; }
        public bool IsFlat { get; set; }
        public Element CurrentLevel { get; set; }
        public ElementId TypeBusductId { get; set; }
        public string TypeBusductName { get; set; }
    }

    /// <summary>
    /// Ориентация углового семейства
    /// </summary>
    public class OrientationFamily
    {
        public ElementId Id { get; set; }
        public string Orientation { get; set; }
    }
}
