using System.Drawing;
using System.Windows.Forms;

namespace MyRouter.Controls
{
    /// <summary>
    /// A label whose background shows its parent through.
    /// </summary>
    public class TransparentLabel : Label
    {
        public TransparentLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }
    }
}
