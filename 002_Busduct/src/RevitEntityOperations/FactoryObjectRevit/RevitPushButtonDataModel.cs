/*
 * Carries what RevitPushButton.Create reads: label, target panel, command class path, tooltip text
 * and two icon resource names.
 */
using Autodesk.Revit.UI;

namespace DorvaLia
{
    public class RevitPushButtonDataModel
    {
        public string Label { get; set; }
        public RibbonPanel Panel { get; set; }
        public string CommandNamespacePath { get; set; }
        public string Tooltip { get; set; }
        public string IconImageName { get; set; }
        public string TooltipImageName { get; set; }
    }
}
