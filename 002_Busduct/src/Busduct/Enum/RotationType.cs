namespace DorvaLia.Busduct.Enum
{
    /// <summary>
    /// Перечисление для определения типа требуемого поворота
    /// </summary>
    public enum RotationType
    {
        /// <summary>
        /// None comes first, so it is the value of a default RotationType.
        /// </summary>
        None, Right, Left, Up, Down, Forward, Back
    }
}
