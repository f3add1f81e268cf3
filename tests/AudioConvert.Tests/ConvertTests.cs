using System;
using System.IO;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

namespace AudioConvert.Tests
{
    public class ConvertTests : FormTest
    {
        Button Start => Control<Button>("btnStartCombine");
        ToolStripProgressBar Rows3 => Control<ToolStripProgressBar>("PB3");

        void Choose(int rate, int bits, int channels)
        {
            Control<ComboBox>("cbSampleRates").SelectedIndex = rate;
            Control<ComboBox>("cbBitDepths").SelectedIndex = bits;
            Control<ComboBox>("cbChannelCounts").SelectedIndex = channels;
        }

        /// <summary>A mono 22050 Hz tone encoded to MP3 by ffmpeg.</summary>
        string Mp3(string name, double seconds)
        {
            string mp3 = Path.Combine(dir, name);
            Run("ffmpeg", "-v error -i \"" + Tone("tone.wav", 22050, 1, seconds) + "\" \"" + mp3 + "\"");
            return mp3;
        }

        void ConvertAll()
        {
            Click("btnStartCombine_Click");
            WaitUntil(() => Start.Text == "开始转换");
        }

        [Fact]
        public void ConvertsEveryRowIntoTheOutputFolder()
        {
            string wav = Tone("a.wav", 44100, 2, 5);
            string mp3 = Mp3("b.mp3", 5);
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            Control<TextBox>("txtDir").Text = output;
            Choose(5, 1, 0);
            LoadList(wav, mp3);

            Click("btnStartCombine_Click");
            Assert.Equal("停止转换", Start.Text);
            Assert.True(Control<ToolStripProgressBar>("PB1").Available);
            WaitUntil(() => Start.Text == "开始转换");

            Assert.Equal("48000,1,128000", Mp3Format(Path.Combine(output, "a.mp3")));
            Assert.Equal("48000,1,128000", Mp3Format(Path.Combine(output, "b.mp3")));
            Assert.False(File.Exists(wav + ".wav") || File.Exists(mp3 + ".wav"));
            Assert.False(Control<ToolStripProgressBar>("PB1").Available);
            Assert.True(Rows3.Maximum > 100 && Rows3.Value == Rows3.Maximum, "lame's frame counts reached the bar");
        }

        [Fact]
        public void QualityAndFloatGiveA320kMp3BesideTheSource()
        {
            string wav = Tone("a.wav", 44100, 2, 2);
            string mp3 = Mp3("b.mp3", 1);
            byte[] source = File.ReadAllBytes(mp3);
            Control<CheckBox>("chkQuality").Checked = true;
            Assert.True(Setting.LoadSettings(Path.Combine(dir, "config.cfg")).chkQuality);
            LoadList(wav, mp3);

            Choose(4, 3, 1);
            ConvertAll();
            Assert.Equal("44100,2,320000", Mp3Format(Path.Combine(dir, "a.mp3")));
            Assert.Equal(source, File.ReadAllBytes(mp3));
            Assert.Equal("44100,2,320000", Mp3Format(mp3 + ".wav.mp3"));
        }

        [Fact]
        public void StopEndsTheRunAndLeavesLaterRows()
        {
            LoadList(Tone("a.wav", 44100, 2, 60), Tone("b.wav", 8000, 1, 1));
            Click("btnStartCombine_Click");
            Click("btnStartCombine_Click");
            WaitUntil(() => Start.Text == "开始转换");

            Assert.Equal("转换MP3被取消或发生错误", Control<ToolStripStatusLabel>("lbInfo").Text);
            Assert.False(File.Exists(Path.Combine(dir, "b.mp3")));
            Assert.True(Control<Button>("btnAddTask").Enabled);

            // Stop pressed just as a row finished: the next row must end the run, not hang it.
            Start.Text = "停止转换";
            Call(form, "EnableCombineState", true);
            Set(form, "bBreak", true);
            Call(form, "DoNextTask");
            Assert.Equal("开始转换", Start.Text);
            Assert.True(Control<Button>("btnAddTask").Enabled);
            Assert.False(Get<bool>(form, "bBreak"));
        }

        [Fact]
        public void AFileThatIsNotAudioEndsTheRunWithAnError()
        {
            string bad = Path.Combine(dir, "bad.mp3");
            File.WriteAllText(bad, "not audio");
            LoadList(bad, Tone("b.wav", 8000, 1, 1));
            ConvertAll();

            Assert.Equal("转换MP3被取消或发生错误", Control<ToolStripStatusLabel>("lbInfo").Text);
            Assert.False(File.Exists(Path.Combine(dir, "b.mp3")));
        }

        [Fact]
        public void UnattendedRunConvertsTheListIntoTheGivenFolder()
        {
            string list = Path.Combine(dir, "autoconvert.txt");
            File.WriteAllLines(list, new[] { Tone("a.wav", 8000, 1, 1), Tone("b.wav", 8000, 1, 1) });
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;

            Call(form, "LoadTextFileToGrid", list);
            Set(form, "bAutoClose", true);
            Control<TextBox>("txtDir").Text = (string)Call(form, "GetDesDir", (object)new[] { "autoconvert.txt", "dir=" + output });
            Call(form, "Form1_Shown", form, EventArgs.Empty);
            WaitUntil(() => Start.Text == "开始转换");

            Assert.True(File.Exists(Path.Combine(output, "a.mp3")));
            Assert.True(File.Exists(Path.Combine(output, "b.mp3")));
        }

        [Fact]
        public void ConcatenateJoinsWavesOfOneFormatOnly()
        {
            string joined = Path.Combine(dir, "joined.wav");
            string a = Tone("a.wav", 8000, 1, 1), b = Tone("b.wav", 8000, 1, 2);
            form.Concatenate(joined, new[] { a, b });
            using (WaveFileReader reader = new WaveFileReader(joined))
                Assert.Equal(3 * 16000, reader.Length);
            Assert.False(File.Exists(a) || File.Exists(b));

            Exception error = Assert.Throws<InvalidOperationException>(() =>
                form.Concatenate(Path.Combine(dir, "mixed.wav"), new[] { Tone("c.wav", 8000, 1, 1), Tone("d.wav", 8000, 2, 1) }));
            Assert.Equal("不能连接格式不同的波形文件！", error.Message);
        }
    }
}
