/*
 * Writes the edit window's values to every section of a busduct run inside one transaction. Each
 * parameter is written only when the view model flags it as changed. A section that lacks a
 * parameter is skipped for that parameter through the null-conditional lookup.
 */
using System.Collections.Generic;
using System.Globalization;
using Autodesk.Revit.DB;
using DorvaLia.Busduct.ViewModels;

namespace DorvaLia.Busduct.Workers
{
    /// <summary>
    /// Класс применения измененных параметров к секциям шинопровода
    /// </summary>
    public class BusductSectionsEditWorker
    {
        private readonly BusductEditVM _busductEditVm;
        private readonly List<Element> _busductSections;
        private readonly Document _document;

        public BusductSectionsEditWorker(BusductEditVM busductEditVm, List<Element> busductSections, Document document)
        {
            _busductEditVm = busductEditVm;
            _busductSections = busductSections;
            _document = document;
        }

        /// <summary>
        /// Установка новых значений параметров всем секциям трассы
        /// </summary>
        public void ApplyNewParametersToBusductSections()
        {
            var vm = _busductEditVm;
            // Any side text other than exactly "Слева" is treated as the right side.
            var isLeft = vm.SelectedZeroConductorSide == "Слева";

            // All sections are written in a single transaction. If a parse throws partway through,
            // the transaction is disposed without a commit, so no section keeps a partial edit.
            using (var transaction = new Transaction(_document))
            {
                transaction.Start("Редактирование параметров шинопровода");
                foreach (var section in _busductSections)
                {
                    if (vm.IsBusductNameChange) section.LookupParameter("synonix_имя_трассы")?.Set(vm.BusductName);
                    // The current text is parsed as a double with the invariant culture, once per
                    // section. Text that cannot be parsed throws FormatException and stops the
                    // loop.
                    if (vm.IsAmperChange) section.LookupParameter("synonix_ток")?.Set(double.Parse(vm.SelectedAmper, CultureInfo.InvariantCulture));
                    if (vm.IsCountWiresChange) section.LookupParameter("synonix_кол-во-шин")?.Set(vm.SelectedCountWire);
                    if (vm.IsLengthChange) section.LookupParameter("synonix_length")?.Set(vm.SelectedLength);
                    if (vm.IsMaterialsCorpusChange) section.LookupParameter("synonix_материал-корпус")?.Set(vm.SelectedMaterial);
                    if (vm.IsTypeSectionChange) section.LookupParameter("synonix_typeSec")?.Set(vm.SelectedTypeSection);
                    // The neutral side is written last, as complementary 1/0 integer flags on the
                    // left and right parameters.
                    if (!vm.IsZeroConductorSideChange) continue;
                    section.LookupParameter("synonix_N_слева")?.Set(isLeft ? 1 : 0);
                    section.LookupParameter("synonix_N_справа")?.Set(isLeft ? 0 : 1);
                }

                transaction.Commit();
            }
        }
    }
}
