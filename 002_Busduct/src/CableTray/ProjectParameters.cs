namespace DorvaLia
{
    internal class ProjectParameters
    {
        /// <summary>
        /// статическая информация плагина, отображение на вкладке "Управлять" пункт "Дополнения"
        /// </summary>
        internal const string VersionApp = "0.8.0";

        /// <summary>
        /// Имя вкладки в верхней панели Revit
        /// </summary>
        internal const string RibbonPanelName = "LANNORIA Plugin";
    }
}
