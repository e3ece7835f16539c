using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using DorvaLia.Busduct.Enum;

namespace DorvaLia.Busduct.Utilities
{
    /// <summary>
    /// Утилита для создания горизонтальных сборок ниже 800 A
    /// </summary>
    public static class DuctLess800HorizontalRotationUtils
    {
        /// <summary>
        /// Метод установки параметров нулевого проводника в горизонтальном положении
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="element">Элемент, который будет модифицирован</param>
        /// <param name="isLeft">Положение нуля</param>
        /// <param name="rotationType">Тип поворота</param>
        /// <param name="isInverseFamily">Инвертирование принимаемого family</param>
        public static void SetHorizontalZeroConductorSide(
          Document document, Element element, bool isLeft, RotationType rotationType, bool isInverseFamily)
        {
            // Elements other than family instances and ducts are left unchanged.
            switch (element)
            {
                case FamilyInstance family:
                    {
                        var name = GetPaintingBorderName(
                         family,
                         isLeft,
                         rotationType,
                         isInverseFamily);

                        ZeroConductorUtils.PaintFamilyBorder(family, name);
                        break;
                    }
                case Duct duct:
                    {
                        var number = GetPaintingBorderNumber(duct, isLeft);
                        ZeroConductorUtils.PaintDuctBorder(document, duct, number);
                        break;
                    }
            }
        }

        /// <summary>
        /// Метод возвращает номер границы для закрашивания
        /// </summary>
        /// <param name="duct">Воздуховод (шинопровод)</param>
        /// <param name="isLeft">Нулевой проводник расположен слева?</param>
        /// <returns>Номер грани для закрашивания</returns>
        private static int GetPaintingBorderNumber(Duct duct, bool isLeft)
        {
            // Equal height and width count as horizontal. The face numbers here are the reverse of
            // HorizontalRotationUtils: 2/4 for vertical and 5/3 for horizontal, instead of 5/3 and
            // 4/2.
            var isVertical = duct.Height > duct.Width;

            if (isVertical)
                return isLeft ? 2 : 4;
            return isLeft ? 5 : 3;
        }

        /// <summary>
        /// Метод получения имени границы, которая подлежит закрашиванию
        /// </summary>
        /// <param name="family">Сборка</param>
        /// <param name="isLeft">Нулевой проводник левый?</param>
        /// <param name="rotationType">Тип поворота сборки</param>
        /// <param name="isInverse">Инвертируется ли family</param>
        private static string GetPaintingBorderName(FamilyInstance family,
            bool isLeft,
            RotationType rotationType,
            bool isInverse)
        {
            // Only a type named exactly "Horizontal" takes this branch; every other type is
            // treated as vertical.
            var isHorizontal = family.Symbol.Name == "Horizontal";

            if (isHorizontal)
            {
                // A Left or Right rotation decides the face here, so isInverse is ignored. Right
                // swaps the sides and Left keeps them.
                switch (rotationType)
                {
                    case RotationType.Right:
                        return isLeft ? "N_Грань_Справа" : "N_Грань_Слева";
                    case RotationType.Left:
                        return isLeft ? "N_Грань_Слева" : "N_Грань_Справа";
                }

                // Inversion swaps left and right only when there is no Left or Right rotation.
                if (isInverse)
                    return isLeft ? "N_Грань_Справа" : "N_Грань_Слева";

                return isLeft ? "N_Грань_Слева" : "N_Грань_Справа";
            }

            // For non-horizontal types, any Left or Right rotation puts the left conductor on the
            // bottom face. This is the opposite of HorizontalRotationUtils, which uses the top
            // face.
            switch (rotationType)
            {
                case RotationType.Left:
                case RotationType.Right:
                    return isLeft ? "N_Грань_Снизу" : "N_Грань_Сверху";
            }

            // Without a rotation, inversion moves the left conductor to the top face.
            if (isInverse)
                return isLeft ? "N_Грань_Сверху" : "N_Грань_Снизу";

            return isLeft ? "N_Грань_Снизу" : "N_Грань_Сверху";
        }
    }
}
