using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace AudioConvert
{
    public delegate void eventDone();
    public delegate void eventCanceled();
    public delegate void eventProgress(LameProgress Progress);

    public class LameProgress
    {
        public int FrameCurrent;
        public int FrameMax;
    }

    /// <summary>
    /// Runs the lame encoder on InFile into OutFile in the background. Progress is raised for each
    /// frame count that lame writes to stderr ("  100/193  (52%)|..."), then Done when lame exits
    /// with 0, or Canceled when it fails or is cancelled. The events come off the UI thread.
    /// </summary>
    public class Shell
    {
        static readonly Regex FrameCount = new Regex(@"^\s*(\d+)/(\d+)\s+\(");

        Process process;
        volatile bool canceled;

        public event eventDone Done;
        public event eventCanceled Canceled;
        public event eventProgress Progress;

        public string InFile { get; set; }
        public string OutFile { get; set; }
        public string Options { get; set; }

        public void Start()
        {
            string lame = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lame.exe");
            if (!File.Exists(lame)) lame = "lame";
            process = new Process();
            // The form builds its paths with '\\'; lame gets them in this system's own form.
            string paths = " \"" + InFile + "\" \"" + OutFile + "\"";
            process.StartInfo = new ProcessStartInfo(lame, Options + paths.Replace('\\', Path.DirectorySeparatorChar))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            new Thread(Run) { IsBackground = true }.Start();
        }

        void Run()
        {
            try
            {
                process.Start();
            }
            catch (Win32Exception)
            {
                Canceled?.Invoke();
                return;
            }
            StringBuilder line = new StringBuilder();
            int c;
            while ((c = process.StandardError.Read()) >= 0)
            {
                if (c != '\r' && c != '\n')
                {
                    line.Append((char)c);
                    continue;
                }
                Match m = FrameCount.Match(line.ToString());
                line.Clear();
                if (m.Success)
                    Progress?.Invoke(new LameProgress { FrameCurrent = int.Parse(m.Groups[1].Value), FrameMax = int.Parse(m.Groups[2].Value) });
            }
            process.WaitForExit();
            if (!canceled && process.ExitCode == 0)
                Done?.Invoke();
            else
                Canceled?.Invoke();
        }

        /// <summary>
        /// Ends a lame that is still running; once it has ended this does nothing.
        /// </summary>
        public void Cancel()
        {
            canceled = true;
            try
            {
                if (!process.HasExited) process.Kill();
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is Win32Exception)
            {
            }
        }
    }
}
