/*
 * Gathers fixed text names for two mounting families and three mounting parameters as public
 * string constants.
 */
namespace DorvaLia.NewCableTray
{
    public class CableTrayConstants
    {
        /// <summary>
        /// Const values are compiled into callers, so changing one needs dependent assemblies
        /// rebuilt too.
        /// </summary>
        public const string FN_MOUNTING_CEILING_28 = "SYNONIX_Потолок_ATR-2023.28";
        public const string FN_MOUNTING_VERT_37 = "SYNONIX_СтенаВертикально_ATR-2023.37";
        public const string PARAMI_MOUNTING_NOTE = "SYNONIX_Примечание";
        public const string PARAMI_MOUNTING_LEVEL = "SYNONIX_Уровень";
        public const string PARAMI_MOUNTING_LEVELUP = "Высота до потолка";
    }
}
