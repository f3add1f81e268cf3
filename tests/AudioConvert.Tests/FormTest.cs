using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AudioConvert.Tests
{
    /// <summary>
    /// Each test gets a scratch folder and a Form1 set up as Form1_Load does behind the binding
    /// check: a Setting from Setting.LoadSettings (config.cfg in the scratch folder), InitPara and
    /// OpenTask. The tests then call the form's own handlers.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        protected readonly string dir = Path.Combine(Path.GetTempPath(), "AudioConvert.Tests." + Guid.NewGuid().ToString("N"));
        protected readonly Form1 form;

        protected FormTest()
        {
            Directory.CreateDirectory(dir);
            form = NewForm();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        protected Form1 NewForm()
        {
            Form1 f = new Form1();
            IntPtr handle = f.Handle, list = Get<ListView>(f, "lvTask").Handle;
            Set(f, "setting", Setting.LoadSettings(Path.Combine(dir, "config.cfg")));
            Call(f, "InitPara");
            Set(f, "taskfile", Path.Combine(dir, "task.act"));
            Call(f, "OpenTask");
            return f;
        }

        protected static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Members).Invoke(target, args);
        }

        protected static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Members).GetValue(target);
        }

        protected static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Members).SetValue(target, value);
        }

        protected void Click(string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        protected T Control<T>(string name)
        {
            return Get<T>(form, name);
        }

        protected ListView Rows => Control<ListView>("lvTask");

        protected string[] Column(int col)
        {
            return Rows.Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToArray();
        }

        /// <summary>Lists the paths through the form's own LoadTextFileToGrid.</summary>
        protected void LoadList(params string[] paths)
        {
            string list = Path.Combine(dir, "list.txt");
            File.WriteAllLines(list, paths);
            Call(form, "LoadTextFileToGrid", list);
        }

        protected static void WaitUntil(Func<bool> done, int seconds = 120)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Types text into the next file dialog's name box and presses its OK button.</summary>
        protected static void AnswerFileDialog(string text)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Dispose();
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = text;
                ((Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
        }

        /// <summary>A 16-bit sine tone written with NAudio's WaveFileWriter.</summary>
        protected string Tone(string name, int rate, int channels, double seconds)
        {
            string path = Path.Combine(dir, name);
            using (WaveFileWriter writer = new WaveFileWriter(path, new WaveFormat(rate, 16, channels)))
            {
                for (int i = 0; i < (int)(rate * seconds); i++)
                    for (int c = 0; c < channels; c++)
                        writer.WriteSample(0.5f * (float)Math.Sin(2 * Math.PI * 440 * i / rate));
            }
            return path;
        }

        protected static string Run(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(start))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output.Trim();
            }
        }

        /// <summary>"sample rate,channels,bit rate" of an MP3's audio stream, read by ffprobe.</summary>
        protected static string Mp3Format(string path)
        {
            return Run("ffprobe", "-v error -select_streams a -show_entries stream=sample_rate,channels,bit_rate -of csv=p=0 \"" + path + "\"").TrimEnd(',');
        }
    }
}
