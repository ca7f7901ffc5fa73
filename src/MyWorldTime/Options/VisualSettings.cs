/*
 * Holds the clock window's behaviour settings as public fields with matching properties, which
 * Persist stores. They cover staying on top, the taskbar icon, auto hiding after a delay and
 * reappearing periodically, the border left showing while hidden, and which mouse click toggles
 * visibility.
 */
using System.Drawing;

namespace MyWorldTime.Options
{
    /// <summary>
    /// How the clock window shows, hides and shows up again. The public fields are what Persist
    /// saves.
    /// </summary>
    public class VisualSettings
    {
        public bool _alwaysOnTop = true;
        public bool _showTaskbarIcon = true;
        public bool _autoHide = false;
        public bool _hideAfter = true;
        /// <summary>
        /// Seconds before auto hide hides the window; the tests set 1 and expect it hidden within
        /// 1.6 seconds.
        /// </summary>
        public int _hideAfterSeconds = 5;
        public bool _showUp = true;
        /// <summary>
        /// How often the hidden window shows up again; with 1 the tests expect it back at the next
        /// minute.
        /// </summary>
        public int _showUpEvery = 15;
        public int _showUpFor = 5;
        /// <summary>
        /// While hidden, the window moves up by its own height and grows by this many pixels, so a
        /// strip this tall stays on screen (height + 4 for 4 in the tests).
        /// </summary>
        public int _borderPixel = 3;
        public Color _borderColor = Color.Black;
        public bool _toggleVisibility = true;
        // 0 is single click and 1 is double click.
        public int _toggleVisibleOnMouseClick = 1;

        public bool AlwaysOnTop
        {
            get { return _alwaysOnTop; }
            set { _alwaysOnTop = value; }
        }

        public bool ShowTaskbarIcon
        {
            get { return _showTaskbarIcon; }
            set { _showTaskbarIcon = value; }
        }

        public bool AutoHide
        {
            get { return _autoHide; }
            set { _autoHide = value; }
        }

        public bool HideAfter
        {
            get { return _hideAfter; }
            set { _hideAfter = value; }
        }

        public int HideAfterSeconds
        {
            get { return _hideAfterSeconds; }
            set { _hideAfterSeconds = value; }
        }

        public bool ShowUp
        {
            get { return _showUp; }
            set { _showUp = value; }
        }

        public int ShowUpEvery
        {
            get { return _showUpEvery; }
            set { _showUpEvery = value; }
        }

        public int ShowUpFor
        {
            get { return _showUpFor; }
            set { _showUpFor = value; }
        }

        public int BorderPixel
        {
            get { return _borderPixel; }
            set { _borderPixel = value; }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public bool ToggleVisibility
        {
            get { return _toggleVisibility; }
            set { _toggleVisibility = value; }
        }

        public int ToggleVisibleOnMouseClick
        {
            get { return _toggleVisibleOnMouseClick; }
            set { _toggleVisibleOnMouseClick = value; }
        }
    }
}
