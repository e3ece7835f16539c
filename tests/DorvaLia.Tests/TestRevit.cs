using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

// Заглушка держит записи диалогов, постов и апдейтеров в статических списках: тесты идут по одному.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorvaLia.Tests
{
    /// <summary>
    /// Запуск команды так, как её запускает Revit: на документе заглушки, с очищенными записями диалогов и постов.
    /// </summary>
    internal static class TestRevit
    {
        public static ExternalCommandData CommandData(Document document)
        {
            // Dialogs and posts are static lists. They are cleared so each command's assertions
            // see only its own entries.
            TaskDialog.Shown.Clear();
            UIApplication.Posted.Clear();
            return new ExternalCommandData(new UIApplication(new UIDocument(document)));
        }

        /// <summary>
        /// Кладёт файл данных из 002_Busduct/Data туда, где его ищет программа: под Mono это один файл
        /// в $HOME/.config с обратными косыми чертами в имени. Без source файл удаляется.
        /// </summary>
        public static string Install(string relativePath, bool present = true)
        {
            string target = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create)
                + @"\Autodesk\Revit\Addins\Common\" + relativePath.Replace('/', '\\');
            // Overwrites, so one file can be installed again in later tests. Deleting a missing
            // file does not throw.
            if (present) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", relativePath), target, true);
            else File.Delete(target);
            return target;
        }

        public static Result Run(IExternalCommand command, ExternalCommandData commandData, out string message)
        {
            message = "";
            // Commands get an empty element set, and message starts empty so tests can check what
            // was written.
            return command.Execute(commandData, ref message, new ElementSet());
        }
    }
}
