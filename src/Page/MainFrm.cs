/*
 * Main window of a tool that drives a 16-channel audio processor over USB HID. It opens the device
 * and keeps a static ChannelData mirror of the device's settings, and it shows one page form at a
 * time inside the Page panel. Bytes queued in SendData.CacheArray are drained in 20-byte reports
 * by a background thread started in the constructor. Incoming reports are checked with an XOR
 * checksum and then marshalled to the UI thread, where they update channeData and the page forms
 * through their static Instance fields. A read cycle ends with the system-data reply (function
 * 0x63), which refreshes the visible page and starts a one-second heartbeat that closes the link
 * after more than 15 missed beats. Page changes go through PageSwitching and ShowPageActive, which
 * set CurrentPage and call RefreshPage to copy channeData into the visible controls.
 */
using HID;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SelvoRo.CurveAlgorithm;
using SelvoRo.MyControl.Button;
using SelvoRo.MyControl.Panel;
using SelvoRo.MyControl.TableLayoutPanel;
using SelvoRo.MyControl.TrackBar;
using SelvoRo.Properties;



namespace SelvoRo.Page
{
    /// <summary>
    ///说    明： 主界面
    /// </summary>
    public class MainFrm : StyleFrm
    {
        /// <summary>
        /// The HID connection used by the whole program. It is static, so every MainFrm method and
        /// the background sender share one connection, and hid.Opened is the test used before each
        /// write.
        /// </summary>
        public static HID.Hid hid = new HID.Hid();
        /// <summary>
        /// Handle returned by hid.OpenDevice. A value of -1 means the open failed, and
        /// CloseDeviceEVent passes the handle back to hid.CloseDevice.
        /// </summary>
        public static IntPtr hidPtr = new IntPtr();
        /// <summary>
        /// Set to this form in the constructor. The 0x63 reply handler reaches the CurrentMode
        /// label through it.
        /// </summary>
        public static MainFrm Instance = null;
        /// <summary>
        /// 当前频道数据
        /// </summary>
        public static ChannelData channeData = new ChannelData();

        /// <summary>
        /// Count of heartbeat ticks without an answer. HeartbeatTimer_Tick raises it, and an 0xA3
        /// push with byte 6 equal to 1, or a 0x63 reply, sets it back to 0. Once it goes above 15
        /// the link is closed.
        /// </summary>
        public static int Heartbeat = 0;
        /// <summary>
        /// Page shown in Page: 1 is home, 2 is gain, 3 is system, and 4 to 19 are the sixteen
        /// output channels. The channel index is CurrentPage - 4, so page 4 is channel 0 and page
        /// 19 is channel 15. RefreshPage and the signal-level handler branch on this value.
        /// </summary>
        public int CurrentPage = 1;
        /// <summary>
        /// Step counter for RecoveryTimer_Tick. It counts from 1 to 4 once, after which the timer
        /// is stopped.
        /// </summary>
        private int idx = 0;
        /// <summary>
        /// One instance per page form, created once and re-embedded on each switch, so the forms
        /// keep their controls between visits. The single outFrm serves all sixteen output
        /// channels; only the data loaded into it changes.
        /// </summary>
        HomeFrm homeFrm = new HomeFrm();
        GainFrm gainFrm = new GainFrm();
        OutFrm outFrm = new OutFrm();
        SystemFrm systemFrm = new SystemFrm();

