/*
 * Fills the combo box lists once, at construction, from the static CableTrayOptions lists, so
 * those must be loaded first; later changes there do not show up here.
 */
using DorvaLia.NewCableTray;
using System.Collections.Generic;
using System.Linq;

namespace DorvaLia.UI
{
    public class ComboboxViewModelCableTrayControl
    {
        public List<string> levelCollectionCt { get; set; }
        public List<string> cableTrayCollection { get; set; }
        public List<string> coatingCollection { get; set; }
        public ComboboxViewModelCableTrayControl()
        {
            levelCollectionCt = new List<string>();
            foreach (var level in CableTrayOptions.projectLevels)
            {
                levelCollectionCt.Add(level);
            }
            cableTrayCollection = new List<string>();
            // With no trays loaded, the list holds a single message entry instead of tray names.
            if (CableTrayOptions.projectCableTrays.Count == 0)
            {
                cableTrayCollection.Add("Нет лотков SYNONIX - загрузите");
            }
            else
            {
                foreach (var cableTray in CableTrayOptions.projectCableTrays)
                {
                    // Takes the second underscore-separated part, so "X_Tray_1" gives "Tray"; a
                    // name without "_" throws IndexOutOfRangeException.
                    string name = cableTray.Split('_')[1];
                    // Skips duplicates, so each name appears once, in first-seen order.
                    if (!cableTrayCollection.Where(x => x == name).Any())
                    {
                        cableTrayCollection.Add(name);
                    }
                }
            }
        }
    }
}
