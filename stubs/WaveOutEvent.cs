// Stand-in for NAudio's WaveOutEvent, which drives Windows' winmm sound output and can't run here.
// There is no sound card to feed: Play() reads the provider on a background thread at its own byte
// rate, so playing lasts as long as the sound, and writes the bytes nowhere.
using System;
using System.Diagnostics;
using System.Threading;

namespace NAudio.Wave
{
    public class WaveOutEvent : IWavePlayer
    {
        IWaveProvider provider;
        Thread thread;
        volatile PlaybackState state = PlaybackState.Stopped;
        bool disposed;

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public float Volume { get; set; } = 1f;

        public PlaybackState PlaybackState => state;

        public WaveFormat OutputWaveFormat => provider?.WaveFormat;

        public void Init(IWaveProvider waveProvider)
        {
            if (disposed) throw new ObjectDisposedException(nameof(WaveOutEvent));
            Stop();
            provider = waveProvider;
        }

        public void Play()
        {
            if (provider == null) throw new InvalidOperationException("Must call Init first");
            if (state == PlaybackState.Playing) return;
            bool resume = state == PlaybackState.Paused;
            state = PlaybackState.Playing;
            if (resume) return;
            thread = new Thread(PlaybackThread) { IsBackground = true };
            thread.Start();
        }

        void PlaybackThread()
        {
            Exception exception = null;
            byte[] buffer = new byte[Math.Max(provider.WaveFormat.AverageBytesPerSecond / 10, provider.WaveFormat.BlockAlign)];
            long played = 0;
            Stopwatch clock = Stopwatch.StartNew();
            try
            {
                while (state != PlaybackState.Stopped)
                {
                    if (state == PlaybackState.Paused)
                    {
                        clock.Stop();
                        Thread.Sleep(10);
                        continue;
                    }
                    clock.Start();
                    int read = provider.Read(buffer, 0, buffer.Length);
                    if (read == 0) break;
                    played += read;
                    long due = played * 1000 / provider.WaveFormat.AverageBytesPerSecond - clock.ElapsedMilliseconds;
                    while (due > 0 && state == PlaybackState.Playing)
                    {
                        Thread.Sleep((int)Math.Min(due, 10));
                        due -= 10;
                    }
                }
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            state = PlaybackState.Stopped;
            PlaybackStopped?.Invoke(this, new StoppedEventArgs(exception));
        }

        public void Pause()
        {
            if (state == PlaybackState.Playing) state = PlaybackState.Paused;
        }

        public void Stop()
        {
            state = PlaybackState.Stopped;
            if (thread != null && thread != Thread.CurrentThread) thread.Join();
            thread = null;
        }

        public void Dispose()
        {
            Stop();
            disposed = true;
        }
    }
}
