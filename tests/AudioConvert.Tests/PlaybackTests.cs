using System.IO;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

namespace AudioConvert.Tests
{
    public class PlaybackTests : FormTest
    {
        string Shown => Control<ToolStripStatusLabel>("lbWork").Text;
        IWavePlayer Player => Control<IWavePlayer>("wavePlayer");

        void Play(int row)
        {
            Rows.Items[row].Selected = true;
            Click("btnPlay_Click");
        }

        [Fact]
        public void PlayShowsTheDurationAndPlaysTheSelectedRow()
        {
            LoadList(Tone("short.wav", 8000, 1, 5), Tone("long.wav", 8000, 1, 120));
            Play(0);
            Assert.Equal("时长00:00:05", Shown);
            Assert.Equal(PlaybackState.Playing, Player.PlaybackState);
            Play(1);
            Assert.Equal("时长00:02:00", Shown);
            Assert.Equal(PlaybackState.Playing, Player.PlaybackState);
            Assert.Equal(120, (int)Control<WaveStream>("reader").TotalTime.TotalSeconds);
        }

        [Fact]
        public void StopButtonAndClosingStopPlayback()
        {
            LoadList(Tone("short.wav", 8000, 1, 5));
            Play(0);
            Click("btnPause_Click");
            Assert.Equal(PlaybackState.Stopped, Player.PlaybackState);

            Play(0);
            Call(form, "Form1_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
            Assert.Equal(PlaybackState.Stopped, Player.PlaybackState);
        }

        [Fact]
        public void PlayWithoutASelectedRowOrOnAMissingFileDoesNothing()
        {
            string gone = Path.Combine(dir, "gone.wav");
            LoadList(gone);
            Click("btnPlay_Click");
            Play(0);
            Assert.Null(Player);
            Assert.Equal("", Shown);
        }
    }
}
