/*
 * Checks the box placement command both ways. With no box family loaded, it cancels with a message
 * offering to load one, shows one dialog and posts nothing. Once the family exists, it succeeds by
 * posting placement of that very symbol.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DorvaLia.Busduct.Commands;
using Xunit;

namespace DorvaLia.Tests
{
    public class InsertBoxCommandTests
    {
        [Fact]
        public void PostsBoxPlacementWhenSymbolLoaded_ElseCancelsWithMessage()
        {
            var document = new Document();
            var data = TestRevit.CommandData(document);
            Assert.Equal(Result.Cancelled, TestRevit.Run(new InsertBoxCommand(), data, out var message));
            Assert.Contains("Загрузить", message);
            Assert.Single(TaskDialog.Shown);
            Assert.Empty(UIApplication.Posted);

            var symbol = Family.Create(document, "SYNONIX_LNBR_КоробкаОтбора", BuiltInCategory.OST_DuctTerminal).AddSymbol("Стандарт");
            // The command data is rebuilt after the family has been created.
            data = TestRevit.CommandData(document);
            Assert.Equal(Result.Succeeded, TestRevit.Run(new InsertBoxCommand(), data, out _));
            Assert.Same(symbol, Assert.Single(UIApplication.Posted).ElementType);
        }
    }
}
