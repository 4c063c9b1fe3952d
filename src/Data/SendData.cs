using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelvoRo
{
    /// <summary>
    /// 发送数据: 把命令和记录打包成 20 字节的帧, 放进缓存池, 由 MainFrm.CachePool 发出
    /// </summary>
    public static class SendData
    {
        /// <summary>
        /// 发送缓存池
        /// </summary>
        public static List<byte> CacheArray = new List<byte>();
        /// <summary>
        /// 为 false 时 SendToCachePool 不发送 (读取或刷新页面时设置控件)
        /// </summary>
        public static bool IsPass;

        /// <summary>
        /// 把一个记录放进缓存池, 一帧: 6 通道, 7 序号 (均衡为段号 0-11, 其它为 0), 8 起为记录
        /// </summary>
        public static void SendToCachePool(byte op, byte channel, byte type, object data, byte index = 0)
        {
            if (!IsPass)
                return;
            byte[] payload = new byte[12];
            payload[0] = channel;
            payload[1] = index;
            StructToBytes(data).CopyTo(payload, 2);
            CacheArray.AddRange(Frame(op, type, payload));
        }

        /// <summary>
        /// 设备读写命令, 总是放进缓存池
        /// </summary>
        public static void DeviceReadWrite(byte op, byte function, byte d0, byte d1, byte d2, byte d3)
        {
            CacheArray.AddRange(Frame(op, function, new byte[12] { d0, d1, d2, d3, 0, 0, 0, 0, 0, 0, 0, 0 }));
        }

        /// <summary>
        /// 帧: B8 8B 00 操作 0C 功能 12字节数据 校验 0D
        /// </summary>
        private static byte[] Frame(byte op, byte function, byte[] payload)
        {
            byte[] frame = new byte[20];
            frame[0] = 0xB8;
            frame[1] = 0x8B;
            frame[3] = op;
            frame[4] = 0x0C;
            frame[5] = function;
            payload.CopyTo(frame, 6);
            for (int i = 0; i < 18; i++)
                frame[18] ^= frame[i];
            frame[18] ^= (byte)(frame[18] >> 3);
            frame[19] = 0x0D;
            return frame;
        }

        private static byte[] StructToBytes(object data)
        {
            int size = Marshal.SizeOf(data);
            byte[] bytes = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(data, ptr, false);
                Marshal.Copy(ptr, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return bytes;
        }
    }
}
