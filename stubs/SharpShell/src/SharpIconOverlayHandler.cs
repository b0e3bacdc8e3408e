// Stands in for the SharpShell library: the icon overlay handler base class. The shell reaches it
// through IShellIconOverlayIdentifier.
using System.Drawing;
using SharpShell.Interop;

namespace SharpShell.SharpIconOverlayHandler
{
    public abstract class SharpIconOverlayHandler : IShellIconOverlayIdentifier
    {
        protected abstract bool CanShowOverlay(string path, FILE_ATTRIBUTE attributes);
        protected abstract Icon GetOverlayIcon();
        protected abstract int GetPriority();

        bool IShellIconOverlayIdentifier.IsMemberOf(string path, FILE_ATTRIBUTE attributes) => CanShowOverlay(path, attributes);
        Icon IShellIconOverlayIdentifier.GetOverlayInfo() => GetOverlayIcon();
        int IShellIconOverlayIdentifier.GetPriority() => GetPriority();
    }
}
