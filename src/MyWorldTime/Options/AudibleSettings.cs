namespace MyWorldTime.Options
{
    /// <summary>
    /// What sounds and speaks on the whole hour and every set minutes. The public fields are what
    /// Persist saves.
    /// </summary>
    public class AudibleSettings
    {
        public bool _playSoundHour = false;
        public string _playHourSound = "";
        // 0 plays as many times as the hour; 1 to 5 that many times.
        public int _playHourTimes = 0;
        public bool _speakTimeHour = false;
        public string _speakHourText = "Time now is [hour] o'clock";
        public bool _playSoundMinute = false;
        public string _playMinuteSound = "";
        public int _playMinuteTimes = 1;
        public int _playMinuteEvery = 15;
        public bool _speakTimeMinute = false;
        public string _speakMinuteText = "Time now is [hour] [minute]";
        public bool _stopPlayingSound = true;
        // 0 is single click and 1 is double click.
        public int _stopPlayingIndex = 0;

        public bool PlaySoundHour
        {
            get { return _playSoundHour; }
            set { _playSoundHour = value; }
        }

        public string PlayHourSound
        {
            get { return _playHourSound; }
            set { _playHourSound = value; }
        }

        public int PlayHourTimes
        {
            get { return _playHourTimes; }
            set { _playHourTimes = value; }
        }

        public bool SpeakTimeHour
        {
            get { return _speakTimeHour; }
            set { _speakTimeHour = value; }
        }

        public string SpeakHourText
        {
            get { return _speakHourText; }
            set { _speakHourText = value; }
        }

        public bool PlaySoundMinute
        {
            get { return _playSoundMinute; }
            set { _playSoundMinute = value; }
        }

        public string PlayMinuteSound
        {
            get { return _playMinuteSound; }
            set { _playMinuteSound = value; }
        }

        public int PlayMinuteTimes
        {
            get { return _playMinuteTimes; }
            set { _playMinuteTimes = value; }
        }

        public int PlayMinuteEvery
        {
            get { return _playMinuteEvery; }
            set { _playMinuteEvery = value; }
        }

        public bool SpeakTimeMinute
        {
            get { return _speakTimeMinute; }
            set { _speakTimeMinute = value; }
        }

        public string SpeakMinuteText
        {
            get { return _speakMinuteText; }
            set { _speakMinuteText = value; }
        }

        public bool StopPlayingSound
        {
            get { return _stopPlayingSound; }
            set { _stopPlayingSound = value; }
        }

        public int StopPlayingIndex
        {
            get { return _stopPlayingIndex; }
            set { _stopPlayingIndex = value; }
        }

        /// <summary>
        /// The hour text as a format: braces are doubled and [hour] becomes {0}.
        /// </summary>
        public string GetSpeakHourText()
        {
            return _speakHourText.Replace("{", "{{").Replace("}", "}}").Replace("[hour]", "{0}");
        }

        /// <summary>
        /// The minute text as a format: braces are doubled, [hour] becomes {0} and [minute] {1}.
        /// </summary>
        public string GetSpeakMinuteText()
        {
            return _speakMinuteText.Replace("{", "{{").Replace("}", "}}").Replace("[hour]", "{0}").Replace("[minute]", "{1}");
        }
    }
}
