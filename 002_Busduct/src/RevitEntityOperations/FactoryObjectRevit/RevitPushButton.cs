/*
 * Builds a ribbon push button from a RevitPushButtonDataModel and adds it to that model's panel.
 */
using Autodesk.Revit.UI;
using System;

namespace DorvaLia
{
    public static class RevitPushButton
    {
        public static PushButton Create(RevitPushButtonDataModel data)
        {
            // A new GUID as the internal name keeps names distinct across calls; className must be
            // a command's full type name.
            PushButtonData buttonData = new PushButtonData(
                name: Guid.NewGuid().ToString(),
                text: data.Label,
                assemblyName: CoreAssembly.GetAssemblyLocation(),
                className: data.CommandNamespacePath)
            {
                ToolTip = data.Tooltip,
                LargeImage = ResourceImage.GetIcon(data.IconImageName),
                ToolTipImage = ResourceImage.GetIcon(data.TooltipImageName)
            };

            // The cast yields null if AddItem returns another item type.
            return data.Panel.AddItem(buttonData) as PushButton;
        }
    }
}
