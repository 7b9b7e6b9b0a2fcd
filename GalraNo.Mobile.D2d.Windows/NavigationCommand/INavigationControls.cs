/*
 * Declares one call taking a keystroke command and search text.
 */
namespace GalraNo.Mobile.D2d.Windows.NavigationCommand
{
    public interface INavigationControls
    {
        void NavigationCall(string KeyStrokeCmd, string searchText);
    }
}
