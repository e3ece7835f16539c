namespace DorvaLia
{
    /// <summary>
    /// Имена семейств и параметров перегородки и крышки лотка
    /// </summary>
    internal class CableTrayResources
    {
        internal const string CableTrayPartitionName = "SYNONIX_ЛотокПерегородка";
        internal const string CableTrayParamPartHeight = "Высота перегородки";
        internal const string CableTrayCapName = "SYNONIX_ЛотокКрышка";
        internal const string CableTrayParamCapWidth = "Ширина крышки";
    }
}
