/*
 * Holds the settings of one clock entry, each as a public field with a matching property. Persist
 * reads and writes the fields, and TimeSettingsList reads the properties to lay out and paint a
 * column. DisplayText and Now look up the system time zone by _timeZoneId on every read, so they
 * depend on that id being one FindSystemTimeZoneById accepts. Now converts the machine's current
 * local time into that zone and then shifts it by _timeZoneAdjust minutes.
 */
using System;
using System.Drawing;

namespace MyWorldTime.Options
{
    /// <summary>
    /// One time shown by the clock window: its zone and adjustment, and how its name, date and
    /// time look. The public fields are what Persist saves.
    /// </summary>
    public class TimeSettings
    {
        public string _name = "New Time";
        public bool _visible = true;
        public bool _showName = true;
        public Font _nameFont = SystemFonts.DefaultFont;
        public Color _nameColor = Color.White;
        /// <summary>
        /// The id is taken when the entry is made, so a new entry shows local time until a zone is
        /// chosen; the tests set IANA ids such as "Asia/Tokyo".
        /// </summary>
        public string _timeZoneId = TimeZoneInfo.Local.Id;
        // Minutes added to the zone's time, for when daylight saving is not applied right.
        public int _timeZoneAdjust = 0;
        public bool _showDate = true;
        /// <summary>
        /// When the date equals the first visible entry's, GetColumns strips every run of three or
        /// more 'd's from the format, so "MMM d ddd" becomes "MMM d".
        /// </summary>
        public bool _hideDayIfSame = false;
        /// <summary>
        /// Leaves this entry's date out entirely when it equals the first visible entry's; the
        /// first entry itself always counts as not the same.
        /// </summary>
        public bool _showDateFirstOnly = false;
        public Font _dateFont = SystemFonts.DefaultFont;
        public Color _dateColor = Color.White;
        /// <summary>
        /// Month abbreviation, day number and abbreviated day of week, e.g. "MMM d ddd" prints the
        /// short month, the day and the short weekday name.
        /// </summary>
        public string _dateFormat = "MMM d ddd";
        public bool _showTime = true;
        /// <summary>
        /// A new 12 point bold Font of the default family is made for each instance.
        /// </summary>
        public Font _timeFont = new Font(SystemFonts.DefaultFont.FontFamily, 12, FontStyle.Bold);
        public Color _timeColor = Color.White;
        /// <summary>
        /// 12-hour clock with seconds and the AM/PM designator.
        /// </summary>
        public string _timeFormat = "hh:mm:ss tt";
        /// <summary>
        /// Gradient start colour; Draw fills the whole column from this to _backColorSecond.
        /// </summary>
        public Color _backColorFirst = Color.RoyalBlue;
        public Color _backColorSecond = Color.Navy;
        // Index into Horizontal, Vertical, Forward Diagonal and Backward Diagonal.
        public int _backColorGradient = 1;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public bool ShowName
        {
            get { return _showName; }
            set { _showName = value; }
        }

        public Font NameFont
        {
            get { return _nameFont; }
            set { _nameFont = value; }
        }

        public Color NameColor
        {
            get { return _nameColor; }
            set { _nameColor = value; }
        }

        public string TimeZoneId
        {
            get { return _timeZoneId; }
            set { _timeZoneId = value; }
        }

        public int TimeZoneAdjust
        {
            get { return _timeZoneAdjust; }
            set { _timeZoneAdjust = value; }
        }

        /// <summary>
        /// The zone as the Options dialog lists it: "DisplayName - Id".
        /// </summary>
        public string DisplayText
        {
            get
            {
                // FindSystemTimeZoneById throws TimeZoneNotFoundException for an id the system
                // does not know, so this getter throws too.
                TimeZoneInfo zone = TimeZoneInfo.FindSystemTimeZoneById(_timeZoneId);
                return zone.DisplayName + " - " + zone.Id;
            }
        }

        /// <summary>
        /// The time now in the zone, plus the adjustment.
        /// </summary>
        public DateTime Now
        {
            get
            {
                // DateTime.Now has Local kind, so ConvertTime converts from the machine's zone
                // into the stored zone.
                DateTime now = TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.FindSystemTimeZoneById(_timeZoneId));
                // Negative minutes move the time back; 24 * 60 moves it to the next day, which the
                // date tests use.
                return now.AddMinutes(_timeZoneAdjust);
            }
        }

        public bool ShowDate
        {
            get { return _showDate; }
            set { _showDate = value; }
        }

        public bool HideDayIfSame
        {
            get { return _hideDayIfSame; }
            set { _hideDayIfSame = value; }
        }

        public bool ShowDateFirstOnly
        {
            get { return _showDateFirstOnly; }
            set { _showDateFirstOnly = value; }
        }

        public Font DateFont
        {
            get { return _dateFont; }
            set { _dateFont = value; }
        }

        public Color DateColor
        {
            get { return _dateColor; }
            set { _dateColor = value; }
        }

        public string DateFormat
        {
            get { return _dateFormat; }
            set { _dateFormat = value; }
        }

        public bool ShowTime
        {
            get { return _showTime; }
            set { _showTime = value; }
        }

        public Font TimeFont
        {
            get { return _timeFont; }
            set { _timeFont = value; }
        }

        public Color TimeColor
        {
            get { return _timeColor; }
            set { _timeColor = value; }
        }

        public string TimeFormat
        {
            get { return _timeFormat; }
            set { _timeFormat = value; }
        }

        public Color BackColorFirst
        {
            get { return _backColorFirst; }
            set { _backColorFirst = value; }
        }

        public Color BackColorSecond
        {
            get { return _backColorSecond; }
            set { _backColorSecond = value; }
        }

        /// <summary>
        /// Cast to LinearGradientMode when drawing, so the default 1 is Vertical: RoyalBlue at the
        /// top fading to Navy at the bottom.
        /// </summary>
        public int BackColorGradient
        {
            get { return _backColorGradient; }
            set { _backColorGradient = value; }
        }
    }
}
