/*
 * Keeps one shared settings object, created on first access through Instance, which holds the
 * visual settings, the audible settings and the list of time settings. The private constructor
 * gives each part a fresh default object. The property setters let callers swap in whole
 * replacement objects.
 */
namespace MyWorldTime.Options
{
    public class Settings
    {
        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        static Settings s_this = null;

        /// <summary>
        /// These public fields and the matching properties below read and write the same
        /// references.
        /// </summary>
        public VisualSettings _visualSettings;
        public AudibleSettings _audibleSettings;
        public TimeSettingsList _timeSettingsList;
        private Settings()
        {
            _visualSettings = new VisualSettings();
            _audibleSettings = new AudibleSettings();
            _timeSettingsList = new TimeSettingsList();
        }

        public static Settings Instance
        {
            get
            {
                if (s_this == null)
                    s_this = new Settings();
                return s_this;
            }
        }

        public VisualSettings Visual
        {
            get { return _visualSettings; }
            set { _visualSettings = value; }
        }

        public AudibleSettings Audible
        {
            get { return _audibleSettings; }
            set { _audibleSettings = value; }
        }

        public TimeSettingsList TimeList
        {
            get { return _timeSettingsList; }
            set { _timeSettingsList = value; }
        }
    }
}
