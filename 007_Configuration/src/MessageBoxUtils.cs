using System.Windows;

namespace BelmeVan
{
    /// <summary>Message boxes owned by a window, so they stay above it.</summary>
    public static class MessageBoxUtils
    {
        public static MessageBoxResult showWithOwner(Window owner, string text, string caption)
        {
            return owner != null && owner.IsLoaded ? MessageBox.Show(owner, text, caption) : MessageBox.Show(text, caption);
        }
    }
}
