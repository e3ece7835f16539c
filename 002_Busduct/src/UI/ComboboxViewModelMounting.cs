using DorvaLia.NewCableTray.Models.MountModel;
using System.Collections.Generic;

namespace DorvaLia.UI
{
    /// <summary>
    /// класс обработки перечисписков кнопок Mount (крепление)
    /// </summary>
    public class ComboboxViewModelMounting
    {
        /// <summary>
        /// доступ к списку MountingOptions.ProjectLevels
        /// </summary>
        public List<string> levelCollectionMount { get; set; }
        /// <summary>
        /// конструктор класса ComboboxViewModelMounting, инициализирует levelCollectionMount
        /// </summary>
        public ComboboxViewModelMounting()
        {
            //список с уровнями проекта
            levelCollectionMount = new List<string> ();

            // Copies the level names once at construction. Later changes to
            // MountingOptions.ProjectLevels do not reach this list, and a null ProjectLevels
            // throws here.
            foreach (var levelName in MountingOptions.ProjectLevels)
                levelCollectionMount.Add (levelName);
        }
    }
}
