using System.Windows.Forms;

namespace MyRouter.Controls
{
    /// <summary>
    /// A list view drawn double-buffered, so that it does not flicker while it is refilled.
    /// </summary>
    public class ListView_FlickerControl : ListView
    {
        public ListView_FlickerControl()
        {
            DoubleBuffered = true;
        }
    }
}
