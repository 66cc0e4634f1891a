using CefSharp;

namespace BelroMex.Classes
{
    /// <summary>
    /// Shows no context menu over the game.
    /// </summary>
    public class CustomMenuHandler : IContextMenuHandler
    {
        public void OnBeforeContextMenu(IMenuModel model)
        {
            model.Clear();
        }
    }
}
