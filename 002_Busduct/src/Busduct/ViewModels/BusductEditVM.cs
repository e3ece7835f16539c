/*
 * Holds the editable state of one busduct for a data-bound edit form. The constructor seeds seven
 * current values from a BusductParameters object. Fixed string lists supply the options to pick
 * from, and seven boolean flags mark which values are to be changed. Each property setter stores
 * its value and then calls OnPropertyChanged from ViewModelBase with the property's name, so bound
 * controls refresh on every assignment. The class never reads the flags, never checks a selection
 * against its list and never writes back to BusductParameters, so callers read the Selected values
 * and flags themselves after editing.
 */
using DorvaLia.Busduct.Models;
using System.Collections.Generic;

namespace DorvaLia.Busduct.ViewModels
{
    /// <summary>
    /// ViewModel для редактирования параметров шинопровода
    /// </summary>
    public class BusductEditVM : 
        ViewModelBase
    {
        #region Поля приватные

        /// <summary>
        /// The trace name is free text, unlike the six selected values, which have option lists.
        /// </summary>
        private string _busductName;
        /// <summary>
        /// The seven flags start false and nothing in this class sets them. They change only
        /// through their public setters, and setting a Selected value leaves its flag untouched.
        /// </summary>
        private bool _isAmperChange;
        private bool _isBusductNameChange;
        private bool _isCountWiresChange;
        private bool _isLengthChange;
        private bool _isMaterialsCorpusChange;
        private bool _isTypeSectionChange;
        private bool _isZeroConductorSideChange;
        /// <summary>
        /// The selected values hold the option strings themselves, for example "3 м" for length,
        /// not positions in the option lists.
        /// </summary>
        private string _selectedAmper;
        private string _selectedCountWire;
        private string _selectedLength;
        private string _selectedMaterial;
        private string _selectedTypeSection;
        private string _selectedZeroConductorSide;
        #endregion

        #region Конструктор

        /// <summary>
        /// Создает ViewModel и заполняет выбранные значения из параметров
        /// </summary>
        /// <param name="parameters">Исходные параметры для инициализации</param>
        public BusductEditVM(BusductParameters parameters)
        {
            // These lines assign through the properties rather than the fields, so each raises a
            // change notification. Values are copied as given, so a value missing from its list,
            // or null, is kept unchanged.
            SelectedAmper = parameters.Amper;
            SelectedLength = parameters.Length;
            BusductName = parameters.BusductName;
            SelectedMaterial = parameters.Material;
            SelectedCountWire = parameters.CountWire;
            SelectedTypeSection = parameters.TypeSection;
            SelectedZeroConductorSide = parameters.ZeroConductorSide;
        }
        #endregion

        #region Списки для ComboBox

        /// <summary>
        /// Выбор номинального тока
        /// </summary>
        public List<string> Ampers { get; } = new()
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
        /// <summary>
        /// Выбор количество фаз
        /// </summary>
        public List<string> CountWires { get; } = ["2L+PE", "3L+N+PE"];
        /// <summary>
        /// Выбор длины
        /// </summary>
        public List<string> Lengths { get; } = ["3 м", "4 м"];
        /// <summary>
        /// Выбор материала
        /// </summary>
        public List<string> MaterialsCorpus { get; } = ["Алюминиевый корпус", "Крашеный алюминиевый корпус"];
        /// <summary>
        /// Выбор типа секции
        /// </summary>
        public List<string> TypeSections { get; } = ["Транспортировочная секция", "Распределительная секция"];
        /// <summary>
        /// Выбор нулевого пр-ка
        /// </summary>
        public List<string> ZeroConductorSide { get; } = ["Слева", "Справа"];
        #endregion

        #region Свойства публичные

        /// <summary>
        /// Имя трассы шинопровода
        /// </summary>
        public string BusductName
        {
            get => _busductName;
            set
            {
                _busductName = value;
                // No equality check comes before the notification, so assigning the same name
                // again still raises it.
                this.OnPropertyChanged(nameof(BusductName));
            }
        }
        /// <summary>
        /// Показатель, был ли изменен номинальный ток
        /// </summary>
        public bool IsAmperChange
        {
            // Each flag pairs with a value by topic: IsAmperChange with SelectedAmper,
            // IsMaterialsCorpusChange with SelectedMaterial and IsCountWiresChange with
            // SelectedCountWire.
            get => _isAmperChange;
            set
            {
                _isAmperChange = value;
                this.OnPropertyChanged(nameof(IsAmperChange));
            }
        }
        /// <summary>
        /// Показатель, была ли изменена имя трассы
        /// </summary>
        public bool IsBusductNameChange
        {
            get => _isBusductNameChange;
            set
            {
                _isBusductNameChange = value;
                this.OnPropertyChanged(nameof(IsBusductNameChange));
            }
        }
        /// <summary>
        /// Показатель, было ли изменено количество "жил"
        /// </summary>
        public bool IsCountWiresChange
        {
            get => _isCountWiresChange;
            set
            {
                _isCountWiresChange = value;
                this.OnPropertyChanged(nameof(IsCountWiresChange));
            }
        }
        /// <summary>
        /// Показатель, была ли изменена длина
        /// </summary>
        public bool IsLengthChange
        {
            get => _isLengthChange;
            set
            {
                _isLengthChange = value;
                this.OnPropertyChanged(nameof(IsLengthChange));
            }
        }
        /// <summary>
        /// Показатель, был ли изменен материал
        /// </summary>
        public bool IsMaterialsCorpusChange
        {
            get => _isMaterialsCorpusChange;
            set
            {
                _isMaterialsCorpusChange = value;
                this.OnPropertyChanged(nameof(IsMaterialsCorpusChange));
            }
        }
        /// <summary>
        /// Показатель, был ли изменен тип секции
        /// </summary>
        public bool IsTypeSectionChange
        {
            get => _isTypeSectionChange;
            set
            {
                _isTypeSectionChange = value;
                this.OnPropertyChanged(nameof(IsTypeSectionChange));
            }
        }
        /// <summary>
        /// Показатель, был ли изменен тип нулевого пр-ка
        /// </summary>
        public bool IsZeroConductorSideChange
        {
            get => _isZeroConductorSideChange;
            set
            {
                _isZeroConductorSideChange = value;
                this.OnPropertyChanged(nameof(IsZeroConductorSideChange));
            }
        }
        /// <summary>
        /// Holds the rated current as text, for example "1600". Nothing here converts it to a
        /// number.
        /// </summary>
        public string SelectedAmper
        {
            get => _selectedAmper;
            set
            {
                _selectedAmper = value;
                this.OnPropertyChanged(nameof(SelectedAmper));
            }
        }
        /// <summary>
        /// Holds a conductor layout string such as "3L+N+PE", taken from the CountWires options.
        /// </summary>
        public string SelectedCountWire
        {
            get => _selectedCountWire;
            set
            {
                _selectedCountWire = value;
                this.OnPropertyChanged(nameof(SelectedCountWire));
            }
        }
        /// <summary>
        /// The unit is kept inside the string, as in "4 м", so no numeric length is stored in this
        /// class.
        /// </summary>
        public string SelectedLength
        {
            get => _selectedLength;
            set
            {
                _selectedLength = value;
                this.OnPropertyChanged(nameof(SelectedLength));
            }
        }
        /// <summary>
        /// Pairs with the MaterialsCorpus list and the IsMaterialsCorpusChange flag, although its
        /// name is shorter.
        /// </summary>
        public string SelectedMaterial
        {
            get => _selectedMaterial;
            set
            {
                _selectedMaterial = value;
                this.OnPropertyChanged(nameof(SelectedMaterial));
            }
        }
        /// <summary>
        /// Holds one of the two section kinds listed in TypeSections and pairs with
        /// IsTypeSectionChange.
        /// </summary>
        public string SelectedTypeSection
        {
            get => _selectedTypeSection;
            set
            {
                _selectedTypeSection = value;
                this.OnPropertyChanged(nameof(SelectedTypeSection));
            }
        }
        /// <summary>
        /// Holds the side of the zero conductor. Its options come from the ZeroConductorSide list,
        /// whose name has no Selected prefix.
        /// </summary>
        public string SelectedZeroConductorSide
        {
            get => _selectedZeroConductorSide;
            set
            {
                _selectedZeroConductorSide = value;
                // As with every setter here, the notification fires even when the new value equals
                // the old one.
                this.OnPropertyChanged(nameof(SelectedZeroConductorSide));
            }
        }
        #endregion

    }
}
