using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AudioConvert.Tests
{
    public class StartTests : FormTest
    {
        [Fact]
        public void UnboundBuildClosesAtOnceAndConvertsNothing()
        {
            string app = Path.Combine(dir, "app");
            Directory.CreateDirectory(app);
            foreach (string file in new[] { "AudioConvert.exe", "NAudio.Core.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(app, file));
            File.WriteAllText(Path.Combine(app, "autoconvert.txt"), Tone("a.wav", 8000, 1, 1));

            ProcessStartInfo start = new ProcessStartInfo("mono", "AudioConvert.exe autoconvert.txt dir=" + dir)
            {
                WorkingDirectory = app,
                UseShellExecute = false
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
                Assert.True(p.WaitForExit(60000), "the unbound build kept running");

            Assert.Empty(Directory.GetFiles(dir, "*.mp3"));
            Assert.Equal("", Setting.LoadSettings(Path.Combine(app, "config.cfg")).nFileSize);
        }

        [Fact]
        public void DefaultsFillTheComboLists()
        {
            Assert.Equal("44100", Control<ComboBox>("cbSampleRates").Text);
            Assert.Equal("16", Control<ComboBox>("cbBitDepths").Text);
            Assert.Equal("立体声", Control<ComboBox>("cbChannelCounts").Text);
        }

        [Fact]
        public void SettingsComeBackAfterClose()
        {
            Control<ComboBox>("cbSampleRates").SelectedIndex = 2;
            Control<ComboBox>("cbBitDepths").SelectedIndex = 0;
            Control<ComboBox>("cbChannelCounts").SelectedIndex = 0;
            Control<TextBox>("txtDir").Text = dir;
            form.SetBounds(30, 40, 800, 400);
            Close(form);

            Form1 again = NewForm();
            Assert.Equal("22050", Get<ComboBox>(again, "cbSampleRates").Text);
            Assert.Equal("8", Get<ComboBox>(again, "cbBitDepths").Text);
            Assert.Equal("单声道", Get<ComboBox>(again, "cbChannelCounts").Text);
            Assert.Equal(dir, Get<TextBox>(again, "txtDir").Text);
            Assert.Equal(new Rectangle(30, 40, 800, 400), again.Bounds);

            again.WindowState = FormWindowState.Maximized;
            Close(again);
            Assert.Equal(FormWindowState.Maximized, NewForm().WindowState);
        }

        static void Close(Form1 f)
        {
            Call(f, "Form1_FormClosing", f, new FormClosingEventArgs(CloseReason.UserClosing, false));
        }

        [Fact]
        public void HiddenKeySequenceShowsTemporaryRegistration()
        {
            Keys held = Keys.Control | Keys.Alt | Keys.Shift;
            Press(held | Keys.F1, held | Keys.A, held | Keys.F2, held | Keys.F3);
            Assert.NotEqual("临时注册", Control<ToolStripStatusLabel>("lbWork").Text);

            Press(held | Keys.F1, held | Keys.F2, held | Keys.F3);
            Assert.Equal("临时注册", Control<ToolStripStatusLabel>("lbWork").Text);
        }

        void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
                Call(form, "Form1_KeyDown", form, new KeyEventArgs(key));
        }
    }
}