        public MainFrm()
        {
            // The sixteen per-channel records of each ChannelData array are created before
            // anything reads them. Because channeData is static, a second MainFrm would replace
            // the records the page forms already use.
            for (int i = 0; i < 16; i++)
            {
                channeData.Common[i] = new ChannelData._common();
                channeData.Gain[i] = new ChannelData._gain();
                channeData.Music[i] = new ChannelData._music();
                channeData.Compressor[i] = new ChannelData._compressor();
                channeData.Xover[i] = new ChannelData._xover();
                channeData.EQ[i] = new ChannelData._eq();
            }
            InitializeComponent();
            Instance = this;
            // Both HID handlers move their work onto the UI thread with Invoke before touching
            // controls.
            hid.DataReceived += new EventHandler<HID.report>(hid_DataReceived);
            hid.DeviceRemoved += new EventHandler(hid_DeviceRemoved);
            // The sender runs as a background thread, so it ends with the process instead of
            // keeping it alive. Its loop never exits.
            Thread thread = new Thread(CachePool);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 发送缓存池
        /// </summary>
        /// <param name="obj"></param>
        private void CachePool(object obj)
        {
            // An exception ends only this pass; the next pass goes on with the queue.
            while (true)
            {
                // Packets are taken only once at least 20 bytes are queued, so a shorter tail
                // waits for more bytes. For example, 45 queued bytes go out as two packets and 5
                // bytes wait. Each packet is removed from the queue even while the device is
                // closed, so bytes queued offline are dropped, not sent later.
                try
                {
                    if (SendData.CacheArray.Count >= 20)
                    {
                        byte[] ReportByte = new byte[20];

                        for (int i = 0; i < 20; i++)
                        {
                            ReportByte[i] = SendData.CacheArray[i];
                        }
                        SendData.CacheArray.RemoveRange(0, 20);
                        if (hid.Opened)
                        {
                            // The 20 bytes are written as report 0.
                            HID.report rep = new HID.report(0, ReportByte);
                            hid.Write(rep);
                        }
                        // The 5 ms pause after a packet spaces packets at least 6 ms apart. The 1
                        // ms pause keeps the idle loop from spinning.
                        Thread.Sleep(5);
                    }
                    Thread.Sleep(1);
                }
                catch (Exception) { ; }
            }
        }

        /// <summary>
        /// 数据监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void hid_DataReceived(object sender, HID.report e)
        {
            // Only reports whose byte 4 is 0x38 and whose checksum matches are handled. Any other
            // report, and any exception in parsing or in the UI updates, is dropped silently.
            // Multi-byte fields are little-endian, low byte first.
            try
            {
                if (e.reportBuff[4] == 0x38)
                {
                    // The checksum is the XOR of bytes 0 to 61, then XORed with itself shifted
                    // right by 3, and compared with byte 62. Example: if bytes 0–61 XOR to 0x50,
                    // then 0x50 >> 3 = 0x0A and 0x50 ^ 0x0A = 0x5A, so byte 62 must be 0x5A.
                    byte CRC = 0;
                    for (int i = 0; i < 62; i++)
                    {
                        CRC ^= e.reportBuff[i];
                    }

                    CRC ^= (byte)(CRC >> 3);
                    byte SendCRC = e.reportBuff[62];

                    // A mismatch drops the whole report with no reply or retry.
                    if (CRC == SendCRC)
                    {
                        // Everything after the check runs on the UI thread. The inner Invoke calls
                        // are made from that thread and run their delegates at once, so the field
                        // writes finish in order before this handler returns. Byte 3 selects the
                        // message kind and byte 5 the function.
                        this.Invoke(new EventHandler(delegate (object obj, EventArgs args)
                        {
                            switch (e.reportBuff[3])
                            {
                                case 0x05://读操作的回复
                                    // Counts every read reply, including the closing 0x63 reply,
                                    // which then resets the bar to 0.
                                    ReadProgressBar.Value++;

                                    byte functionCode = e.reportBuff[5];
                                    switch (functionCode)
                                    {
                                        case 0x00://BGM/RTA/SPEECH增益 数据回复
                                            this.Invoke(new EventHandler(delegate (object send1, EventArgs args1)
                                            {
                                                // Byte 6 is the channel index for per-channel
                                                // replies and indexes the 16-entry arrays directly.
                                                byte Channel = e.reportBuff[6];
                                                // Little-endian 16-bit value: bytes 0xE8, 0x03 give
                                                // 0xE8 + (0x03 << 8) = 1000.
                                                channeData.Music[Channel].Data.Music = (UInt16)(e.reportBuff[14] + (e.reportBuff[15] << 8));
                                            }
                                            ));
                                            break;
                                        case 0x10://单通道数据回复
                                            this.Invoke(new EventHandler(delegate (object send1, EventArgs args1)
                                            {
                                                // One reply carries a whole channel: gain, mute and
                                                // phase; a 32-bit delay at bytes 18–21; crossover at
                                                // 22–29; compressor at 30–34; and the two extra
                                                // gains at 48–51.
                                                byte Channel = e.reportBuff[6];
                                                channeData.Common[Channel].Data.Gain = (UInt16)(e.reportBuff[14] + (e.reportBuff[15] << 8));
                                                channeData.Common[Channel].Data.Mute = e.reportBuff[16];
                                                channeData.Common[Channel].Data.Phase = e.reportBuff[17];
                                                // Four bytes, low first: 0x10, 0x27, 0x00, 0x00 give
                                                // 10000.
                                                channeData.Common[Channel].Data.Delay = (uint)e.reportBuff[18] + ((uint)e.reportBuff[19] << 8) + ((uint)e.reportBuff[20] << 16) + ((uint)e.reportBuff[21] << 24);

                                                channeData.Xover[Channel].Data.HPF = (UInt16)(e.reportBuff[22] + (e.reportBuff[23] << 8));
                                                channeData.Xover[Channel].Data.HT = e.reportBuff[24];
                                                channeData.Xover[Channel].Data.HS = e.reportBuff[25];
                                                channeData.Xover[Channel].Data.LPF = (UInt16)(e.reportBuff[26] + (e.reportBuff[27] << 8));
                                                channeData.Xover[Channel].Data.LT = e.reportBuff[28];
                                                channeData.Xover[Channel].Data.LS = e.reportBuff[29];
                                                channeData.Compressor[Channel].Data.Threshold = (UInt16)(e.reportBuff[30] + (e.reportBuff[31] << 8));
                                                channeData.Compressor[Channel].Data.Attack = e.reportBuff[32];
                                                channeData.Compressor[Channel].Data.Release = e.reportBuff[33];
                                                channeData.Compressor[Channel].Data.Rate = e.reportBuff[34];

                                                channeData.Gain[Channel].Data.Mic = (UInt16)(e.reportBuff[48] + (e.reportBuff[49] << 8));
                                                channeData.Gain[Channel].Data.Axe = (UInt16)(e.reportBuff[50] + (e.reportBuff[51] << 8));
                                            }
                                            ));
                                            break;
                                        case 0x11://通道EQ 数据回复
                                            // The twelve EQ bands arrive in two replies of six.
                                            // Byte 7 is 0x00 for bands 0–5 and 0x06 for bands
                                            // 6–11; other values are ignored.
                                            switch (e.reportBuff[7])
                                            {
                                                case 0x00:
                                                    this.Invoke(new EventHandler(delegate (object send1, EventArgs args1)
                                                    {
                                                        byte Channel = e.reportBuff[6];

                                                        for (int i = 0; i < 6; i++)
                                                        {
                                                            // Each band takes 8 bytes from offset 14: frequency
                                                            // at +0, gain at +2, Q at +4 and type at +7. Band 2,
                                                            // for example, reads bytes 30–31, 32–33, 34–35 and
                                                            // 37.
                                                            channeData.EQ[Channel].Data[i].Freq = (UInt16)(e.reportBuff[14 + (i * 8)] + (e.reportBuff[15 + (i * 8)] << 8));
                                                            channeData.EQ[Channel].Data[i].Gain = (UInt16)(e.reportBuff[16 + i * 8] + (e.reportBuff[17 + i * 8] << 8));
                                                            channeData.EQ[Channel].Data[i].Q = (UInt16)(e.reportBuff[18 + i * 8] + (e.reportBuff[19 + i * 8] << 8));
                                                            channeData.EQ[Channel].Data[i].Type = e.reportBuff[21 + (i * 8)];
                                                        }
                                                    }
                                                    ));
                                                    break;
                                                case 0x06:
                                                    this.Invoke(new EventHandler(delegate (object send1, EventArgs args1)
                                                    {
                                                        byte Channel = e.reportBuff[6];

                                                        for (int i = 0; i < 6; i++)
                                                        {
                                                            // Same layout as the first half, written to bands i
                                                            // + 6.
                                                            channeData.EQ[Channel].Data[i + 6].Freq = (UInt16)(e.reportBuff[14 + (i * 8)] + (e.reportBuff[15 + (i * 8)] << 8));
                                                            channeData.EQ[Channel].Data[i + 6].Gain = (UInt16)(e.reportBuff[16 + (i * 8)] + (e.reportBuff[17 + (i * 8)] << 8));
                                                            channeData.EQ[Channel].Data[i + 6].Q = (UInt16)(e.reportBuff[18 + (i * 8)] + (e.reportBuff[19 + (i * 8)] << 8));
                                                            channeData.EQ[Channel].Data[i + 6].Type = e.reportBuff[21 + (i * 8)];
                                                        }
                                                    }
                                                    ));
                                                    break;
                                            }
                                            break;
                                        case 0x62://模式名称
                                            // Byte 6 is the mode slot. The 48 bytes from offset 14
                                            // are decoded as GBK text and copied into the matching
                                            // item of the system page's mode list; setting
                                            // Items[n] needs item n to exist already.
                                            channeData.ModeNameArray[e.reportBuff[6]] = Encoding.GetEncoding("GBK").GetString(e.reportBuff, 14, 48);
                                            SystemFrm.Instance.Com_Mode.Items[e.reportBuff[6]] = channeData.ModeNameArray[e.reportBuff[6]];
                                            break;
                                        case 0x63://系统数据回复
                                            this.Invoke(new EventHandler(delegate (object send1, EventArgs args1)
                                            {
                                                // The system reply closes a read cycle. After
                                                // applying mode, boot, language, lock, baud and
                                                // versions, it refreshes the current page, hides the
                                                // progress bar, restarts the heartbeat count and
                                                // sets SendData.IsPass back to true.
                                                channeData.CurrentMode = e.reportBuff[6];
                                                SystemFrm.Instance.Com_Mode.SelectedIndex = channeData.CurrentMode;
                                                // SelectedItem is read after SelectedIndex is set,
                                                // so the header label shows the name stored by an
                                                // earlier 0x62 reply.
                                                Instance.CurrentMode.Text = SystemFrm.Instance.Com_Mode.SelectedItem.ToString();
                                                channeData.BootMode = e.reportBuff[7];
                                                SystemFrm.Instance.Com_Boot.SelectedIndex = channeData.BootMode;
                                                SystemFrm.Instance.Com_Language.SelectedIndex = e.reportBuff[14];
                                                if (e.reportBuff[15] == 0x01)
                                                {
                                                    SystemFrm.Instance.Lock_Switch.Checked = true;
                                                }
                                                else
                                                {
                                                    SystemFrm.Instance.Lock_Switch.Checked = false;
                                                }

                                                // Baud is a 32-bit little-endian value at bytes
                                                // 18–21. Only the eight listed rates change the
                                                // combo box; any other value leaves the previous
                                                // selection.
                                                channeData.Baud = (e.reportBuff[21] << 24) | (e.reportBuff[20] << 16) | (e.reportBuff[19] << 8) | e.reportBuff[18];
                                                switch (channeData.Baud)
                                                {
                                                    case 4800: SystemFrm.Instance.Com_Baud.SelectedIndex = 0; break;
                                                    case 9600: SystemFrm.Instance.Com_Baud.SelectedIndex = 1; break;
                                                    case 14400: SystemFrm.Instance.Com_Baud.SelectedIndex = 2; break;
                                                    case 19200: SystemFrm.Instance.Com_Baud.SelectedIndex = 3; break;
                                                    case 38400: SystemFrm.Instance.Com_Baud.SelectedIndex = 4; break;
                                                    case 56000: SystemFrm.Instance.Com_Baud.SelectedIndex = 5; break;
                                                    case 57600: SystemFrm.Instance.Com_Baud.SelectedIndex = 6; break;
                                                    case 115200: SystemFrm.Instance.Com_Baud.SelectedIndex = 7; break;
                                                    default: break;
                                                }

                                                // Versions are sent as tenths: bytes 0x0F, 0x00 give
                                                // 15 / 10 = 1.5, shown as "V1.5".
                                                SystemFrm.Instance.SoftwareVer.Text = "V" + ((e.reportBuff[22] + (e.reportBuff[23] << 8)) / 10f).ToString("#0.0");
                                                SystemFrm.Instance.HardwareVer.Text = "V" + ((e.reportBuff[24] + (e.reportBuff[25] << 8)) / 10f).ToString("#0.0");
                                                RefreshPage();
                                                ReadProgressBar.Value = 0;
                                                ReadProgressBar.Visible = false;
                                                Heartbeat = 0;
                                                // Heartbeat counting starts only after a complete
                                                // read; until then HeartbeatTimer is off.
                                                HeartbeatTimer.Start();
                                                SendData.IsPass = true;
                                                channeData.IsCall = false;
                                            }
                                            ));
                                            break;
                                        case 0xA0://全局数据回复
                                            this.Invoke(new EventHandler(delegate (object send1, EventArgs args1)
                                            {
                                                // Global reply: master volume at byte 6, input
                                                // source at byte 8 and noise gate at bytes 14–17. It
                                                // also shows the progress bar, which stays visible
                                                // until the 0x63 reply hides it.
                                                channeData.Volume.Data.Volume = e.reportBuff[6];
                                                TrackBar_Volume.Value = channeData.Volume.Data.Volume;

                                                channeData.Source.Data.Source = e.reportBuff[8];
                                                for (int i = 0; i < HomeFrm.Instance.Source.Length; i++)
                                                {
                                                    // The source radio whose TabIndex equals the source
                                                    // code is checked, so TabIndex serves as the source
                                                    // number.
                                                    if (HomeFrm.Instance.Source[i].TabIndex == channeData.Source.Data.Source)
                                                    {
                                                        HomeFrm.Instance.Source[i].Checked = true;
                                                    }
                                                }

                                                channeData.Noise.Data.Noise = (UInt16)(e.reportBuff[14] + (e.reportBuff[15] << 8));
                                                channeData.Noise.Data.Attack = e.reportBuff[16];
                                                channeData.Noise.Data.Release = e.reportBuff[17];
                                                ReadProgressBar.Visible = true;
                                            }
                                            ));
                                            break;
                                    }
                                    break;
                                case 0x06://数据上送的报文
                                    switch (e.reportBuff[5])
                                    {
                                        case 0xA1://实时信号电平
                                            this.Invoke(new EventHandler(delegate (object send1, EventArgs args1)
                                            {
                                                // Sixteen levels at bytes 22–37, one per channel.
                                                // They are drawn only on the home or gain page;
                                                // other pages ignore the push.
                                                for (int i = 0; i < 16; i++)
                                                {
                                                    if (CurrentPage == 1)
                                                    {
                                                        HomeFrm.Instance.SignalBar[i].Value = e.reportBuff[i + 22];
                                                    }
                                                    if (CurrentPage == 2)
                                                    {
                                                        GainFrm.Instance.SignalBar[i].Value = e.reportBuff[i + 22];
                                                    }
                                                }
                                            }
                                            ));
                                            break;
                                        case 0xA3://心跳
                                            this.Invoke(new EventHandler(delegate (object send1, EventArgs args1)
                                            {
                                                // A heartbeat answer with byte 6 equal to 1 resets
                                                // the missed-beat count.
                                                if (e.reportBuff[6] == 0x01)
                                                {
                                                    Heartbeat = 0;
                                                }
                                            }
                                            ));
                                            break;
                                        case 0xA4://多机码 

                                            this.Invoke(new EventHandler(delegate (object sender1, EventArgs args1)
                                            {
                                                // Byte 6 equal to 1 closes the connection.
                                                // CloseDeviceEVent runs here on the UI thread,
                                                // including its 100 ms pause.
                                                if (e.reportBuff[6] == 0x01)
                                                {
                                                    CloseDeviceEVent();
                                                }
                                            }
                                            ));
                                            break;

                                        default:
                                            break;
                                    }
                                    break;
                            }
                        }
                        ));
                    }
                }
            }
            catch (Exception) { ; }
        }

        //断开事件
        protected void hid_DeviceRemoved(object sender, EventArgs e)
        {
            // Shows the offline colours on the Online button, hides the progress bar and shows a
            // message. Language 0 selects the Chinese text; any other value selects English.
            try
            {
                this.Invoke(new EventHandler(delegate (object sender1, EventArgs args1)
                {
                    Online.BgColor2 = Color.FromArgb(28, 28, 28);
                    Online.ForeColor = Color.FromArgb(215, 149, 146);
                    ReadProgressBar.Visible = false;
                    if (channeData.Language == 0)
                    {
                        MessageBox.Show("设备通讯异常");
                    }
                    else
                    {
                        MessageBox.Show("Device communication abnormality");
                    }
                }
                ));
            }
            catch (Exception) { ; }
        }

        /// <summary>
        /// 连接设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Connection_Click(object sender, EventArgs e)
        {
            // Toggles the link. Closing runs on a new thread because CloseDeviceEVent sleeps 100
            // ms and uses Invoke, which from a worker thread waits for the UI thread instead of
            // blocking it.
            try
            {
                if (hid.Opened)
                {
                    Thread thread = new Thread(CloseDeviceEVent);
                    thread.Start();
                }
                else
                {
                    // Vendor and product IDs are parsed from hexadecimal strings. The first pair
                    // is tried for normal operation; the second pair, with the same vendor and the
                    // next product ID, opens the upgrade dialog instead.
                    ushort vid = Convert.ToUInt16("1816", 16);
                    ushort pid = Convert.ToUInt16("2816", 16);
                    // OpenDevice returns -1 when no matching device opens.
                    hidPtr = hid.OpenDevice(vid, pid);
                    if (hidPtr != (System.IntPtr)(-1))
                    {
                        Online.BgColor2 = Color.DarkGreen;
                        Online.ForeColor = Color.White;
                        // The first command differs from the close command in CloseDeviceEVent
                        // only in its third argument: 1 here, 0 there. IsPass stays false until a
                        // 0x63 reply sets it true.
                        SendData.DeviceReadWrite(0xE1, 0x07, 0x01, 0x00, 0x00, 0x00);
                        SendData.DeviceReadWrite(0xC1, 0x00, 0x00, 0x00, 0x00, 0x00);
                        SendData.IsPass = false;
                    }
                    else
                    {
                        vid = Convert.ToUInt16("1816", 16);
                        pid = Convert.ToUInt16("2817", 16);
                        hidPtr = hid.OpenDevice(vid, pid);
                        if (hidPtr != (System.IntPtr)(-1))////Find BUS MODE device
                        {
                            UpgradeFrm Dlg = new UpgradeFrm();
                            Dlg.ShowDialog();
                        }
                        else
                        {
                            Online.BgColor2 = Color.FromArgb(28, 28, 28);
                            Online.ForeColor = Color.FromArgb(215, 149, 146);
                            if (channeData.Language == 0)
                            {
                                MessageBox.Show("连接失败");
                            }
                            else
                            {
                                MessageBox.Show("Connect failed");
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while opening shows the same message as a failed open.
                if (channeData.Language == 0)
                {
                    MessageBox.Show("连接失败");
                }
                else
                {
                    MessageBox.Show("Connect failed");
                }
            }
        }

        /// <summary>
        /// 关闭设备连接事件
        /// </summary>
        public void CloseDeviceEVent()
        {
            // The close command is queued first. The 100 ms pause lets CachePool write it before
            // the handle closes, because CachePool discards packets once hid.Opened is false. The
            // Online button is repainted through Invoke, so the method works from the worker
            // thread started in Connection_Click as well as from the UI thread.
            SendData.DeviceReadWrite(0xE1, 0x07, 0x00, 0x00, 0x00, 0x00);//关闭设备
            System.Threading.Thread.Sleep(100);
            hid.CloseDevice(hidPtr);
            this.Invoke(new EventHandler(delegate (object sender, EventArgs e)
            {
                Online.BgColor2 = Color.FromArgb(28, 28, 28);
                Online.ForeColor = Color.FromArgb(215, 149, 146);
            }
            ));
        }

        /// <summary>
        /// 总音量触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrackBar_Volume_ValueChanged(object sender, EventArgs e)
        {
            // The slider value is shown as a percent and queued at once as the global volume
            // record with arguments 0x02, 0x00, 0x05. The 0xA0 handler and RefreshPage also set
            // this slider.
            Volume.Text = TrackBar_Volume.Value.ToString() + " %";
            channeData.Volume.Data.Volume = (byte)TrackBar_Volume.Value;
            SendData.SendToCachePool(0x02, 0x00, 0x05, channeData.Volume.Data);
        }

        /// <summary>
        /// 静音触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Mute_Click(object sender, EventArgs e)
        {
            // Global mute toggle: if all sixteen channels are muted it unmutes all, otherwise it
            // mutes all. The sum test relies on each Mute being 0 or 1; for example, 15 muted
            // channels give a sum of 15, not 16, so all are muted.
            int Sum = 0;
            for (int i = 0; i < 16; i++)
            {
                Sum += channeData.Common[i].Data.Mute;
            }
            if (Sum != 16)
            {
                for (int i = 0; i < 16; i++)
                {
                    channeData.Common[i].Data.Mute = 1;
                }
                Mute.BgColor = Color.FromArgb(255, 108, 92);
                Mute.BgColor2 = Color.FromArgb(255, 134, 121);
                Mute.ForeColor = Color.FromArgb(216, 205, 204);
            }
            else
            {
                for (int i = 0; i < 16; i++)
                {
                    channeData.Common[i].Data.Mute = 0;
                }
                Mute.BgColor = Color.FromArgb(40, 40, 40);
                Mute.BgColor2 = Color.FromArgb(28, 28, 28);
                Mute.ForeColor = Color.FromArgb(215, 149, 146);
            }

            // Repaints each channel's button on the gain page. OutFrm has a single Mute button,
            // repainted on each pass, so it ends showing channel 15, which after the toggle
            // matches every channel. Each channel's Common record is then queued with its index as
            // the second argument.
            for (int i = 0; i < 16; i++)
            {
                if (channeData.Common[i].Data.Mute == 1)
                {
                    GainFrm.Instance.Mute[i].BgColor = Color.FromArgb(255, 108, 92);
                    GainFrm.Instance.Mute[i].BgColor2 = Color.FromArgb(255, 134, 121);
                    GainFrm.Instance.Mute[i].ForeColor = Color.FromArgb(216, 205, 204);
                    OutFrm.Instance.Mute.BgColor = Color.FromArgb(255, 108, 92);
                    OutFrm.Instance.Mute.BgColor2 = Color.FromArgb(255, 134, 121);
                    OutFrm.Instance.Mute.ForeColor = Color.FromArgb(216, 205, 204);
                }
                else
                {
                    GainFrm.Instance.Mute[i].BgColor = Color.FromArgb(40, 40, 40);
                    GainFrm.Instance.Mute[i].BgColor2 = Color.FromArgb(28, 28, 28);
                    GainFrm.Instance.Mute[i].ForeColor = Color.FromArgb(215, 149, 146);
                    OutFrm.Instance.Mute.BgColor = Color.FromArgb(40, 40, 40);
                    OutFrm.Instance.Mute.BgColor2 = Color.FromArgb(28, 28, 28);
                    OutFrm.Instance.Mute.ForeColor = Color.FromArgb(215, 149, 146);
                }
                SendData.SendToCachePool(0x02, (byte)i, 0x00, channeData.Common[i].Data);
            }
        }

        /// <summary>
        /// 刷新页面控件值
        /// </summary>
        public void RefreshPage()
        {
            // Copies channeData into the controls of the page CurrentPage names, reaching the page
            // forms through their static Instance fields. Pages 1 and 3 fill only a few controls,
            // page 2 all sixteen strips, and every other value one output channel.
            switch (CurrentPage)
            {
                case 1:
                    for (int i = 0; i < HomeFrm.Instance.Source.Length; i++)
                    {
                        if (HomeFrm.Instance.Source[i].TabIndex == channeData.Source.Data.Source)
                        {
                            HomeFrm.Instance.Source[i].Checked = true;
                        }
                    }

                    TrackBar_Volume.Value = channeData.Volume.Data.Volume;
                    break;
                case 2:
                    for (int i = 0; i < 16; i++)
                    {
                        if (channeData.Common[i].Data.Mute == 1)
                        {
                            GainFrm.Instance.Mute[i].BgColor = Color.FromArgb(255, 108, 92);
                            GainFrm.Instance.Mute[i].BgColor2 = Color.FromArgb(255, 134, 121);
                            GainFrm.Instance.Mute[i].ForeColor = Color.FromArgb(216, 205, 204);
                        }
                        else
                        {
                            GainFrm.Instance.Mute[i].BgColor = Color.FromArgb(40, 40, 40);
                            GainFrm.Instance.Mute[i].BgColor2 = Color.FromArgb(28, 28, 28);
                            GainFrm.Instance.Mute[i].ForeColor = Color.FromArgb(215, 149, 146);
                        }

                        if (channeData.Common[i].Data.Phase == 1)
                        {
                            GainFrm.Instance.Phase[i].BgColor = Color.FromArgb(255, 190, 73);
                            GainFrm.Instance.Phase[i].BgColor2 = Color.FromArgb(255, 222, 129);
                            GainFrm.Instance.Phase[i].ForeColor = Color.FromArgb(218, 175, 79);
                        }
                        else
                        {
                            GainFrm.Instance.Phase[i].BgColor = Color.FromArgb(40, 40, 40);
                            GainFrm.Instance.Phase[i].BgColor2 = Color.FromArgb(28, 28, 28);
                            GainFrm.Instance.Phase[i].ForeColor = Color.White;
                        }

                        GainFrm.Instance.TrackBars[i].Value = channeData.Common[i].Data.Gain;
                        // Delay is shown in tenths of a millisecond: a stored 25 shows "2.5ms".
                        GainFrm.Instance.Delay[i].Text = (channeData.Common[i].Data.Delay / 10.0f).ToString("0.0") + "ms";
                    }
                    break;
                case 3:
                    SystemFrm.Instance.TrackBar_NoiseGate.Value = channeData.Noise.Data.Noise;
                    SystemFrm.Instance.TrackBar_NoiseAttack.Value = channeData.Noise.Data.Attack;
                    SystemFrm.Instance.TrackBar_NoiseRelease.Value = channeData.Noise.Data.Release;
                    break;
                default:
                    // Pages 4 to 19 map to channels 0 to 15. OutFrm.Channel is set to the same
                    // index before its controls are filled.
                    int ch = CurrentPage - 4;
                    OutFrm.Channel = ch;

                    if (channeData.Common[ch].Data.Mute == 1)
                    {
                        OutFrm.Instance.Mute.BgColor = Color.FromArgb(255, 108, 92);
                        OutFrm.Instance.Mute.BgColor2 = Color.FromArgb(255, 134, 121);
                        OutFrm.Instance.Mute.ForeColor = Color.FromArgb(216, 205, 204);
                    }
                    else
                    {
                        OutFrm.Instance.Mute.BgColor = Color.FromArgb(40, 40, 40);
                        OutFrm.Instance.Mute.BgColor2 = Color.FromArgb(28, 28, 28);
                        OutFrm.Instance.Mute.ForeColor = Color.FromArgb(215, 149, 146);
                    }

                    if (channeData.Common[ch].Data.Phase == 1)
                    {
                        OutFrm.Instance.Phase.BgColor = Color.FromArgb(255, 190, 73);
                        OutFrm.Instance.Phase.BgColor2 = Color.FromArgb(255, 222, 129);
                        OutFrm.Instance.Phase.ForeColor = Color.FromArgb(218, 175, 79);
                    }
                    else
                    {
                        OutFrm.Instance.Phase.BgColor = Color.FromArgb(40, 40, 40);
                        OutFrm.Instance.Phase.BgColor2 = Color.FromArgb(28, 28, 28);
                        OutFrm.Instance.Phase.ForeColor = Color.White;
                    }

                    OutFrm.Instance.TrackBar_Gain.Value = channeData.Common[ch].Data.Gain;
                    OutFrm.Instance.TrackBar_Delay.Value = (int)channeData.Common[ch].Data.Delay;
                    OutFrm.Instance.TrackBar_Axe.Value = channeData.Gain[ch].Data.Axe;
                    OutFrm.Instance.TrackBar_Mic.Value = channeData.Gain[ch].Data.Mic;
                    OutFrm.Instance.TrackBar_Music.Value = channeData.Music[ch].Data.Music;

                    // Invoke is called here from the UI thread and runs each delegate before
                    // returning, so the captured loop variable i still holds the band being
                    // filled.
                    for (int i = 0; i < 12; i++)
                    {
                        this.Invoke(new EventHandler(delegate (object sender, EventArgs e)
                        {
                            OutFrm.Instance.TrackBars[i].Value = channeData.EQ[ch].Data[i].Gain;
                            OutFrm.Instance.Frequency[i].Text = channeData.EQ[ch].Data[i].Freq.ToString();
                            // After each text box is set, OutFrm's Enter-key handler is called on
                            // it as if the user had pressed Enter.
                            OutFrm.Instance.Freq_PreviewKeyDown(OutFrm.Instance.Frequency[i], new System.Windows.Forms.PreviewKeyDownEventArgs(Keys.Enter));
                            // Q is stored as an index into Communal.m_nQ, and that entry is
                            // divided by 10 for display. Types 0, 1 and 2 check the matching
                            // band-type radio; other values leave the radios as they were.
                            OutFrm.Instance.QValue[i].Text = (Communal.m_nQ[channeData.EQ[ch].Data[i].Q] / 10.0).ToString();
                            OutFrm.Instance.QValue_PreviewKeyDown(OutFrm.Instance.QValue[i], new System.Windows.Forms.PreviewKeyDownEventArgs(Keys.Enter));
                            switch (channeData.EQ[ch].Data[i].Type)
                            {
                                case 0x00:OutFrm.Instance.PType[i].Checked = true;break;
                                case 0x01:OutFrm.Instance.LsType[i].Checked = true;break;
                                case 0x02:OutFrm.Instance.HsType[i].Checked = true;break;
                                default:break;
                            }
                        }));
                    }
                    
                    // Compressor fields are stored with offsets: attack shows stored + 5,
                    // threshold stored - 80, ratio stored + 1, and release is text from
                    // Communal.ReStringe. For example, a stored threshold of 80 shows 0 and a
                    // stored rate of 0 shows 1.
                    OutFrm.Instance.Attack.Text = ((channeData.Compressor[ch].Data.Attack) + 5).ToString();
                    OutFrm.Instance.Attack_PreviewKeyDown(OutFrm.Instance.Attack, new System.Windows.Forms.PreviewKeyDownEventArgs(Keys.Enter));
                    OutFrm.Instance.Release.Text = Communal.ReStringe[channeData.Compressor[ch].Data.Release];
                    OutFrm.Instance.Threshold.Text = (channeData.Compressor[ch].Data.Threshold - 80).ToString();
                    OutFrm.Instance.Threshold_PreviewKeyDown(OutFrm.Instance.Threshold, new System.Windows.Forms.PreviewKeyDownEventArgs(Keys.Enter));
                    OutFrm.Instance.Rat.Text = (channeData.Compressor[ch].Data.Rate + 1).ToString();
                    OutFrm.Instance.Ratio_PreviewKeyDown(OutFrm.Instance.Rat, new System.Windows.Forms.PreviewKeyDownEventArgs(Keys.Enter));

                    // The HPF type index is HT * 4 + HS for HT 0–2 and HS 0–3; HT 1 with HS 2
                    // selects item 6. Other combinations leave the selection unchanged.
                    switch (channeData.Xover[ch].Data.HT)
                    {
                        case 0:
                            switch (channeData.Xover[ch].Data.HS)
                            {
                                case 0: OutFrm.Instance.HPFType.SelectedIndex = 0;break;
                                case 1: OutFrm.Instance.HPFType.SelectedIndex = 1;break;
                                case 2: OutFrm.Instance.HPFType.SelectedIndex = 2;break;
                                case 3: OutFrm.Instance.HPFType.SelectedIndex = 3;break;
                                default:break;
                            }
                            break;
                        case 1:
                            switch (channeData.Xover[ch].Data.HS)
                            {
                                case 0: OutFrm.Instance.HPFType.SelectedIndex = 4;break;
                                case 1: OutFrm.Instance.HPFType.SelectedIndex = 5;break;
                                case 2: OutFrm.Instance.HPFType.SelectedIndex = 6;break;
                                case 3: OutFrm.Instance.HPFType.SelectedIndex = 7;break;
                                default:break;
                            }
                            break;
                        case 2:
                            switch (channeData.Xover[ch].Data.HS)
                            {
                                case 0: OutFrm.Instance.HPFType.SelectedIndex = 8;break;
                                case 1: OutFrm.Instance.HPFType.SelectedIndex = 9;break;
                                case 2: OutFrm.Instance.HPFType.SelectedIndex = 10;break;
                                case 3: OutFrm.Instance.HPFType.SelectedIndex = 11;break;
                                default:break;
                            }
                            break;
                        default:break;
                    }
                    OutFrm.Instance.HPFFreq.Text = channeData.Xover[ch].Data.HPF.ToString();
                    OutFrm.Instance.XoverFreq_PreviewKeyDown(OutFrm.Instance.HPFFreq, new System.Windows.Forms.PreviewKeyDownEventArgs(Keys.Enter));

                    // The low-pass type uses the same LT * 4 + LS mapping.
                    switch (channeData.Xover[ch].Data.LT)
                    {
                        case 0:
                            switch (channeData.Xover[ch].Data.LS)
                            {
                                case 0: OutFrm.Instance.LPFType.SelectedIndex = 0;break;
                                case 1: OutFrm.Instance.LPFType.SelectedIndex = 1;break;
                                case 2: OutFrm.Instance.LPFType.SelectedIndex = 2;break;
                                case 3: OutFrm.Instance.LPFType.SelectedIndex = 3;break;
                                default:break;
                            }
                            break;
                        case 1:
                            switch (channeData.Xover[ch].Data.LS)
                            {
                                case 0: OutFrm.Instance.LPFType.SelectedIndex = 4;break;
                                case 1: OutFrm.Instance.LPFType.SelectedIndex = 5;break;
                                case 2: OutFrm.Instance.LPFType.SelectedIndex = 6;break;
                                case 3: OutFrm.Instance.LPFType.SelectedIndex = 7;break;
                                default:break;
                            }
                            break;
                        case 2:
                            switch (channeData.Xover[ch].Data.LS)
                            {
                                case 0: OutFrm.Instance.LPFType.SelectedIndex = 8;break;
                                case 1: OutFrm.Instance.LPFType.SelectedIndex = 9;break;
                                case 2: OutFrm.Instance.LPFType.SelectedIndex = 10;break;
                                case 3: OutFrm.Instance.LPFType.SelectedIndex = 11;break;
                                default:break;
                            }
                            break;
                        default:break;
                    }

                    OutFrm.Instance.LPFFreq.Text = channeData.Xover[ch].Data.LPF.ToString();
                    OutFrm.Instance.XoverFreq_PreviewKeyDown(OutFrm.Instance.LPFFreq, new System.Windows.Forms.PreviewKeyDownEventArgs(Keys.Enter));
                    break;
            }
        }

        /// <summary>
        /// 根据名称切换边栏 与 页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PageSwitching(object sender, EventArgs e)
        {
            // Chooses the page by the clicked Label's Name, so the names Bt_Home through Bt_Out16
            // must stay as written. IsPass is false from here until ShowPageActive sets it true,
            // which covers the control writes RefreshPage makes during the switch.
            SendData.IsPass = false;
            string Name = ((Label)sender).Name;
            switch (Name)
            {
                case "Bt_Home":
                    ShowPageActive(1);
                    Page.Controls.Clear();
                    // A Form needs TopLevel false before it can be added to another control's
                    // Controls. It is then docked to fill Page after Page has been cleared.
                    homeFrm.TopLevel = false;
                    homeFrm.Show();
                    homeFrm.MaximizeBox = false;
                    homeFrm.FormBorderStyle = FormBorderStyle.None;
                    homeFrm.Dock = DockStyle.Fill;
                    Page.Controls.Add(homeFrm);
                    break;
                case "Bt_Gain":
                    ShowPageActive(2);
                    Page.Controls.Clear();
                    gainFrm.TopLevel = false;
                    gainFrm.Show();
                    gainFrm.MaximizeBox = false;
                    gainFrm.FormBorderStyle = FormBorderStyle.None;
                    gainFrm.Dock = DockStyle.Fill;
                    Page.Controls.Add(gainFrm);
                    break;
                case "Bt_System":
                    ShowPageActive(3);
                    Page.Controls.Clear();
                    systemFrm.TopLevel = false;
                    systemFrm.Show();
                    systemFrm.MaximizeBox = false;
                    systemFrm.FormBorderStyle = FormBorderStyle.None;
                    systemFrm.Dock = DockStyle.Fill;
                    Page.Controls.Add(systemFrm);
                    break;
                case "Bt_Out1":
                    // Output pages share outFrm, so it is re-embedded only when coming from pages
                    // 1–3. The test reads the old CurrentPage, because ShowPageActive, called
                    // afterwards, sets the new one and refreshes the form for the chosen channel.
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(4);
                    break;
                case "Bt_Out2":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(5);
                    break;
                case "Bt_Out3":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(6);
                    break;
                case "Bt_Out4":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(7);
                    break;
                case "Bt_Out5":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(8);
                    break;
                case "Bt_Out6":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(9);
                    break;
                case "Bt_Out7":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(10);
                    break;
                case "Bt_Out8":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(11);
                    break;
                case "Bt_Out9":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(12);
                    break;
                case "Bt_Out10":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(13);
                    break;
                case "Bt_Out11":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(14);
                    break;
                case "Bt_Out12":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(15);
                    break;
                case "Bt_Out13":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(16);
                    break;
                case "Bt_Out14":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(17);
                    break;
                case "Bt_Out15":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(18);
                    break;
                case "Bt_Out16":
                    if (CurrentPage < 4)
                    {
                        Page.Controls.Clear();
                        outFrm.TopLevel = false;
                        outFrm.Show();
                        outFrm.MaximizeBox = false;
                        outFrm.FormBorderStyle = FormBorderStyle.None;
                        outFrm.Dock = DockStyle.Fill;
                        Page.Controls.Add(outFrm);
                    }
                    ShowPageActive(19);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 显示当前选中页面
        /// </summary>
        /// <param name="page"></param>
        private void ShowPageActive(int page)
        {
            // Resets every tab image to its normal picture and marks only the tab for page; a page
            // outside 1–19 leaves no tab marked. CurrentPage must be set before RefreshPage runs
            // at the end, since RefreshPage branches on it.
            CurrentPage = page;
            Bt_Home.Image = Resources.Normal;
            Bt_Gain.Image = Resources.Normal;
            Bt_System.Image = Resources.Normal;
            Bg_Out1.BackgroundImage = Resources.Normal2;
            Bg_Out2.BackgroundImage = Resources.Normal2;
            Bg_Out3.BackgroundImage = Resources.Normal2;
            Bg_Out4.BackgroundImage = Resources.Normal2;
            Bg_Out5.BackgroundImage = Resources.Normal2;
            Bg_Out6.BackgroundImage = Resources.Normal2;
            Bg_Out7.BackgroundImage = Resources.Normal2;
            Bg_Out8.BackgroundImage = Resources.Normal2;
            Bg_Out9.BackgroundImage = Resources.Normal2;
            Bg_Out10.BackgroundImage = Resources.Normal2;
            Bg_Out11.BackgroundImage = Resources.Normal2;
            Bg_Out12.BackgroundImage = Resources.Normal2;
            Bg_Out13.BackgroundImage = Resources.Normal2;
            Bg_Out14.BackgroundImage = Resources.Normal2;
            Bg_Out15.BackgroundImage = Resources.Normal2;
            Bg_Out16.BackgroundImage = Resources.Normal2;
            switch (page)
            {
                case 1:
                    Bt_Home.Image = Resources.Active;
                    break;
                case 2:
                    Bt_Gain.Image = Resources.Active;
                    break;
                case 3:
                    Bt_System.Image = Resources.Active;
                    break;
                case 4:
                    Bg_Out1.BackgroundImage = Resources.Active2;
                    break;
                case 5:
                    Bg_Out2.BackgroundImage = Resources.Active2;
                    break;
                case 6:
                    Bg_Out3.BackgroundImage = Resources.Active2;
                    break;
                case 7:
                    Bg_Out4.BackgroundImage = Resources.Active2;
                    break;
                case 8:
                    Bg_Out5.BackgroundImage = Resources.Active2;
                    break;
                case 9:
                    Bg_Out6.BackgroundImage = Resources.Active2;
                    break;
                case 10:
                    Bg_Out7.BackgroundImage = Resources.Active2;
                    break;
                case 11:
                    Bg_Out8.BackgroundImage = Resources.Active2;
                    break;
                case 12:
                    Bg_Out9.BackgroundImage = Resources.Active2;
                    break;
                case 13:
                    Bg_Out10.BackgroundImage = Resources.Active2;
                    break;
                case 14:
                    Bg_Out11.BackgroundImage = Resources.Active2;
                    break;
                case 15:
                    Bg_Out12.BackgroundImage = Resources.Active2;
                    break;
                case 16:
                    Bg_Out13.BackgroundImage = Resources.Active2;
                    break;
                case 17:
                    Bg_Out14.BackgroundImage = Resources.Active2;
                    break;
                case 18:
                    Bg_Out15.BackgroundImage = Resources.Active2;
                    break;
                case 19:
                    Bg_Out16.BackgroundImage = Resources.Active2;
                    break;
                default:
                    break;
            }
            RefreshPage();
            SendData.IsPass = true;
        }

        /// <summary>
        /// 界面页面恢复初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecoveryTimer_Tick(object sender, EventArgs e)
        {
            // Runs every 500 ms from start-up while the window is at opacity 0. Ticks 1–3 show the
            // gain, system and first output pages once each. Tick 4 returns home, loads default
            // channel data, sets Communal.IsRefresh true, stops the timer and sets the opacity.
            // IsRefresh is false during each step.
            Communal.IsRefresh = false;
            idx++;
            switch (idx)
            {
                case 1:
                    // Passing a tab Label as sender lets PageSwitching pick the page by its Name,
                    // just as a click does.
                    PageSwitching(Bt_Gain, null);
                    break;
                case 2:
                    PageSwitching(Bt_System, null);
                    break;
                case 3:
                    PageSwitching(Bt_Out1, null);
                    break;
                case 4:
                    PageSwitching(Bt_Home, null);
                    InitializationChannelData();
                    Communal.IsRefresh = true;
                    RecoveryTimer.Enabled = false;
                    this.Opacity = 100;
                    break;
            }
        }

        /// <summary>
        /// 初始化频道数据
        /// </summary>
        private void InitializationChannelData()
        {
            // Writes defaults into the model only; nothing is queued for the device, and the
            // controls change at the next RefreshPage. Source starts at 80, and each EQ band has
            // its own default frequency, rising from 29 to 11436.
            channeData.Volume.Data.Volume = 0;
            channeData.Source.Data.Source = 80;
            channeData.Noise.Data.Noise = 0;
            channeData.Noise.Data.Attack = 0;
            channeData.Noise.Data.Release = 0;
            for (int i = 0; i < 16; i++)
            {
                channeData.Common[i].Data.Gain = 1000;
                channeData.Common[i].Data.Delay = 0;
                channeData.Common[i].Data.Mute = 0;
                channeData.Common[i].Data.Phase = 0;
                channeData.Gain[i].Data.Mic = 1000;
                channeData.Music[i].Data.Music = 1000;
                channeData.Gain[i].Data.Axe = 1000;
                channeData.Compressor[i].Data.Attack = 0;
                channeData.Compressor[i].Data.Release = 0;
                channeData.Compressor[i].Data.Threshold = 80;
                channeData.Compressor[i].Data.Rate = 0;
                channeData.Xover[i].Data.HPF = 20;
                channeData.Xover[i].Data.HT = 0;
                channeData.Xover[i].Data.HS = 0;
                channeData.Xover[i].Data.LPF = 20000;
                channeData.Xover[i].Data.LT = 0;
                channeData.Xover[i].Data.LS = 0;
                channeData.EQ[i].Data[0].Freq = 29;
                channeData.EQ[i].Data[1].Freq = 56;
                channeData.EQ[i].Data[2].Freq = 115;
                channeData.EQ[i].Data[3].Freq = 188;
                channeData.EQ[i].Data[4].Freq = 296;
                channeData.EQ[i].Data[5].Freq = 458;
                channeData.EQ[i].Data[6].Freq = 701;
                channeData.EQ[i].Data[7].Freq = 1043;
                channeData.EQ[i].Data[8].Freq = 1566;
                channeData.EQ[i].Data[9].Freq = 2309;
                channeData.EQ[i].Data[10].Freq = 5571;
                channeData.EQ[i].Data[11].Freq = 11436;
                // IsRefresh is cleared on every pass; RecoveryTimer_Tick sets it true after this
                // method returns.
                Communal.IsRefresh = false;
                for (int j = 0; j < 12; j++)
                {
                    // All twelve bands of every channel get the same gain, Q and type.
                    channeData.EQ[i].Data[j].Gain = 240;
                    channeData.EQ[i].Data[j].Q = 88;
                    channeData.EQ[i].Data[j].Type = 0x00;
                }
            }
        }

        /// <summary>
        /// 心跳检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeartbeatTimer_Tick(object sender, EventArgs e)
        {
            // Ticks every 1000 ms once a 0x63 reply starts it, and does nothing while the device
            // is closed. Each tick queues a heartbeat request and, unless channeData.IsCall is
            // set, counts one missed beat.
            if (hid.Opened)
            {
                SendData.DeviceReadWrite(0xE1, 0x0D, 0x01, 0x00, 0x00, 0x00);
                if (!(channeData.IsCall))
                {
                    Heartbeat++;
                }
                // More than 15 means 16 ticks in a row without a reset, about 16 seconds. The
                // timer is stopped first so further ticks cannot repeat the close and message
                // while the message box is open.
                if (Heartbeat > 15)
                {
                    HeartbeatTimer.Stop();
                    if (hid.Opened)
                    {
                        CloseDeviceEVent();
                    }
                    if (channeData.Language == 0)
                    {
                        MessageBox.Show("设备已断开连接");
                    }
                    else
                    {
                        MessageBox.Show("Device disconnected");
                    }
                }
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components, including the two timers, together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 40 px top bar with the connect, tab, volume, mute and mode controls;
        /// the Page panel filling the middle; and a 35 px bottom row of sixteen output tabs whose
        /// Label names PageSwitching reads. The form starts at opacity 0 with RecoveryTimer enabled
        /// at 500 ms. HeartbeatTimer is set to 1000 ms and stays off until a 0x63 reply starts it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.wPanel1 = new WPanel();
            this.CurrentMode = new System.Windows.Forms.Label();
            this.Mute = new WRoundButton();
            this.Volume = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TrackBar_Volume = new WTrackBar();
            this.Online = new WRoundButton();
            this.Bt_Home = new System.Windows.Forms.Label();
            this.Bt_System = new System.Windows.Forms.Label();
            this.Bt_Gain = new System.Windows.Forms.Label();
            this.wTableLayoutPanel1 = new WTableLayoutPanel();
            this.wPanel2 = new WPanel();
            this.wTableLayoutPanel2 = new WTableLayoutPanel();
            this.Bg_Out11 = new WPanel();
            this.Bt_Out11 = new System.Windows.Forms.Label();
            this.Bg_Out12 = new WPanel();
            this.Bt_Out12 = new System.Windows.Forms.Label();
            this.Bg_Out9 = new WPanel();
            this.Bt_Out9 = new System.Windows.Forms.Label();
            this.Bg_Out10 = new WPanel();
            this.Bt_Out10 = new System.Windows.Forms.Label();
            this.Bg_Out15 = new WPanel();
            this.Bt_Out15 = new System.Windows.Forms.Label();
            this.Bg_Out16 = new WPanel();
            this.Bt_Out16 = new System.Windows.Forms.Label();
            this.Bg_Out13 = new WPanel();
            this.Bt_Out13 = new System.Windows.Forms.Label();
            this.Bg_Out14 = new WPanel();
            this.Bt_Out14 = new System.Windows.Forms.Label();
            this.Bg_Out3 = new WPanel();
            this.Bt_Out3 = new System.Windows.Forms.Label();
            this.Bg_Out4 = new WPanel();
            this.Bt_Out4 = new System.Windows.Forms.Label();
            this.Bg_Out1 = new WPanel();
            this.Bt_Out1 = new System.Windows.Forms.Label();
            this.Bg_Out2 = new WPanel();
            this.Bt_Out2 = new System.Windows.Forms.Label();
            this.Bg_Out7 = new WPanel();
            this.Bt_Out7 = new System.Windows.Forms.Label();
            this.Bg_Out8 = new WPanel();
            this.Bt_Out8 = new System.Windows.Forms.Label();
            this.Bg_Out5 = new WPanel();
            this.Bt_Out5 = new System.Windows.Forms.Label();
            this.Bg_Out6 = new WPanel();
            this.Bt_Out6 = new System.Windows.Forms.Label();
            this.Page = new WPanel();
            this.RecoveryTimer = new System.Windows.Forms.Timer(this.components);
            this.HeartbeatTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
            this.wPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBar_Volume)).BeginInit();
            this.wTableLayoutPanel1.SuspendLayout();
            this.wPanel2.SuspendLayout();
            this.wTableLayoutPanel2.SuspendLayout();
            this.Bg_Out11.SuspendLayout();
            this.Bg_Out12.SuspendLayout();
            this.Bg_Out9.SuspendLayout();
            this.Bg_Out10.SuspendLayout();
            this.Bg_Out15.SuspendLayout();
            this.Bg_Out16.SuspendLayout();
            this.Bg_Out13.SuspendLayout();
            this.Bg_Out14.SuspendLayout();
            this.Bg_Out3.SuspendLayout();
            this.Bg_Out4.SuspendLayout();
            this.Bg_Out1.SuspendLayout();
            this.Bg_Out2.SuspendLayout();
            this.Bg_Out7.SuspendLayout();
            this.Bg_Out8.SuspendLayout();
            this.Bg_Out5.SuspendLayout();
            this.Bg_Out6.SuspendLayout();
            this.SuspendLayout();
            // 
            // Logo
            // 
            this.Logo.Image = Resources.logo1;
            // 
            // wPanel1
            // 
            this.wPanel1.BackColor = System.Drawing.Color.Transparent;
            this.wPanel1.Controls.Add(this.CurrentMode);
            this.wPanel1.Controls.Add(this.Mute);
            this.wPanel1.Controls.Add(this.Volume);
            this.wPanel1.Controls.Add(this.label2);
            this.wPanel1.Controls.Add(this.TrackBar_Volume);
            this.wPanel1.Controls.Add(this.Online);
            this.wPanel1.Controls.Add(this.Bt_Home);
            this.wPanel1.Controls.Add(this.Bt_System);
            this.wPanel1.Controls.Add(this.Bt_Gain);
            this.wPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wPanel1.Font = new System.Drawing.Font("Arial", 10F);
            this.wPanel1.Location = new System.Drawing.Point(0, 0);
            this.wPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.wPanel1.Name = "wPanel1";
            this.wPanel1.Size = new System.Drawing.Size(1280, 40);
            this.wPanel1.TabIndex = 1;
            // 
            // CurrentMode
            // 
            this.CurrentMode.Font = new System.Drawing.Font("Arial", 9F);
            this.CurrentMode.ForeColor = System.Drawing.Color.White;
            this.CurrentMode.Location = new System.Drawing.Point(1027, 13);
            this.CurrentMode.Name = "CurrentMode";
            this.CurrentMode.Size = new System.Drawing.Size(233, 15);
            this.CurrentMode.TabIndex = 9;
            this.CurrentMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Mute
            // 
            this.Mute.BackColor = System.Drawing.Color.Transparent;
            this.Mute.BgColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.Mute.BgColor2 = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Mute.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            this.Mute.BorderWidth = 1;
            this.Mute.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.Mute.FlatAppearance.BorderSize = 0;
            this.Mute.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.Mute.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.Mute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Mute.Font = new System.Drawing.Font("Arial", 9F);
            this.Mute.ForeColor = System.Drawing.Color.FromArgb(215, 149, 146);
            this.Mute.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.Mute.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Mute.Location = new System.Drawing.Point(826, 9);
            this.Mute.Name = "Mute";
            this.Mute.Radius = 6;
            this.Mute.Size = new System.Drawing.Size(65, 23);
            this.Mute.TabIndex = 8;
            this.Mute.Tag = "7";
            this.Mute.Text = "静 音";
            this.Mute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Mute.UseVisualStyleBackColor = false;
            this.Mute.Click += new System.EventHandler(this.Mute_Click);
            // 
            // Volume
            // 
            this.Volume.AutoSize = true;
            this.Volume.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Volume.ForeColor = System.Drawing.Color.White;
            this.Volume.Location = new System.Drawing.Point(762, 13);
            this.Volume.Name = "Volume";
            this.Volume.Size = new System.Drawing.Size(28, 15);
            this.Volume.TabIndex = 5;
            this.Volume.Text = "0 %";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 9F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(941, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "当前模式：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TrackBar_Volume
            // 
            this.TrackBar_Volume.AutoSize = false;
            this.TrackBar_Volume.BackColor = System.Drawing.Color.Transparent;
            this.TrackBar_Volume.BackgroundImage = Resources.SliderBg_Horizontal;
            this.TrackBar_Volume.ColorBackLine = System.Drawing.Color.Black;
            this.TrackBar_Volume.ColorSurfaceLine = System.Drawing.Color.Black;
            this.TrackBar_Volume.ImageSliderDown = Resources.Slider_Horizontal;
            this.TrackBar_Volume.ImageSliderNormal = Resources.Slider_Horizontal;
            this.TrackBar_Volume.ImageSliderOver = Resources.Slider_Horizontal;
            this.TrackBar_Volume.lineWidth = 4;
            this.TrackBar_Volume.Location = new System.Drawing.Point(479, 0);
            this.TrackBar_Volume.Name = "TrackBar_Volume";
            this.TrackBar_Volume.Size = new System.Drawing.Size(272, 40);
            this.TrackBar_Volume.TabIndex = 0;
            this.TrackBar_Volume.Text = "wTrackBar1";
            this.TrackBar_Volume.TickFrequency = 1;
            this.TrackBar_Volume.TrackLineWidth = 4;
            this.TrackBar_Volume.TrackSliderSize = new System.Drawing.Size(30, 20);
            this.TrackBar_Volume.TrackStyle = WTrackBar.DrawTrackMode.Image;
            this.TrackBar_Volume.ValueChanged += new System.EventHandler(this.TrackBar_Volume_ValueChanged);
            // 
            // Online
            // 
            this.Online.BackColor = System.Drawing.Color.Transparent;
            this.Online.BgColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.Online.BgColor2 = System.Drawing.Color.FromArgb(28, 28, 28);
            this.Online.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
            this.Online.BorderWidth = 1;
            this.Online.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.Online.FlatAppearance.BorderSize = 0;
            this.Online.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.Online.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.Online.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Online.Font = new System.Drawing.Font("Arial", 10F);
            this.Online.ForeColor = System.Drawing.Color.FromArgb(215, 149, 146);
            this.Online.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Online.Location = new System.Drawing.Point(18, 5);
            this.Online.Name = "Online";
            this.Online.Radius = 3;
            this.Online.Size = new System.Drawing.Size(100, 30);
            this.Online.TabIndex = 7;
            this.Online.Tag = "7";
            this.Online.Text = "联 机";
            this.Online.UseVisualStyleBackColor = false;
            this.Online.Click += new System.EventHandler(this.Connection_Click);
            // 
            // Bt_Home
            // 
            this.Bt_Home.BackColor = System.Drawing.Color.Transparent;
            this.Bt_Home.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Home.ForeColor = System.Drawing.SystemColors.Window;
            this.Bt_Home.Image = Resources.Active;
            this.Bt_Home.Location = new System.Drawing.Point(146, 5);
            this.Bt_Home.Margin = new System.Windows.Forms.Padding(0);
            this.Bt_Home.Name = "Bt_Home";
            this.Bt_Home.Size = new System.Drawing.Size(82, 30);
            this.Bt_Home.TabIndex = 0;
            this.Bt_Home.Text = "首 页";
            this.Bt_Home.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Home.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bt_System
            // 
            this.Bt_System.BackColor = System.Drawing.Color.Transparent;
            this.Bt_System.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_System.ForeColor = System.Drawing.SystemColors.Window;
            this.Bt_System.Image = ((System.Drawing.Image)(resources.GetObject("Bt_System.Image")));
            this.Bt_System.Location = new System.Drawing.Point(366, 5);
            this.Bt_System.Margin = new System.Windows.Forms.Padding(0);
            this.Bt_System.Name = "Bt_System";
            this.Bt_System.Size = new System.Drawing.Size(82, 30);
            this.Bt_System.TabIndex = 4;
            this.Bt_System.Text = "系 统";
            this.Bt_System.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_System.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bt_Gain
            // 
            this.Bt_Gain.BackColor = System.Drawing.Color.Transparent;
            this.Bt_Gain.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Gain.ForeColor = System.Drawing.SystemColors.Window;
            this.Bt_Gain.Image = ((System.Drawing.Image)(resources.GetObject("Bt_Gain.Image")));
            this.Bt_Gain.Location = new System.Drawing.Point(256, 5);
            this.Bt_Gain.Margin = new System.Windows.Forms.Padding(0);
            this.Bt_Gain.Name = "Bt_Gain";
            this.Bt_Gain.Size = new System.Drawing.Size(82, 30);
            this.Bt_Gain.TabIndex = 3;
            this.Bt_Gain.Text = "增 益";
            this.Bt_Gain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Gain.Click += new System.EventHandler(this.PageSwitching);
            // 
            // wTableLayoutPanel1
            // 
            this.wTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.wTableLayoutPanel1.ColumnCount = 1;
            this.wTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.wTableLayoutPanel1.Controls.Add(this.wPanel1, 0, 0);
            this.wTableLayoutPanel1.Controls.Add(this.wPanel2, 0, 2);
            this.wTableLayoutPanel1.Controls.Add(this.Page, 0, 1);
            this.wTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wTableLayoutPanel1.Location = new System.Drawing.Point(0, 30);
            this.wTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.wTableLayoutPanel1.Name = "wTableLayoutPanel1";
            this.wTableLayoutPanel1.RowCount = 3;
            this.wTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.wTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.wTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.wTableLayoutPanel1.Size = new System.Drawing.Size(1280, 670);
            this.wTableLayoutPanel1.TabIndex = 6;
            // 
            // wPanel2
            // 
            this.wPanel2.Controls.Add(this.wTableLayoutPanel2);
            this.wPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wPanel2.Location = new System.Drawing.Point(0, 635);
            this.wPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.wPanel2.Name = "wPanel2";
            this.wPanel2.Size = new System.Drawing.Size(1280, 35);
            this.wPanel2.TabIndex = 2;
            // 
            // wTableLayoutPanel2
            // 
            this.wTableLayoutPanel2.ColumnCount = 16;
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out11, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out12, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out9, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out10, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out15, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out16, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out13, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out14, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out3, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out4, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out1, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out2, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out7, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out8, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out5, 0, 0);
            this.wTableLayoutPanel2.Controls.Add(this.Bg_Out6, 0, 0);
            this.wTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.wTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.wTableLayoutPanel2.Name = "wTableLayoutPanel2";
            this.wTableLayoutPanel2.RowCount = 1;
            this.wTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.wTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.wTableLayoutPanel2.Size = new System.Drawing.Size(1280, 35);
            this.wTableLayoutPanel2.TabIndex = 0;
            // 
            // Bg_Out11
            // 
            this.Bg_Out11.BackgroundImage = Resources.Normal2;
            this.Bg_Out11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out11.Controls.Add(this.Bt_Out11);
            this.Bg_Out11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out11.Location = new System.Drawing.Point(801, 2);
            this.Bg_Out11.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out11.Name = "Bg_Out11";
            this.Bg_Out11.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out11.TabIndex = 15;
            // 
            // Bt_Out11
            // 
            this.Bt_Out11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out11.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out11.ForeColor = System.Drawing.Color.White;
            this.Bt_Out11.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out11.Name = "Bt_Out11";
            this.Bt_Out11.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out11.TabIndex = 0;
            this.Bt_Out11.Text = "LTF";
            this.Bt_Out11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out11.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out12
            // 
            this.Bg_Out12.BackgroundImage = Resources.Normal2;
            this.Bg_Out12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out12.Controls.Add(this.Bt_Out12);
            this.Bg_Out12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out12.Location = new System.Drawing.Point(881, 2);
            this.Bg_Out12.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out12.Name = "Bg_Out12";
            this.Bg_Out12.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out12.TabIndex = 14;
            // 
            // Bt_Out12
            // 
            this.Bt_Out12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out12.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out12.ForeColor = System.Drawing.Color.White;
            this.Bt_Out12.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out12.Name = "Bt_Out12";
            this.Bt_Out12.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out12.TabIndex = 0;
            this.Bt_Out12.Text = "RTF";
            this.Bt_Out12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out12.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out9
            // 
            this.Bg_Out9.BackgroundImage = Resources.Normal2;
            this.Bg_Out9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out9.Controls.Add(this.Bt_Out9);
            this.Bg_Out9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out9.Location = new System.Drawing.Point(641, 2);
            this.Bg_Out9.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out9.Name = "Bg_Out9";
            this.Bg_Out9.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out9.TabIndex = 13;
            // 
            // Bt_Out9
            // 
            this.Bt_Out9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out9.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out9.ForeColor = System.Drawing.Color.White;
            this.Bt_Out9.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out9.Name = "Bt_Out9";
            this.Bt_Out9.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out9.TabIndex = 0;
            this.Bt_Out9.Text = "SW2";
            this.Bt_Out9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out9.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out10
            // 
            this.Bg_Out10.BackgroundImage = Resources.Normal2;
            this.Bg_Out10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out10.Controls.Add(this.Bt_Out10);
            this.Bg_Out10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out10.Location = new System.Drawing.Point(721, 2);
            this.Bg_Out10.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out10.Name = "Bg_Out10";
            this.Bg_Out10.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out10.TabIndex = 12;
            // 
            // Bt_Out10
            // 
            this.Bt_Out10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out10.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out10.ForeColor = System.Drawing.Color.White;
            this.Bt_Out10.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out10.Name = "Bt_Out10";
            this.Bt_Out10.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out10.TabIndex = 0;
            this.Bt_Out10.Text = "SW3";
            this.Bt_Out10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out10.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out15
            // 
            this.Bg_Out15.BackgroundImage = Resources.Normal2;
            this.Bg_Out15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out15.Controls.Add(this.Bt_Out15);
            this.Bg_Out15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out15.Location = new System.Drawing.Point(1121, 2);
            this.Bg_Out15.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out15.Name = "Bg_Out15";
            this.Bg_Out15.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out15.TabIndex = 11;
            // 
            // Bt_Out15
            // 
            this.Bt_Out15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out15.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out15.ForeColor = System.Drawing.Color.White;
            this.Bt_Out15.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out15.Name = "Bt_Out15";
            this.Bt_Out15.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out15.TabIndex = 0;
            this.Bt_Out15.Text = "LTR";
            this.Bt_Out15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out15.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out16
            // 
            this.Bg_Out16.BackgroundImage = Resources.Normal2;
            this.Bg_Out16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out16.Controls.Add(this.Bt_Out16);
            this.Bg_Out16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out16.Location = new System.Drawing.Point(1201, 2);
            this.Bg_Out16.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out16.Name = "Bg_Out16";
            this.Bg_Out16.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out16.TabIndex = 10;
            // 
            // Bt_Out16
            // 
            this.Bt_Out16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out16.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out16.ForeColor = System.Drawing.Color.White;
            this.Bt_Out16.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out16.Name = "Bt_Out16";
            this.Bt_Out16.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out16.TabIndex = 0;
            this.Bt_Out16.Text = "RTR";
            this.Bt_Out16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out16.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out13
            // 
            this.Bg_Out13.BackgroundImage = Resources.Normal2;
            this.Bg_Out13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out13.Controls.Add(this.Bt_Out13);
            this.Bg_Out13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out13.Location = new System.Drawing.Point(961, 2);
            this.Bg_Out13.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out13.Name = "Bg_Out13";
            this.Bg_Out13.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out13.TabIndex = 9;
            // 
            // Bt_Out13
            // 
            this.Bt_Out13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out13.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out13.ForeColor = System.Drawing.Color.White;
            this.Bt_Out13.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out13.Name = "Bt_Out13";
            this.Bt_Out13.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out13.TabIndex = 0;
            this.Bt_Out13.Text = "LTM";
            this.Bt_Out13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out13.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out14
            // 
            this.Bg_Out14.BackgroundImage = Resources.Normal2;
            this.Bg_Out14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out14.Controls.Add(this.Bt_Out14);
            this.Bg_Out14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out14.Location = new System.Drawing.Point(1041, 2);
            this.Bg_Out14.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out14.Name = "Bg_Out14";
            this.Bg_Out14.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out14.TabIndex = 8;
            // 
            // Bt_Out14
            // 
            this.Bt_Out14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out14.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out14.ForeColor = System.Drawing.Color.White;
            this.Bt_Out14.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out14.Name = "Bt_Out14";
            this.Bt_Out14.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out14.TabIndex = 0;
            this.Bt_Out14.Text = "RTM";
            this.Bt_Out14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out14.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out3
            // 
            this.Bg_Out3.BackgroundImage = Resources.Normal2;
            this.Bg_Out3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out3.Controls.Add(this.Bt_Out3);
            this.Bg_Out3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out3.Location = new System.Drawing.Point(161, 2);
            this.Bg_Out3.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out3.Name = "Bg_Out3";
            this.Bg_Out3.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out3.TabIndex = 7;
            // 
            // Bt_Out3
            // 
            this.Bt_Out3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out3.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out3.ForeColor = System.Drawing.Color.White;
            this.Bt_Out3.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out3.Name = "Bt_Out3";
            this.Bt_Out3.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out3.TabIndex = 0;
            this.Bt_Out3.Text = "CEN";
            this.Bt_Out3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out3.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out4
            // 
            this.Bg_Out4.BackgroundImage = Resources.Normal2;
            this.Bg_Out4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out4.Controls.Add(this.Bt_Out4);
            this.Bg_Out4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out4.Location = new System.Drawing.Point(241, 2);
            this.Bg_Out4.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out4.Name = "Bg_Out4";
            this.Bg_Out4.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out4.TabIndex = 6;
            // 
            // Bt_Out4
            // 
            this.Bt_Out4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out4.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out4.ForeColor = System.Drawing.Color.White;
            this.Bt_Out4.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out4.Name = "Bt_Out4";
            this.Bt_Out4.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out4.TabIndex = 0;
            this.Bt_Out4.Text = "SW1";
            this.Bt_Out4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out4.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out1
            // 
            this.Bg_Out1.BackgroundImage = Resources.Normal2;
            this.Bg_Out1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out1.Controls.Add(this.Bt_Out1);
            this.Bg_Out1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out1.Location = new System.Drawing.Point(1, 2);
            this.Bg_Out1.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out1.Name = "Bg_Out1";
            this.Bg_Out1.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out1.TabIndex = 5;
            // 
            // Bt_Out1
            // 
            this.Bt_Out1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out1.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out1.ForeColor = System.Drawing.Color.White;
            this.Bt_Out1.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out1.Name = "Bt_Out1";
            this.Bt_Out1.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out1.TabIndex = 0;
            this.Bt_Out1.Text = "L";
            this.Bt_Out1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out1.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out2
            // 
            this.Bg_Out2.BackgroundImage = Resources.Normal2;
            this.Bg_Out2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out2.Controls.Add(this.Bt_Out2);
            this.Bg_Out2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out2.Location = new System.Drawing.Point(81, 2);
            this.Bg_Out2.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out2.Name = "Bg_Out2";
            this.Bg_Out2.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out2.TabIndex = 4;
            // 
            // Bt_Out2
            // 
            this.Bt_Out2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out2.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out2.ForeColor = System.Drawing.Color.White;
            this.Bt_Out2.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out2.Name = "Bt_Out2";
            this.Bt_Out2.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out2.TabIndex = 0;
            this.Bt_Out2.Text = "R";
            this.Bt_Out2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out2.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out7
            // 
            this.Bg_Out7.BackgroundImage = Resources.Normal2;
            this.Bg_Out7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out7.Controls.Add(this.Bt_Out7);
            this.Bg_Out7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out7.Location = new System.Drawing.Point(481, 2);
            this.Bg_Out7.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out7.Name = "Bg_Out7";
            this.Bg_Out7.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out7.TabIndex = 3;
            // 
            // Bt_Out7
            // 
            this.Bt_Out7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out7.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out7.ForeColor = System.Drawing.Color.White;
            this.Bt_Out7.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out7.Name = "Bt_Out7";
            this.Bt_Out7.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out7.TabIndex = 0;
            this.Bt_Out7.Text = "LRS";
            this.Bt_Out7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out7.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out8
            // 
            this.Bg_Out8.BackgroundImage = Resources.Normal2;
            this.Bg_Out8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out8.Controls.Add(this.Bt_Out8);
            this.Bg_Out8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out8.Location = new System.Drawing.Point(561, 2);
            this.Bg_Out8.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out8.Name = "Bg_Out8";
            this.Bg_Out8.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out8.TabIndex = 2;
            // 
            // Bt_Out8
            // 
            this.Bt_Out8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out8.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out8.ForeColor = System.Drawing.Color.White;
            this.Bt_Out8.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out8.Name = "Bt_Out8";
            this.Bt_Out8.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out8.TabIndex = 0;
            this.Bt_Out8.Text = "RRS";
            this.Bt_Out8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out8.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out5
            // 
            this.Bg_Out5.BackgroundImage = Resources.Normal2;
            this.Bg_Out5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out5.Controls.Add(this.Bt_Out5);
            this.Bg_Out5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out5.Location = new System.Drawing.Point(321, 2);
            this.Bg_Out5.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out5.Name = "Bg_Out5";
            this.Bg_Out5.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out5.TabIndex = 1;
            // 
            // Bt_Out5
            // 
            this.Bt_Out5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out5.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out5.ForeColor = System.Drawing.Color.White;
            this.Bt_Out5.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out5.Name = "Bt_Out5";
            this.Bt_Out5.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out5.TabIndex = 0;
            this.Bt_Out5.Text = "LS";
            this.Bt_Out5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out5.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Bg_Out6
            // 
            this.Bg_Out6.BackgroundImage = Resources.Normal2;
            this.Bg_Out6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Bg_Out6.Controls.Add(this.Bt_Out6);
            this.Bg_Out6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bg_Out6.Location = new System.Drawing.Point(401, 2);
            this.Bg_Out6.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.Bg_Out6.Name = "Bg_Out6";
            this.Bg_Out6.Size = new System.Drawing.Size(78, 31);
            this.Bg_Out6.TabIndex = 0;
            // 
            // Bt_Out6
            // 
            this.Bt_Out6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Bt_Out6.Font = new System.Drawing.Font("Arial", 10F);
            this.Bt_Out6.ForeColor = System.Drawing.Color.White;
            this.Bt_Out6.Location = new System.Drawing.Point(0, 0);
            this.Bt_Out6.Name = "Bt_Out6";
            this.Bt_Out6.Size = new System.Drawing.Size(78, 31);
            this.Bt_Out6.TabIndex = 0;
            this.Bt_Out6.Text = "RS";
            this.Bt_Out6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Bt_Out6.Click += new System.EventHandler(this.PageSwitching);
            // 
            // Page
            // 
            this.Page.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Page.Location = new System.Drawing.Point(0, 40);
            this.Page.Margin = new System.Windows.Forms.Padding(0);
            this.Page.Name = "Page";
            this.Page.Size = new System.Drawing.Size(1280, 595);
            this.Page.TabIndex = 3;
            // 
            // RecoveryTimer
            // 
            this.RecoveryTimer.Enabled = true;
            this.RecoveryTimer.Interval = 500;
            this.RecoveryTimer.Tick += new System.EventHandler(this.RecoveryTimer_Tick);
            // 
            // HeartbeatTimer
            // 
            this.HeartbeatTimer.Interval = 1000;
            this.HeartbeatTimer.Tick += new System.EventHandler(this.HeartbeatTimer_Tick);
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.ClientSize = new System.Drawing.Size(1280, 700);
            this.Controls.Add(this.wTableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainFrm";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Theater-AcousticsHD1816";
            this.Controls.SetChildIndex(this.wTableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
            this.wPanel1.ResumeLayout(false);
            this.wPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBar_Volume)).EndInit();
            this.wTableLayoutPanel1.ResumeLayout(false);
            this.wPanel2.ResumeLayout(false);
            this.wTableLayoutPanel2.ResumeLayout(false);
            this.Bg_Out11.ResumeLayout(false);
            this.Bg_Out12.ResumeLayout(false);
            this.Bg_Out9.ResumeLayout(false);
            this.Bg_Out10.ResumeLayout(false);
            this.Bg_Out15.ResumeLayout(false);
            this.Bg_Out16.ResumeLayout(false);
            this.Bg_Out13.ResumeLayout(false);
            this.Bg_Out14.ResumeLayout(false);
            this.Bg_Out3.ResumeLayout(false);
            this.Bg_Out4.ResumeLayout(false);
            this.Bg_Out1.ResumeLayout(false);
            this.Bg_Out2.ResumeLayout(false);
            this.Bg_Out7.ResumeLayout(false);
            this.Bg_Out8.ResumeLayout(false);
            this.Bg_Out5.ResumeLayout(false);
            this.Bg_Out6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private WPanel wPanel1;
        private WTableLayoutPanel wTableLayoutPanel1;
        private WPanel wPanel2;
        private WTableLayoutPanel wTableLayoutPanel2;
        private WPanel Bg_Out6;
        /// <summary>
        /// Host panel for the current page form; PageSwitching clears it and adds the chosen form.
        /// </summary>
        private WPanel Page;
        private WPanel Bg_Out11;
        private WPanel Bg_Out12;
        private WPanel Bg_Out9;
        private WPanel Bg_Out10;
        private WPanel Bg_Out15;
        private WPanel Bg_Out16;
        private WPanel Bg_Out13;
        private WPanel Bg_Out14;
        private WPanel Bg_Out3;
        private WPanel Bg_Out4;
        private WPanel Bg_Out1;
        private WPanel Bg_Out2;
        private WPanel Bg_Out7;
        private WPanel Bg_Out8;
        private WPanel Bg_Out5;
        private System.Windows.Forms.Label Volume;
        /// <summary>
        /// Enabled at start-up and disabled by its own fourth tick.
        /// </summary>
        private System.Windows.Forms.Timer RecoveryTimer;
        /// <summary>
        /// Connect button. Its colours show link state: dark green with white text when open, dark
        /// grey with pink text otherwise.
        /// </summary>
        public WRoundButton Online;
        public WRoundButton Mute;
        public WTrackBar TrackBar_Volume;
        public System.Windows.Forms.Label Bt_Home;
        public System.Windows.Forms.Label Bt_System;
        public System.Windows.Forms.Label Bt_Gain;
        public System.Windows.Forms.Label Bt_Out6;
        public System.Windows.Forms.Label Bt_Out11;
        public System.Windows.Forms.Label Bt_Out12;
        public System.Windows.Forms.Label Bt_Out9;
        public System.Windows.Forms.Label Bt_Out10;
        public System.Windows.Forms.Label Bt_Out15;
        public System.Windows.Forms.Label Bt_Out16;
        public System.Windows.Forms.Label Bt_Out13;
        public System.Windows.Forms.Label Bt_Out14;
        public System.Windows.Forms.Label Bt_Out3;
        public System.Windows.Forms.Label Bt_Out4;
        public System.Windows.Forms.Label Bt_Out1;
        public System.Windows.Forms.Label Bt_Out2;
        public System.Windows.Forms.Label Bt_Out7;
        public System.Windows.Forms.Label Bt_Out8;
        public System.Windows.Forms.Label Bt_Out5;
        public System.Windows.Forms.Timer HeartbeatTimer;
        /// <summary>
        /// Shows the selected mode name after each 0x63 reply.
        /// </summary>
        public System.Windows.Forms.Label CurrentMode;
        public System.Windows.Forms.Label label2;
    }
}
