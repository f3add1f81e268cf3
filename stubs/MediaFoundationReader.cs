// Stand-in for NAudio's MediaFoundationReader, which decodes through Windows' Media Foundation and
// can't run here. This one has Debian's ffmpeg decode the file (mp3, wma, wav, mp4...) into a
// temporary 16-bit PCM WAV file and reads that; a file ffmpeg can't decode throws.
using System;
using System.Diagnostics;
using System.IO;

namespace NAudio.Wave
{
    public class MediaFoundationReader : WaveStream
    {
        readonly string tempFile = Path.GetTempFileName();
        readonly WaveFileReader wav;

        public MediaFoundationReader(string file)
        {
            ProcessStartInfo start = new ProcessStartInfo("ffmpeg",
                "-nostdin -v error -y -i \"" + file + "\" -vn -f wav -acodec pcm_s16le \"" + tempFile + "\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            string error;
            int exitCode;
            using (Process ffmpeg = Process.Start(start))
            {
                error = ffmpeg.StandardError.ReadToEnd();
                ffmpeg.WaitForExit();
                exitCode = ffmpeg.ExitCode;
            }
            if (exitCode != 0)
            {
                File.Delete(tempFile);
                throw new InvalidDataException(error.Trim());
            }
            wav = new WaveFileReader(tempFile);
        }

        public override WaveFormat WaveFormat => wav.WaveFormat;

        public override long Length => wav.Length;

        public override long Position
        {
            get => wav.Position;
            set => wav.Position = value;
        }

        public override int Read(byte[] buffer, int offset, int count) => wav.Read(buffer, offset, count);

        protected override void Dispose(bool disposing)
        {
            if (disposing && wav != null)
            {
                wav.Dispose();
                File.Delete(tempFile);
            }
            base.Dispose(disposing);
        }
    }
}
