// Stand-in of the NSpeex codec (namespace NSpeex): encodes 16-bit samples frame by frame (160 samples a frame in
// narrow band) into one G.711 mu-law byte per sample, and decodes them back. Not Speex's bit stream, but a real
// lossy round trip of the same frame sizes.
namespace NSpeex
{
    public enum BandMode
    {
        Narrow,
        Wide,
        UltraWide,
    }

    static class MuLaw
    {
        const int Bias = 0x84;
        const int Clip = 32635;

        public static byte Encode(short sample)
        {
            int s = sample;
            int sign = (s >> 8) & 0x80;
            if (sign != 0) s = -s;
            if (s > Clip) s = Clip;
            s += Bias;
            int exponent = 7;
            for (int mask = 0x4000; (s & mask) == 0 && exponent > 0; mask >>= 1) exponent--;
            int mantissa = (s >> (exponent + 3)) & 0x0F;
            return (byte)~(sign | (exponent << 4) | mantissa);
        }

        public static short Decode(byte b)
        {
            int u = ~b & 0xFF;
            int sign = u & 0x80;
            int exponent = (u >> 4) & 0x07;
            int mantissa = u & 0x0F;
            int s = ((mantissa << 3) + Bias) << exponent;
            s -= Bias;
            return (short)(sign != 0 ? -s : s);
        }
    }

    public class SpeexEncoder
    {
        readonly BandMode m_Mode;

        public SpeexEncoder(BandMode mode) { m_Mode = mode; }

        // Samples per frame: 160 narrow band, 320 wide, 640 ultra-wide.
        public int FrameSize
        {
            get { return m_Mode == BandMode.Narrow ? 160 : (m_Mode == BandMode.Wide ? 320 : 640); }
        }

        // Encodes the whole frames of inData[inOffset .. inOffset+inCount) into outData at outOffset, at most
        // outCount bytes; returns the number of bytes written.
        public int Encode(short[] inData, int inOffset, int inCount, byte[] outData, int outOffset, int outCount)
        {
            int frames = inCount / FrameSize;
            int samples = frames * FrameSize;
            if (samples > outCount) samples = (outCount / FrameSize) * FrameSize;
            if (samples > outData.Length - outOffset) samples = ((outData.Length - outOffset) / FrameSize) * FrameSize;
            for (int i = 0; i < samples; ++i) outData[outOffset + i] = MuLaw.Encode(inData[inOffset + i]);
            return samples < 0 ? 0 : samples;
        }
    }

    public class SpeexDecoder
    {
        readonly BandMode m_Mode;
        readonly bool m_Enhanced;

        public SpeexDecoder(BandMode mode, bool enhanced)
        {
            m_Mode = mode;
            m_Enhanced = enhanced;
        }

        public int FrameSize
        {
            get { return m_Mode == BandMode.Narrow ? 160 : (m_Mode == BandMode.Wide ? 320 : 640); }
        }

        // Decodes inCount bytes into outData at outOffset and returns the number of samples. A lost frame gives
        // one frame of silence. peak is the largest absolute sample decoded (32767 for silence), so the caller
        // can scale the output to full range.
        public int Decode(byte[] inData, int inOffset, int inCount, short[] outData, int outOffset, bool lostFrame, out int peak)
        {
            peak = 0;
            int count;
            if (lostFrame || inData == null)
            {
                count = System.Math.Min(FrameSize, outData.Length - outOffset);
                for (int i = 0; i < count; ++i) outData[outOffset + i] = 0;
            }
            else
            {
                count = System.Math.Min(inCount, outData.Length - outOffset);
                for (int i = 0; i < count; ++i)
                {
                    short s = MuLaw.Decode(inData[inOffset + i]);
                    outData[outOffset + i] = s;
                    int a = s < 0 ? -s : s;
                    if (a > peak) peak = a;
                }
            }
            if (peak == 0) peak = 32767;
            return count;
        }
    }
}
