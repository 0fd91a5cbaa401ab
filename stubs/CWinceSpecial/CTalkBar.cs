// Stand-in for the Windows CE host's task bar and camera window. The terminal hid the system
// task bar and ran its camera viewer in a window of its own; this desktop has neither, so the
// stand-in shows nothing and only keeps the state the main window asks about.
namespace CWinceSpecial
{
    public class CTalkBar
    {
        private bool CamaraOpened;
        private bool CamaraVisible;

        public void ShowCursorEx(bool show)
        {
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }

        public void CamaraOpen(string path)
        {
            CamaraOpened = true;
            CamaraVisible = true;
        }

        public void CamaraMoveWindow(int x, int y, int width, int height)
        {
        }

        public void CamaraShow()
        {
            CamaraVisible = CamaraOpened;
        }

        public void CamaraHide()
        {
            CamaraVisible = false;
        }

        public bool IsCamaraVisible()
        {
            return CamaraVisible;
        }

        public void CamaraClose()
        {
            CamaraOpened = false;
            CamaraVisible = false;
        }
    }
}
