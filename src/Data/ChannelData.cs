using System.Runtime.InteropServices;

namespace SelvoRo
{
    /// <summary>
    /// 设备的全部设置数据, 每个记录的 Data 按设备的字节顺序排列 (Pack = 1)
    /// </summary>
    public class ChannelData
    {
        public _common[] Common = new _common[16];
        public _gain[] Gain = new _gain[16];
        public _music[] Music = new _music[16];
        public _compressor[] Compressor = new _compressor[16];
        public _xover[] Xover = new _xover[16];
        public _eq[] EQ = new _eq[16];
        public _volume Volume = new _volume();
        public _source Source = new _source();
        public _noise Noise = new _noise();
        /// <summary>
        /// 8 个模式名称
        /// </summary>
        public string[] ModeNameArray = new string[8];
        public byte CurrentMode;
        public byte BootMode;
        public int Baud;
        /// <summary>
        /// 0 中文, 1 English
        /// </summary>
        public int Language;
        /// <summary>
        /// 模式调用中, 心跳不计数
        /// </summary>
        public bool IsCall;

        public class _common
        {
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct _data { public ushort Gain; public byte Mute; public byte Phase; public uint Delay; }
            public _data Data;
        }

        public class _gain
        {
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct _data { public ushort Mic; public ushort Axe; }
            public _data Data;
        }

        public class _music
        {
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct _data { public ushort Music; }
            public _data Data;
        }

        public class _xover
        {
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct _data { public ushort HPF; public byte HT; public byte HS; public ushort LPF; public byte LT; public byte LS; }
            public _data Data;
        }

        public class _compressor
        {
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct _data { public ushort Threshold; public byte Attack; public byte Release; public byte Rate; }
            public _data Data;
        }

        public class _volume
        {
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct _data { public byte Volume; }
            public _data Data;
        }

        public class _source
        {
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct _data { public byte Source; }
            public _data Data;
        }

        public class _noise
        {
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct _data { public ushort Noise; public byte Attack; public byte Release; }
            public _data Data;
        }

        public class _eq
        {
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public struct _band { public ushort Freq; public ushort Gain; public ushort Q; public byte Spare; public byte Type; }
            /// <summary>
            /// 12 段均衡
            /// </summary>
            public _band[] Data = new _band[12];
        }
    }
}
