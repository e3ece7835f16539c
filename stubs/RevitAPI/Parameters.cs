// Заглушка Revit API (stand-in for Revit, not Revit's code): parameters of elements, their definitions and values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    public enum BuiltInParameter
    {
        INVALID = -1,
        RBS_CURVE_WIDTH_PARAM = -1100001,
        RBS_CURVE_HEIGHT_PARAM = -1100002,
        RBS_CABLETRAY_WIDTH_PARAM = -1100003,
        RBS_CABLETRAY_HEIGHT_PARAM = -1100004,
        RBS_OFFSET_PARAM = -1100005,
        CURVE_ELEM_LENGTH = -1100006,
        RBS_START_LEVEL_PARAM = -1100007,
    }

    public partial class Definition
    {
        internal Definition(string name, bool isLength = false) { Name = name; IsLength = isLength; }
        public string Name { get; }
        internal bool IsLength { get; }
    }

    public partial class Parameter
    {
        object _value;
        bool _hasValue;
        readonly Func<object> _get;
        readonly Action<object> _set;
        internal readonly BuiltInParameter[] BuiltIns;
        internal readonly string Source;   // "family" for parameters that an instance takes from its family

        // A parameter that holds its own value.
        internal Parameter(Element owner, string name, StorageType type, object value, string source = null)
        {
            Element = owner; Definition = new Definition(name); StorageType = type; Source = source; BuiltIns = new BuiltInParameter[0];
            if (value != null) { _value = Convert(value, type); _hasValue = true; }
        }

        // A built-in parameter that reads and writes a property of its element.
        internal Parameter(Element owner, string name, StorageType type, BuiltInParameter[] builtIns, Func<object> get, Action<object> set, bool isLength)
        {
            Element = owner; Definition = new Definition(name, isLength); StorageType = type; BuiltIns = builtIns; _get = get; _set = set;
        }

        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public Element Element { get; }
        public bool IsReadOnly => _get != null && _set == null;
        public bool HasValue => _get != null || _hasValue;
        internal object Value => _get != null ? _get() : _value;

        internal Parameter CopyFor(Element owner, CopyContext ctx) =>
            new Parameter(owner, Definition.Name, StorageType, null, Source) { _value = _value is ElementId id ? ctx.Map(id) : _value, _hasValue = _hasValue };

        internal (object, bool) SaveValue() => (_value, _hasValue);
        internal void RestoreValue((object value, bool has) s) { _value = s.value; _hasValue = s.has; }

        bool Write(object v)
        {
            if (IsReadOnly) return false;
            if (_set != null) _set(v); else { _value = v; _hasValue = true; }
            return true;
        }

        /// <summary>
        /// Text for Double, Integer and ElementId parameters is parsed here, and a read-only
        /// parameter gives false; Revit's Set(string) is meant for string parameters, leaves
        /// parsing to SetValueString and throws InvalidOperationException on a read-only parameter.
        /// </summary>
        public bool Set(string value)
        {
            switch (StorageType)
            {
                case StorageType.String: return Write(value);
                case StorageType.Double: return TryDouble(value, out var d) && Write(d);
                case StorageType.Integer: return TryDouble(value, out var i) && Write((int)Math.Round(i));
                case StorageType.ElementId: return int.TryParse(value, out var id) && Write(new ElementId(id));
                default: return false;
            }
        }
        public bool Set(double value) => StorageType == StorageType.Double && Write(value);
        public bool Set(int value) =>
            StorageType == StorageType.Integer ? Write(value) : StorageType == StorageType.Double && Write((double)value);

        public string AsString() => StorageType == StorageType.String ? (string)Value : null;
        public double AsDouble() => Value is double d ? d : Value is int i ? i : 0;
        public int AsInteger() => Value is int i ? i : 0;
        public ElementId AsElementId() => Value as ElementId ?? ElementId.InvalidElementId;
        public string AsValueString()
        {
            if (!HasValue) return null;
            switch (StorageType)
            {
                case StorageType.Double:
                    var d = AsDouble();
                    // Lengths always come out as whole millimetres here (0.5 feet is 152.4, shown
                    // as 152), while Revit formats them by the document's unit settings.
                    return Definition.IsLength
                        ? Math.Round(d * 304.8).ToString(CultureInfo.InvariantCulture)
                        : d.ToString("0.###", CultureInfo.InvariantCulture);
                case StorageType.Integer: return AsInteger().ToString(CultureInfo.InvariantCulture);
                case StorageType.ElementId:
                    var id = AsElementId();
                    return Element?.Document?.GetElement(id)?.Name ?? id.ToString();
                default: return AsString();
            }
        }

        static bool TryDouble(string s, out double d) =>
            double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ||
            double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d);

        internal static object Convert(object value, StorageType type)
        {
            switch (type)
            {
                case StorageType.Double: return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case StorageType.Integer: return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case StorageType.String: return System.Convert.ToString(value, CultureInfo.InvariantCulture);
                case StorageType.ElementId: return value as ElementId ?? new ElementId(System.Convert.ToInt32(value, CultureInfo.InvariantCulture));
                default: return null;
            }
        }
    }

    public partial class ParameterSet : IEnumerable
    {
        readonly List<Parameter> _items;
        internal ParameterSet(IEnumerable<Parameter> items) { _items = items.ToList(); }
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }
}
