using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Common.Misc;
using Microsoft.Win32;
using MyWorldTime.Options;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MyWorldTime.Tests
{
    /// <summary>
    /// Drives the forms as a user would: reaches their private controls and handlers, answers their
    /// message boxes and reads what the stand-ins report.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object obj, string field)
        {
            return (T)obj.GetType().GetField(field, Any).GetValue(obj);
        }

        public static void Set(object obj, string field, object value)
        {
            obj.GetType().GetField(field, Any).SetValue(obj, value);
        }

        public static object Call(object obj, string method, params object[] args)
        {
            return obj.GetType().GetMethods(Any).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(obj, args);
        }

        public static void Click(object obj, string method)
        {
            Call(obj, method, null, EventArgs.Empty);
        }

        public static void Pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (sw.ElapsedMilliseconds < ms);
        }

        /// <summary>
        /// Nothing of the program in the registry and fresh settings, as on a first run.
        /// </summary>
        public static void FirstRun()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Reg.SubKey("Settings"), false);
            Registry.CurrentUser.DeleteSubKeyTree(Reg.SubKey("MainForm"), false);
            Restart();
        }

        /// <summary>
        /// Fresh settings in memory, as when the program starts again.
        /// </summary>
        public static void Restart()
        {
            typeof(Settings).GetField("s_this", Any).SetValue(null, null);
        }

        public static MainForm ShowMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            Pump(100);
            return form;
        }

        /// <summary>
        /// Runs act and closes each message box or other modal dialog it shows, waiting for at least count of them;
        /// gives back their captions and texts.
        /// </summary>
        public static List<string[]> Dialogs(Action act, int count)
        {
            List<string[]> seen = new List<string[]>();
            bool done = false;
            Thread watcher = new Thread(() =>
            {
                while (!done)
                {
                    Form[] forms;
                    try
                    {
                        forms = Application.OpenForms.Cast<Form>().ToArray();
                    }
                    catch (InvalidOperationException)
                    {
                        continue;
                    }
                    foreach (Form box in forms.Where(f => f.Modal && f.Visible && f.Tag == null))
                    {
                        box.Tag = "answered";
                        lock (seen)
                        {
                            FieldInfo text = box.GetType().GetField("msgbox_text", Any);
                            seen.Add(new[] { box.Text, text == null ? null : (string)text.GetValue(box) });
                        }
                        box.BeginInvoke(new MethodInvoker(box.Close));
                    }
                    Thread.Sleep(50);
                }
            });
            watcher.IsBackground = true;
            watcher.Start();
            try
            {
                act();
                Stopwatch sw = Stopwatch.StartNew();
                while (seen.Count < count && sw.ElapsedMilliseconds < 20000)
                {
                    Pump(50);
                }
            }
            finally
            {
                done = true;
                watcher.Join();
            }
            return seen;
        }

        [DllImport("libc")]
        static extern int dup(int fd);
        [DllImport("libc")]
        static extern int dup2(int fd, int fd2);
        [DllImport("libc")]
        static extern int open(string path, int flags);
        [DllImport("libc")]
        static extern int close(int fd);

        /// <summary>
        /// What native code writes on stderr while act runs: the winmm stand-in reports each
        /// PlaySound call there.
        /// </summary>
        public static string Stderr(Action act)
        {
            string file = Path.GetTempFileName();
            int saved = dup(2);
            int fd = open(file, 1);
            dup2(fd, 2);
            close(fd);
            try
            {
                act();
            }
            finally
            {
                dup2(saved, 2);
                close(saved);
            }
            return File.ReadAllText(file);
        }

        /// <summary>
        /// A silent wave of the given length (8000 bytes a second).
        /// </summary>
        public static string Wave(int ms)
        {
            string file = Path.GetTempFileName() + ".wav";
            int size = ms * 8;
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write("RIFF".ToCharArray());
                w.Write(36 + size);
                w.Write("WAVEfmt ".ToCharArray());
                w.Write(16);
                w.Write((short)1);
                w.Write((short)1);
                w.Write(8000);
                w.Write(8000);
                w.Write((short)1);
                w.Write((short)8);
                w.Write("data".ToCharArray());
                w.Write(size);
                w.Write(new byte[size]);
            }
            return file;
        }

        /// <summary>
        /// Puts an espeak-ng first on PATH that adds what it is given to speak to a file, a line
        /// each time, and gives back a function that waits for that file and reads it.
        /// </summary>
        public static Func<string> Speech()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mwt-speech");
            string spoken = Path.Combine(dir, "spoken.txt");
            Directory.CreateDirectory(dir);
            File.Delete(spoken);
            File.WriteAllText(Path.Combine(dir, "espeak-ng"), "#!/bin/sh\n{ cat; echo; } >> " + spoken + "\n");
            Process.Start("chmod", "+x " + Path.Combine(dir, "espeak-ng")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            if (!path.StartsWith(dir))
            {
                Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            }
            return () =>
            {
                Stopwatch sw = Stopwatch.StartNew();
                // Each text is whole once the line ending after it is written.
                while (!(File.Exists(spoken) && File.ReadAllText(spoken).EndsWith("\n")) && sw.ElapsedMilliseconds < 5000)
                {
                    Pump(50);
                }
                return File.Exists(spoken) ? File.ReadAllText(spoken).TrimEnd('\n') : null;
            };
        }

        /// <summary>
        /// Waits out the first seconds of a minute, where the clock's timer does its once-a-minute
        /// work, then runs start and waits for the next minute to begin.
        /// </summary>
        public static void AtNextMinute(Action start)
        {
            while (DateTime.Now.Second <= 2)
            {
                Pump(200);
            }
            start();
            while (DateTime.Now.Second > 1)
            {
                Pump(200);
            }
        }
    }
}
