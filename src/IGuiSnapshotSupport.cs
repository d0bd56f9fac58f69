/*
 * Extends IFormBase with snapshot commands, control property names and a description; the
 * attribute suppresses CA1819 for the Command array.
 */
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.GuiFramework;
using System.Diagnostics.CodeAnalysis;

namespace ZalleRo.FittingApp.Fentanix
{
    public interface IGuiSnapshotSupport : IFormBase
    {
        [SuppressMessage("Microsoft.Design", "CA1819:PropertiesShouldNotReturnArrays")]
        Command[] SnapshotCommands { get; }
        string[] ControlProperties { get; }
        string Description { get; }
    }
}
