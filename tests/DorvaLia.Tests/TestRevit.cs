using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DorvaLia.Tests
{
    /// <summary>
    /// Запуск команды так, как её запускает Revit: на документе заглушки, с очищенными записями диалогов и постов.
    /// </summary>
    internal static class TestRevit
    {
        public static ExternalCommandData CommandData(Document document)
        {
            TaskDialog.Shown.Clear();
            UIApplication.Posted.Clear();
            return new ExternalCommandData(new UIApplication(new UIDocument(document)));
        }

        public static Result Run(IExternalCommand command, ExternalCommandData commandData, out string message)
        {
            message = "";
            return command.Execute(commandData, ref message, new ElementSet());
        }
    }
}
