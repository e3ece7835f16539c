using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Diagnostics;
using System.Windows;

namespace DorvaLia
{
    /// <summary>
    /// класс для обработки запуска ссылки на документацию для плагина 
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class Guide : IExternalCommand
    {
        #region Method Execute
        /// <summary>
        /// метод запуска, который определяет действие при нажатии кнопки
        /// </summary>
        /// <param name="commandData">доступ к объекту автоматизации для приложения Revit с помощью класса ExternalCommandData.</param>
        /// <param name="message">Возвращаемый текст сообщения об ошибке</param>
        /// <param name="elements">В случае возникновения ошибки набор элементов для отображения в случае неудачи.</param>
        /// <returns></returns>
        public Result Execute(ExternalCommandData commandData, 
            ref string message, 
            ElementSet elements)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            Document doc = uidoc.Document;

            try
            {
                Process.Start("https://plugin-help.example/docs");
                return Result.Succeeded;
            }
            catch
            {
                return Result.Failed;
            }
        }
        #endregion
    }
}
