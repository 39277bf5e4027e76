// Stand-in for DirectSound (Managed DirectX), which runs only on Windows. It holds only what
// IMSoundForm calls: each buffer keeps its bytes in memory and a play clock, and no sound is output.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectSound
{
    public enum CooperativeLevel { Priority = 2 }

    public enum WaveFormatTag : short { Pcm = 1 }

    public enum LockFlag { None = 0 }

    public enum BufferPlayFlags { Default = 0 }

    public class Device : IDisposable
    {
        public void SetCooperativeLevel(Control owner, CooperativeLevel level)
        {
        }

        public void Dispose()
        {
        }
    }

    public class WaveFormat
    {
        public WaveFormatTag FormatTag;
        public short Channels;
        public int SamplesPerSecond;
        public int AverageBytesPerSecond;
        public short BlockAlign;
        public short BitsPerSample;
    }

    public class BufferDescription : IDisposable
    {
        public WaveFormat Format;
        public int BufferBytes;
        public bool ControlVolume;
        public bool ControlPan;
        public bool GlobalFocus;
        public bool ControlPositionNotify;
        public bool CanGetCurrentPosition;
        public bool LocateInHardware;
        public bool LocateInSoftware;
        public bool DeferLocation;

        public BufferDescription(WaveFormat format)
        {
            Format = format;
        }

        public void Dispose()
        {
        }
    }

    public struct BufferCaps
    {
        public int BufferBytes;
    }

    /// <summary>
    /// A non-looping buffer: while playing, the position moves on with the clock at the format's
    /// bytes per second, in whole frames, and halts at the buffer's end.
    /// </summary>
    public class SecondaryBuffer : IDisposable
    {
        byte[] Data;
        WaveFormat Format;
        Stopwatch Clock = new Stopwatch();
        int StartPosition;

        /// <summary>
        /// Plain fields that keep any value here; in DirectSound they are properties limited to
        /// -10000..0 for volume and -10000..10000 for pan.
        /// </summary>
        public int Volume;
        public int Pan;

        public SecondaryBuffer(BufferDescription desc, Device device)
        {
            Data = new byte[desc.BufferBytes];
            Format = desc.Format;
        }

        public BufferCaps Caps
        {
            get
            {
                BufferCaps caps = new BufferCaps();
                caps.BufferBytes = Data.Length;
                return caps;
            }
        }

        public void Write(int offset, Stream source, int count, LockFlag flags)
        {
            int done = 0;
            int n;
            while (done < count && (n = source.Read(Data, offset + done, count - done)) > 0)
                done += n;
        }

        public void Read(int offset, Stream destination, int count, LockFlag flags)
        {
            destination.Write(Data, offset, count);
        }

        int Position
        {
            get
            {
                long moved = Clock.ElapsedMilliseconds * Format.AverageBytesPerSecond / 1000;
                moved -= moved % Format.BlockAlign;
                return (int)Math.Min(StartPosition + moved, Data.Length);
            }
        }

        public void GetCurrentPosition(out int play, out int write)
        {
            play = Position;
            // Here the write cursor equals the play cursor; in DirectSound it runs ahead of the
            // play cursor.
            write = play;
        }

        public void SetCurrentPosition(int position)
        {
            StartPosition = position;
            if (Clock.IsRunning)
                Clock.Restart();
            else
                Clock.Reset();
        }

        public void Play(int priority, BufferPlayFlags flags)
        {
            Clock.Start();
        }

        public void Stop()
        {
            StartPosition = Position;
            Clock.Reset();
        }

        public void Dispose()
        {
        }
    }
}
