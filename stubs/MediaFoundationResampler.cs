// Stand-in for NAudio's MediaFoundationResampler, which calls Windows' Media Foundation and can't
// run here. This one converts for real with NAudio.Core's managed sample providers: mono or
// stereo, the sample rate (WdlResamplingSampleProvider), then 8, 16 or 24-bit PCM or 32-bit float.
using System;
using NAudio.Wave.SampleProviders;

namespace NAudio.Wave
{
    public class MediaFoundationResampler : IWaveProvider, IDisposable
    {
        readonly IWaveProvider output;
        readonly ISampleProvider samples;
        float[] sampleBuffer = new float[0];

        public MediaFoundationResampler(IWaveProvider source, WaveFormat outputFormat)
        {
            ISampleProvider sp = source.ToSampleProvider();
            if (sp.WaveFormat.Channels == 1 && outputFormat.Channels == 2)
                sp = new MonoToStereoSampleProvider(sp);
            else if (sp.WaveFormat.Channels == 2 && outputFormat.Channels == 1)
                sp = new StereoToMonoSampleProvider(sp);
            if (sp.WaveFormat.SampleRate != outputFormat.SampleRate)
                sp = new WdlResamplingSampleProvider(sp, outputFormat.SampleRate);
            samples = sp;
            WaveFormat = outputFormat;
            if (outputFormat.Encoding == WaveFormatEncoding.IeeeFloat)
                output = new SampleToWaveProvider(sp);
            else if (outputFormat.BitsPerSample == 24)
                output = new SampleToWaveProvider24(sp);
            else if (outputFormat.BitsPerSample == 16)
                output = new SampleToWaveProvider16(sp);
        }

        public WaveFormat WaveFormat { get; }

        public int Read(byte[] buffer, int offset, int count)
        {
            if (output != null) return output.Read(buffer, offset, count);
            // 8-bit PCM: unsigned, 128 is silence.
            if (sampleBuffer.Length < count) sampleBuffer = new float[count];
            int read = samples.Read(sampleBuffer, 0, count);
            for (int i = 0; i < read; i++)
                buffer[offset + i] = (byte)(Math.Max(-1f, Math.Min(1f, sampleBuffer[i])) * 127f + 128f);
            return read;
        }

        public void Dispose()
        {
        }
    }
}
