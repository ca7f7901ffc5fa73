/*
 * Plays wave files through winmm's PlaySound, either once or repeatedly. Play(times) starts a
 * background thread that runs PlaySync on this instance. PlaySync repeats the file, checks a
 * cancel flag before each repeat, and can then speak a message through SAPI. Stop sets that flag
 * and halts the current sound. The file name, repeat count, message and flags live in instance
 * fields that the caller's thread writes and the worker thread reads.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using SpeechLib;

namespace Common.Misc
{
    public class Sound
    {
        [DllImport("winmm.dll")]
        private static extern bool PlaySound(string szSound, IntPtr hMod, int flags);

        /// <summary>
        /// Bit values for PlaySound's flags argument; only SND_SYNC, SND_ASYNC and SND_FILENAME are
        /// used here.
        /// </summary>
        private enum Flags
        {
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_MEMORY = 0x0004,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004
        }

        string m_fileName;
        /// <summary>
        /// Defaults to 1, so calling PlaySync directly plays the file once.
        /// </summary>
        int _playTimes = 1;
        bool _isPlaying;
        /// <summary>
        /// Set by Stop and cleared only by Play(times), so a direct PlaySync after a Stop plays
        /// nothing.
        /// </summary>
        bool _cancel;
        string _msgToSpeak;

        public Sound()
        { }

        public Sound(string fileName)
        {
            m_fileName = fileName;
        }

        public Sound(string fileName, bool play)
        {
            m_fileName = fileName;
            if (play) PlayAsync();
        }

        public void PlayAsync()
        {
            PlaySound(m_fileName, IntPtr.Zero, (int)Flags.SND_ASYNC | (int)Flags.SND_FILENAME);
        }

        public void PlaySync()
        {
            _isPlaying = true;
            // A count of zero or less skips the loop, leaving only the spoken message.
            for (int i=0; i<_playTimes; i++)
            {
                // A Stop during a repeat ends that sound, and this check then ends the loop before
                // the next repeat.
                if (_cancel)
                {
                    _isPlaying = false;
                    return;
                }
                PlaySound(m_fileName, IntPtr.Zero, (int)Flags.SND_SYNC | (int)Flags.SND_FILENAME);
            }
            if (_msgToSpeak != null && !_cancel)
                Speech(_msgToSpeak);

            _isPlaying = false;
        }

        public bool IsPlaying
        {
            get { return _isPlaying; }
        }

        public void Play(int times)
        {
            _playTimes = times;
            // Cleared before the thread starts, so a Stop right after this call is not lost.
            _cancel = false;
            Thread t = new Thread(new ThreadStart(PlaySync));
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            _cancel = true;
            // Passing a null sound name to PlaySound stops whatever sound is playing.
            PlaySound(null, IntPtr.Zero, (int)Flags.SND_ASYNC);
        }

        public void Play(string fileName, int times)
        {
            Play(fileName, times, null);
        }

        public void Play(string fileName, int times, string msgToSpeak)
        {
            m_fileName = fileName;
            _msgToSpeak = msgToSpeak;
            // The file and message are stored before the thread starts, so the worker reads the
            // new values.
            Play(times);
        }

        public static void PlayAsync(string fileName)
        {
            PlaySound(fileName, IntPtr.Zero, (int)Flags.SND_ASYNC | (int)Flags.SND_FILENAME);
        }

        public static void PlaySync(string fileName)
        {
            PlaySound(fileName, IntPtr.Zero, (int)Flags.SND_SYNC | (int)Flags.SND_FILENAME);
        }
        public static void Beep()
        {
            Console.Beep();
        }

        public void Speech(string msg)
        {
            SpVoiceClass v = new SpVoiceClass();
            // The async flag makes Speak return at once, so PlaySync does not wait for the speech
            // to finish.
            v.Speak(msg, SpeechVoiceSpeakFlags.SVSFlagsAsync | 
                        SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak);
        }
    }
}
