/*
 * Builds the add-in's ribbon: one tab named by ProjectParameters.RibbonPanelName, holding a
 * version panel, a cable-tray panel and a busduct panel. Each button is first described as a
 * RevitPushButtonDataModel with label, target panel, tooltip, command class name, icon and tooltip
 * image. All models are then handed to RevitPushButton.Create. Buttons reach their commands only
 * through the type-name strings in CommandNamespacePath, so renaming or moving a command class
 * needs the matching string changed here. Main.OnStartup creates this class and calls Initialize
 * before registering its updaters.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DorvaLia.Busduct.Updaters.Busduct;
using DorvaLia.Busduct.Updaters.FamilyInstance;

namespace DorvaLia
{
    /// <summary>
    /// Holds no state; all work is done in Initialize.
    /// </summary>
    internal class SetupInterface
    {
        public SetupInterface()
        {
        }

        /// <summary>
        /// Revit rejects a second ribbon tab with a name that already exists, so this must run once
        /// per session.
        /// </summary>
        public void Initialize(UIControlledApplication app)
        {
            // создаем вкладку
            string tabName = ProjectParameters.RibbonPanelName;
            // The panels below are created on this tab by name, so the tab has to exist first.
            app.CreateRibbonTab(tabName);

            // создаем три панели 1- содержит кнопку "Версия", 2 - содержит кнопки "Лоток", 3 - содержит кнопки "Шинопроводы"
            RibbonPanel panelVersion = app.CreateRibbonPanel(tabName, $"Версия {ProjectParameters.VersionApp}");
            // With the version panel above, whose title becomes "Версия 0.8.0" from VersionApp
            // "0.8.0", the tab gets three panels. A panel receives only the buttons whose Panel
            // property points to it.
            RibbonPanel panelCt = app.CreateRibbonPanel(tabName, $"Кабельные лотки");
            // All eight busduct buttons target this panel. The define-parameters button goes to
            // the version panel, not to panelCt.
            RibbonPanel panelBd = app.CreateRibbonPanel(tabName, $"Шинопроводы");

            // CommandNamespacePath becomes "DorvaLia.Guide" through typeof, so it follows Guide if
            // its namespace changes. Every other button spells its class name as a literal string.
            // A "\n" in a label splits the button caption over two lines.
            RevitPushButtonDataModel buttonDataModelGuide = new RevitPushButtonDataModel()
            {
                Label = "Справка",
                Panel = panelVersion,
                Tooltip = "Документация плагина.",
                CommandNamespacePath = typeof(Guide).Namespace + ".Guide",
                IconImageName = "btn_question_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png",
            };

            // лоток
            //--------------------------------------------------------
            RevitPushButtonDataModel buttonDataModelDefineParam = new RevitPushButtonDataModel()
            {
                Label = "Определить\nпараметры",
                Panel = panelVersion,
                Tooltip = "Переопределение параметров продукции SYNONIX GROUP.",
                CommandNamespacePath = "DorvaLia.DefineParamCableTrayCommand",
                IconImageName = "btn_define_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png",
            };
            //--------------------------------------------------------

            //Шинопроводы
            //--------------------------------------------------------
            //Загрузить шинопроводы
            RevitPushButtonDataModel buttonDataModelBdDownload = new RevitPushButtonDataModel()
            {
                Label = "Загрузить\nшинопроводы",
                Panel = panelBd,
                Tooltip = "Загрузить основной набор шинопроводов в проект.",
                CommandNamespacePath = "DorvaLia.Busduct.Commands.DownloadBusductComponentCommand",
                IconImageName = "btn_download_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };

            //Создание шинопровода
            RevitPushButtonDataModel buttonDataModelBdCreate = new RevitPushButtonDataModel()
            {
                Label = "Создать\nшинопровод",
                Panel = panelBd,
                Tooltip = "Создать шинопровод.",
                CommandNamespacePath = "DorvaLia.Busduct.Commands.CreateBusductCommand",
                IconImageName = "btn_create_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };

            //Редактирование шинопровода
            RevitPushButtonDataModel buttonDataModelBdEdit = new RevitPushButtonDataModel()
            {
                Label = "Редактирование\nшинопровода",
                Panel = panelBd,
                Tooltip = "Редактирование параметров шинопровода",
                CommandNamespacePath = "DorvaLia.Busduct.Commands.EditBusductParametersCommand",
                IconImageName = "btn_create_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };

            //Транспозиция нулевого проводника
            RevitPushButtonDataModel buttonDataModelBdChangePosition = new RevitPushButtonDataModel()
            {
                Label = "Транспозиция\nнулевого проводника",
                Panel = panelBd,
                CommandNamespacePath = "DorvaLia.Busduct.Commands.UpdateBusductCommand",
                IconImageName = "btn_create_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };

            //Вставка Z семейства
            RevitPushButtonDataModel buttonDataModelBdInsertZFamily = new RevitPushButtonDataModel()
            {
                Label = "Подставить\nZ семейство",
                Panel = panelBd,
                Tooltip = "Подставить Z семейство.",
                CommandNamespacePath = "DorvaLia.Busduct.Commands.CreateZFamilyCommand",
                IconImageName = "btn_copy_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };

            //Изменение секции
            RevitPushButtonDataModel buttonDataModelBdChangeSection = new RevitPushButtonDataModel()
            {
                Label = "Изменение\nсекции",
                Panel = panelBd,
                Tooltip = "Изменение секции.",
                CommandNamespacePath = "DorvaLia.Busduct.Commands.ChangeSectionCommand",
                IconImageName = "btn_define_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };

            //Вставка коробки
            RevitPushButtonDataModel buttonDataModelBdInsertBox = new RevitPushButtonDataModel()
            {
                Label = "Вставка\nкоробки",
                Panel = panelBd,
                Tooltip = "Вставка коробки.",
                CommandNamespacePath = "DorvaLia.Busduct.Commands.InsertBoxCommand",
                IconImageName = "btn_deleteCapPart_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };

            //Вставка центральной секции
            RevitPushButtonDataModel buttonDataModelBdInsertCentralSection = new RevitPushButtonDataModel()
            {
                Label = "Вставка\nцентр. секции",
                Panel = panelBd,
                Tooltip = "Вставка центральной секции.",
                CommandNamespacePath = "DorvaLia.Busduct.Commands.InsertCentralSectionCommand",
                IconImageName = "btn_setPart_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };
            //--------------------------------------------------------

            //Лоток
            //--------------------------------------------------------
            ///<summary>Загрузить кабельные лотки в проект</summary>
            RevitPushButtonDataModel buttonDataModelDownloadCT = new RevitPushButtonDataModel()
            {
                Label = "Загрузить\nлотки",
                Panel = panelCt,
                Tooltip = "Загрузить основной набор лотков в проект.",
                CommandNamespacePath = "DorvaLia.DownloadCableTrayCommand",
                IconImageName = "btn_download_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };
            ///<summary>Создать кабельный лоток</summary>
            RevitPushButtonDataModel buttonDataModelCreateCT = new RevitPushButtonDataModel()
            {
                Label = "Создать\nлоток",
                Panel = panelCt,
                Tooltip = "Создать кабельный лоток по заданным параметрам.",
                CommandNamespacePath = "DorvaLia.CreateCableTrayCommand",
                IconImageName = "btn_create_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };
            ///<summary>Создать подобный кабельный лоток</summary>
            RevitPushButtonDataModel buttonDataModelSimilarCT = new RevitPushButtonDataModel()
            {
                Label = "Подобный\nлоток",
                Panel = panelCt,
                Tooltip = "Создать подобный кабельный лоток по заданным параметрам " +
                    "или с помощью команды подобие.",
                CommandNamespacePath = "DorvaLia.SetCableTrayCommand",
                IconImageName = "btn_similar_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };
            ///<summary> Копия параметров выбранного лотка для создания нового</summary>
            RevitPushButtonDataModel buttonDataModelCopyParam = new RevitPushButtonDataModel()
            {
                Label = "Копия\nлотока",
                Panel = panelCt,
                Tooltip = "Скопировать параметры лотка для дальнейшего построения.",
                CommandNamespacePath = "DorvaLia.CopyParamCableTrayCommand",
                IconImageName = "btn_copy_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };

            ///<summary>Создать крышку для выбранного лотка</summary>
            RevitPushButtonDataModel buttonDataModelCreateCap = new RevitPushButtonDataModel()
            {
                Label = "Создать\nкрышку",
                Panel = panelCt,
                Tooltip = "Создать крышку для лотка.",
                CommandNamespacePath = "DorvaLia.CreateCap",
                IconImageName = "btn_setCap_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };
            ///<summary>Удалить крышку для выбранного лотка</summary>
            RevitPushButtonDataModel buttonDataModelDeleteCap = new RevitPushButtonDataModel()
            {
                Label = "Удалить\nкрышку",
                Panel = panelCt,
                Tooltip = "Удалить крышку для лотка.",
                CommandNamespacePath = "DorvaLia.DeleteCap",
                IconImageName = "btn_deleteCap_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };
            ///<summary>Создать перегородку</summary>
            RevitPushButtonDataModel buttonDataModelCreatePart = new RevitPushButtonDataModel()
            {
                Label = "Создать\nперегородку",
                Panel = panelCt,
                Tooltip = "Создать перегородку для лотка.",
                CommandNamespacePath = "DorvaLia.CreatePartition",
                IconImageName = "btn_setPart_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };
            ///<summary>Удалить перегородку</summary>
            RevitPushButtonDataModel buttonDataModelDeletePart = new RevitPushButtonDataModel()
            {
                Label = "Удалить\nперегородку",
                Panel = panelCt,
                Tooltip = "Удалить перегородку для лотка.",
                CommandNamespacePath = "DorvaLia.DeletePartition",
                IconImageName = "btn_deletePart_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };
            ///<summary>Удалить перегородку и крышку</summary>
            RevitPushButtonDataModel buttonDataModelDeleteAll = new RevitPushButtonDataModel()
            {
                Label = "Удалить\nвсё",
                Panel = panelCt,
                Tooltip = "Удалить крышку и перегородку для лотка.",
                CommandNamespacePath = "DorvaLia.DeleteCapPart",
                IconImageName = "btn_deleteCapPart_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };
            //--------------------------------------------------------
            ///<summary>Создать крепление</summary>
            RevitPushButtonDataModel buttonDataModelMounting = new RevitPushButtonDataModel()
            {
                Label = "Крепление",
                Panel = panelCt,
                Tooltip = "Создать крепление потолочное",
                CommandNamespacePath = "DorvaLia.NewCableTray.Commands.Mount.CreateCMountCommand",
                IconImageName = "btn_create_ct_32x32.png",
                TooltipImageName = "tooltip_no_320x320.png"
            };

            // Models are handed over in this order rather than the order they were declared in; on
            // the busduct panel, create is passed before download.
            RevitPushButton.Create(buttonDataModelGuide);
            // Placed on the version panel beside the help button, and targets
            // DorvaLia.DefineParamCableTrayCommand.
            RevitPushButton.Create(buttonDataModelDefineParam);

            // The ten cable-tray panel buttons follow: download, create, similar, copy, the cap
            // and partition commands, and mounting. Each names a class under the DorvaLia
            // namespace.
            RevitPushButton.Create(buttonDataModelDownloadCT);
            // Every model in this file uses the same tooltip image, tooltip_no_320x320.png.
            RevitPushButton.Create(buttonDataModelCreateCT);
            // Targets SetCableTrayCommand, whose name differs from its label; the tooltip says it
            // builds a tray from given parameters or by matching an existing one.
            RevitPushButton.Create(buttonDataModelSimilarCT);
            RevitPushButton.Create(buttonDataModelCopyParam);
            // CreateCap, DeleteCap, CreatePartition, DeletePartition and DeleteCapPart sit
            // directly in the DorvaLia namespace, without a Command suffix.
            RevitPushButton.Create(buttonDataModelCreateCap);
            RevitPushButton.Create(buttonDataModelDeleteCap);
            RevitPushButton.Create(buttonDataModelCreatePart);
            RevitPushButton.Create(buttonDataModelDeletePart);
            // Removes both cap and partition through DeleteCapPart. The busduct insert-box button
            // reuses its icon, btn_deleteCapPart_ct_32x32.png.
            RevitPushButton.Create(buttonDataModelDeleteAll);
            // The mounting command lives in DorvaLia.NewCableTray.Commands.Mount, deeper than the
            // other tray commands, and shares btn_create_ct_32x32.png with the create-tray button.
            RevitPushButton.Create(buttonDataModelMounting);

            // All eight busduct commands live in DorvaLia.Busduct.Commands, so a change to that
            // namespace touches every one of these strings.
            RevitPushButton.Create(buttonDataModelBdCreate);
            RevitPushButton.Create(buttonDataModelBdDownload);
            // The edit, transposition and create busduct buttons share the icon
            // btn_create_ct_32x32.png, so only their labels tell them apart.
            RevitPushButton.Create(buttonDataModelBdEdit);
            // This model sets no Tooltip, unlike the others. It targets UpdateBusductCommand
            // although its label names neutral-conductor transposition.
            RevitPushButton.Create(buttonDataModelBdChangePosition);
            // CreateZFamilyCommand reuses btn_copy_32x32.png, the icon of the copy-tray button.
            RevitPushButton.Create(buttonDataModelBdInsertZFamily);
            // ChangeSectionCommand shares btn_define_32x32.png with the define-parameters button.
            RevitPushButton.Create(buttonDataModelBdChangeSection);
            RevitPushButton.Create(buttonDataModelBdInsertBox);
            // Last button; InsertCentralSectionCommand reuses the partition icon
            // btn_setPart_ct_32x32.png.
            RevitPushButton.Create(buttonDataModelBdInsertCentralSection);
        }
    }
}
