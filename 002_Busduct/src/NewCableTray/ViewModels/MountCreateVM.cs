/*
 * Holds the choices made in the mount dialog: the level and upper level names, the family name,
 * the spacing as text and a note. Each setter passes its property name to the base class's
 * OnPropertyChanged. The constructor copies the lists it receives and pre-selects their first
 * entries, and the placement worker later reads these values back.
 */
using DorvaLia.NewCableTray.Workers;
using DorvaLia.UI.CableTray;
using System.Collections.Generic;
using System.Linq;

namespace DorvaLia.NewCableTray.ViewModels
{
    using DorvaLia.ViewModels;

    public class MountCreateVM : MainViewModel
    {

        private string _selectedLevel;
        private string _selectedUpLevel;
        private string _selectedType;
        private string _step;
        private string _note;
        public string StepMount
        {
            get => _step;
            set
            {
                _step = value;
                OnPropertyChanged(nameof(StepMount));
            }
        }
        public string Note
        {
            get => _note;
            set
            {
                _note = value;
                OnPropertyChanged(nameof(Note));
            }
        }
        public MountCreateVM(
            List<string> projectLevels,
            List<string> projectTypes)
        {
            Levels = new List<string>();
            Types = new List<string>();
            Note = string.Empty;
            StepMount = "1500";

            foreach (var item in projectLevels)
            {
                Levels.Add(item);
            }

            foreach (var item in projectTypes)
            {
                Types.Add(item);
            }

            // Empty input lists leave the selections null. Both level choices start on the same
            // first level, and the worker refuses to place mounts while they are equal, so the
            // user must pick a higher upper level.
            SelectedLevel = Levels.FirstOrDefault();
            SelectedType = Types.FirstOrDefault();
            SelectedUpLevel = Levels.FirstOrDefault();
        }

        public List<string> Levels { get; }
        public List<string> Types { get; }

        public string SelectedLevel
        {
            get => _selectedLevel;
            set
            {
                _selectedLevel = value;
                OnPropertyChanged(nameof(SelectedLevel));
            }
        }

        public string SelectedUpLevel
        {
            get => _selectedUpLevel;
            set
            {
                _selectedUpLevel = value;
                OnPropertyChanged(nameof(SelectedUpLevel));
            }
        }
        public string SelectedType
        {
            get => _selectedType;
            set
            {
                _selectedType = value;
                OnPropertyChanged(nameof(SelectedType));
            }
        }
    }
}
