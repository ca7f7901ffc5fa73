// Stand-in for SpeechLib, the COM interop of Windows' speech API (SAPI), which this machine does
// not have. Only the members My World Time calls: the text is handed to espeak-ng.
using System;
using System.Diagnostics;

namespace SpeechLib
{
    [Flags]
    public enum SpeechVoiceSpeakFlags
    {
        SVSFDefault = 0,
        SVSFlagsAsync = 1,
        SVSFPurgeBeforeSpeak = 2
    }

    public class SpVoiceClass
    {
        private static Process s_speaking;

        public int Speak(string Text, SpeechVoiceSpeakFlags Flags)
        {
            if ((Flags & SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak) != 0 && s_speaking != null && !s_speaking.HasExited)
            {
                s_speaking.Kill();
            }

            // The text goes in on standard input, so no quoting of it is needed.
            ProcessStartInfo info = new ProcessStartInfo("espeak-ng");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            Process p = Process.Start(info);
            p.StandardInput.Write(Text);
            p.StandardInput.Close();
            s_speaking = p;

            if ((Flags & SpeechVoiceSpeakFlags.SVSFlagsAsync) == 0)
            {
                p.WaitForExit();
            }
            return 0;
        }
    }
}
