/*
 * Keeps one process-wide popup flag in a static field, false until set.
 */
namespace MyRouter.Library
{
    public class Properties
    {
        static private bool _bShowPopup;
        static public bool ShowPopup
        {
            get { return _bShowPopup; }
            set { _bShowPopup = value; }
        }
    }
}
