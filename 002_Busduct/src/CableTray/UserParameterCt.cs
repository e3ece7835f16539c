/*
 * Holds parameter names as string constants, so any lookup by them depends on exact spelling,
 * including case and Cyrillic letters.
 */
namespace DorvaLia
{
    class UserParameterCt
    {
        internal const string adsk_note = "ADSK_Примечание";
        internal const string synonix_code = "SYNONIX_Артикул";
        internal const string synonix_name = "SYNONIX_Наименование";
        internal const string synonix_vendor = "SYNONIX_Производитель";
        internal const string synonix_mass = "SYNONIX_Масса";
    }
}
