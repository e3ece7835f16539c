using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using DorvaLia.Busduct.Enum;

namespace DorvaLia.Busduct.Utilities
{
    /// <summary>
    /// Утилиты для работы с вертикальным поворотом головки
    /// </summary>
    public static class VerticalRotationUtils
    {
        /// <summary>
        /// Устанавливает нулевой проводник воздуховода
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="duct">Воздуховод</param>
        /// <param name="isLeft">Слева</param>
        /// <param name="isInverseDuct">Перевёрнутый воздуховод</param>
        public static void SetDuctZeroConductorSide(Document document, Duct duct, bool isLeft, bool isInverseDuct = false)
        {
            int borderNumber = GetPaintingBorderNumber(duct, isLeft, isInverseDuct);

            ZeroConductorUtils.PaintDuctBorder(document, duct, borderNumber);
        }

        /// <summary>
        /// Устанавливает нулевой проводник
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="element">Элемент</param>
        /// <param name="isLeft">Слева</param>
        /// <param name="rotationType">Тип поворота</param>
        /// <param name="isInverseDuct">Перевёрнутый воздуховод</param>
        /// <param name="isInverseFamily">Перевёрнутое семейство</param>
        public static void SetZeroConductorSide(Document document, Element element, bool isLeft, RotationType rotationType, bool isInverseDuct = false, bool isInverseFamily = false)
        {
            // Any element that is neither a FamilyInstance nor a Duct is ignored without error, so
            // nothing is painted for it.
            switch (element)
            {
                case FamilyInstance family:
                    SetFamilyZeroConductorSide(family, isLeft, rotationType, isInverseDuct, isInverseFamily);
                    break;

                case Duct duct:
                    SetDuctZeroConductorSide(document, duct, isLeft, isInverseDuct);
                    break;
            }
        }

        /// <summary>
        /// Возвращает номер грани воздуховода на которой будет стоять параметр "Занято"
        /// </summary>
        /// <param name="duct">Воздуховод</param>
        /// <param name="isLeft">Слева</param>
        /// <param name="isInverseDuct">Перевёрнутый воздуховод</param>
        /// <returns>Номер грани</returns>
        private static int GetPaintingBorderNumber(Duct duct, bool isLeft, bool isInverseDuct)
        {
            // Only a strictly taller section uses faces 3 and 5. A square section (Height equal to
            // Width) falls through to faces 2 and 4. For example, a duct 400 wide and 200 high
            // with isLeft gives 2, or 4 when inverted.
            bool isBorderTypeHorizontal = duct.Height > duct.Width;

            if (isBorderTypeHorizontal)
            {
                // On an inverted duct, left and right swap faces, so each side is painted on the
                // face opposite to the non-inverted case.
                if (isInverseDuct)
                    return isLeft ? 3 : 5;

                return isLeft ? 5 : 3;
            }

            if (isInverseDuct)
                return isLeft ? 4 : 2;

            return isLeft ? 2 : 4;
        }

        /// <summary>
        /// Возвращает название горизонтальной грани для покраски на воздуховодах
        /// </summary>
        /// <param name="isLeft">Слева</param>
        /// <param name="rotationType">Тип поворота</param>
        /// <param name="isInverseDuct">Перевёрнутый воздуховод</param>
        /// <param name="isInverseFamily">Перевёрнутое семейство</param>
        /// <returns>Название грани</returns>
        private static string GetPaintingHorizontalBorderName(bool isLeft, RotationType rotationType, bool isInverseDuct, bool isInverseFamily)
        {
            // isInverseDuct only matters for Up and Down, and isInverseFamily only for None. Right
            // ignores both flags. Back and any other value take the default, which gives the same
            // result as a non-inverted None.
            switch (rotationType)
            {
                case RotationType.Up:
                    if (isInverseDuct)
                        return isLeft ? "N_Грань_Справа" : "N_Грань_Слева";

                    return isLeft ? "N_Грань_Слева" : "N_Грань_Справа";

                case RotationType.None:
                    if (isInverseFamily)
                        return isLeft ? "N_Грань_Справа" : "N_Грань_Слева";

                    return isLeft ? "N_Грань_Слева" : "N_Грань_Справа";

                case RotationType.Down:
                    // Down reverses the Up mapping. An inverted Down therefore gives the same
                    // names as a non-inverted Up.
                    if (isInverseDuct)
                        return isLeft ? "N_Грань_Слева" : "N_Грань_Справа";

                    return isLeft ? "N_Грань_Справа" : "N_Грань_Слева";

                case RotationType.Right:
                    return isLeft ? "N_Грань_Справа" : "N_Грань_Слева";

                default:
                    return isLeft ? "N_Грань_Слева" : "N_Грань_Справа";
            }
        }

        /// <summary>
        /// Возвращает название вертикальной грани для покраски на воздуховодах
        /// </summary>
        /// <param name="isLeft">Слева</param>
        /// <param name="rotationType">Тип поворота</param>
        /// <param name="isInverseDuct">Перевёрнутый воздуховод</param>
        /// <param name="isInverseFamily">Перевёрнутое семейство</param>
        /// <returns>Название грани</returns>
        private static string GetPaintingVerticalBorderName(bool isLeft, RotationType rotationType, bool isInverseDuct, bool isInverseFamily)
        {
            // The isInverseDuct and isInverseFamily flags act as in the horizontal mapping. Here
            // Back, not Right, is the case that ignores them. A non-inverted Down and an inverted
            // Up both match a non-inverted None.
            switch (rotationType)
            {
                case RotationType.Up:
                    if (isInverseDuct)
                        return isLeft ? "N_Грань_Сверху" : "N_Грань_Снизу";

                    return isLeft ? "N_Грань_Снизу" : "N_Грань_Сверху";

                case RotationType.None:
                    if (isInverseFamily)
                        return isLeft ? "N_Грань_Снизу" : "N_Грань_Сверху";

                    return isLeft ? "N_Грань_Сверху" : "N_Грань_Снизу";

                case RotationType.Down:
                    if (isInverseDuct)
                        return isLeft ? "N_Грань_Снизу" : "N_Грань_Сверху";

                    return isLeft ? "N_Грань_Сверху" : "N_Грань_Снизу";

                case RotationType.Back:
                    return isLeft ? "N_Грань_Снизу" : "N_Грань_Сверху";

                default:
                    return isLeft ? "N_Грань_Сверху" : "N_Грань_Снизу";
            }
        }

        /// <summary>
        /// Устанавливает нулевой проводник семейства
        /// </summary>
        /// <param name="family">Семейство</param>
        /// <param name="isLeft">Слева</param>
        /// <param name="rotationType">Тип поворота</param>
        /// <param name="isInverseDuct">Перевёрнутый воздуховод</param>
        /// <param name="isInverseFamily">Перевёрнутое семейство</param>
        private static void SetFamilyZeroConductorSide(FamilyInstance family, bool isLeft, RotationType rotationType, bool isInverseDuct, bool isInverseFamily)
        {
            // This is an exact, case-sensitive match on the type name. Any other type name gets
            // the vertical face names.
            string borderName = family.Symbol.Name == "Horizontal"
                ? GetPaintingHorizontalBorderName(isLeft, rotationType, isInverseDuct, isInverseFamily)
                : GetPaintingVerticalBorderName(isLeft, rotationType, isInverseDuct, isInverseFamily);

            ZeroConductorUtils.PaintFamilyBorder(family, borderName);
        }
    }
}
