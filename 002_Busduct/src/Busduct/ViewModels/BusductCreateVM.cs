/*
 * Holds the choices for creating a busduct section as bindable string and bool properties. The
 * constructor copies the project's level names, fills fixed option lists for current, section
 * type, housing material, conductor set, length and conductor side, then preselects the first
 * entry of each. Every setter stores the value and calls OnPropertyChanged with the property's own
 * name.
 */
using System.Collections.Generic;
using System.Linq;

namespace DorvaLia.Busduct.ViewModels
{
    public class BusductCreateVM : ViewModelBase
    {
        /// <summary>
        /// Backing fields for the selection properties below; the shown code writes each of them
        /// only through its property setter, so no change skips the notification.
        /// </summary>
        private string _selectedLevel;
        private string _selectedHeight;
        private string _selectedAmper;
        private string _selectedLength;
        private string _selectedMaterial;
        private string _selectedCountWire;
        private string _selectedTypeSection;
        private bool _isEdge;
        private bool _isFlat;
        private string _selectedSideWire;
        private string _busductName;

        /// <summary>
        /// Starts as an empty string rather than null, because the constructor sets it.
        /// </summary>
        public string BusductName
        {
            get => _busductName;
            set
            {
                _busductName = value;
                OnPropertyChanged(nameof(BusductName));
            }
        }

        /// <summary>
        /// The entries of projectLevels are copied one by one into a new Levels list, so later
        /// changes to the caller's list don't reach Levels; a null list throws at the foreach. When
        /// the list is empty, SelectedLevel ends up null because FirstOrDefault has nothing to
        /// return.
        /// </summary>
        public BusductCreateVM(List<string> projectLevels)
        {
            Levels = new List<string>();
            BusductName = string.Empty;

            foreach (var level in projectLevels)
            {
                Levels.Add(level);
            }

            // Current ratings are kept as strings from 630 to 5000; the first, 630, becomes the
            // default SelectedAmper.
            Ampers = new List<string>
            {
                "630",
                "800",
                "1000",
                "1250",
                "1600",
                "2000",
                "2500",
                "3200",
                "4000",
                "5000"
            };

            TypeSections = new List<string>
            {
                "Транспортировочная секция",
                "Распределительная секция"
            };

            MaterialsCorpus = new List<string>
            {
                "Алюминиевый корпус",
                "Крашеный алюминиевый корпус"
            };

            CountWires = new List<string>
            {
                "2L+PE",
                "3L+N+PE"
            };

            Lengths = new List<string>
            {
                "3 м",
                "4 м"
            };

            SidesWire = new List<string>
            {
                "Слева",
                "Справа"
            };

            // Defaults are assigned through the setters, so each one raises a notification.
            // SelectedHeight starts as the text "0" and is not parsed here, and every list-backed
            // selection takes the first entry of its list.
            SelectedHeight = "0";
            SelectedLevel = Levels.FirstOrDefault();
            SelectedAmper = Ampers.FirstOrDefault();
            SelectedLength = Lengths.FirstOrDefault();
            SelectedMaterial = MaterialsCorpus.FirstOrDefault();
            SelectedCountWire = CountWires.FirstOrDefault();
            SelectedTypeSection = TypeSections.FirstOrDefault();
            SelectedSideWire = SidesWire.FirstOrDefault();

            // IsEdge starts true while IsFlat keeps its default of false; the two flags are
            // separate fields, and setting one does not change the other.
            IsEdge = true;
        }

        /// <summary>
        /// The option lists are get-only and built once in the constructor, but their contents can
        /// still be changed through the List reference.
        /// </summary>
        public List<string> Levels { get; }
        public List<string> Ampers { get; }
        public List<string> Lengths { get; }
        public List<string> TypeSections { get; }
        public List<string> MaterialsCorpus { get; }
        public List<string> CountWires { get; }
        public List<string> SidesWire { get; }

        /// <summary>
        /// Like the other selection setters, this one stores any value without checking it,
        /// including null or text that is in no option list.
        /// </summary>
        public string SelectedLevel
        {
            get => _selectedLevel;
            set
            {
                _selectedLevel = value;
                OnPropertyChanged(nameof(SelectedLevel));
            }
        }

        public string SelectedHeight
        {
            get => _selectedHeight;
            set
            {
                _selectedHeight = value;
                OnPropertyChanged(nameof(SelectedHeight));
            }
        }

        public string SelectedAmper
        {
            get => _selectedAmper;
            set
            {
                _selectedAmper = value;
                OnPropertyChanged(nameof(SelectedAmper));
            }
        }

        public string SelectedLength
        {
            get => _selectedLength;
            set
            {
                _selectedLength = value;
                OnPropertyChanged(nameof(SelectedLength));
            }
        }

        public string SelectedMaterial
        {
            get => _selectedMaterial;
            set
            {
                _selectedMaterial = value;
                OnPropertyChanged(nameof(SelectedMaterial));
            }
        }

        public string SelectedCountWire
        {
            get => _selectedCountWire;
            set
            {
                _selectedCountWire = value;
                OnPropertyChanged(nameof(SelectedCountWire));
            }
        }

        public bool IsEdge
        {
            get => _isEdge;
            set
            {
                _isEdge = value;
                OnPropertyChanged(nameof(IsEdge));
            }
        }

        public bool IsFlat
        {
            get => _isFlat;
            set
            {
                _isFlat = value;
                OnPropertyChanged(nameof(IsFlat));
            }
        }

        public string SelectedTypeSection
        {
            get => _selectedTypeSection;
            set
            {
                _selectedTypeSection = value;
                OnPropertyChanged(nameof(SelectedTypeSection));
            }
        }

        public string SelectedSideWire
        {
            get => _selectedSideWire;
            set
            {
                _selectedSideWire = value;
                OnPropertyChanged(nameof(SelectedSideWire));
            }
        }
    }
}
