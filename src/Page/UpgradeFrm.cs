/*
 * Validates a firmware image file and sends it to a device over a HID link. Opening a file checks
 * its "Start"/"End" markers and four checksums, reorders the payload into mWorkData.DataByte and
 * turns Download on only if everything matches. Download opens the device under the vid/pid pair
 * 0x1816/0x2816, sends a fixed frame, reopens it as 0x1816/0x2817 and starts a worker thread. The
 * worker queries the versions, then sends a header, 52-byte data frames and an end frame, and each
 * one waits for a reply. The HID receive handler, a 100 ms System.Timers.Timer and the worker
 * share the static mWorkData: the handler fills reply fields and the ACK flag, the timer counts
 * ticks for timeouts, and the worker polls both while it reaches the UI through Invoke.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using HID;
using System.Data;
using SelvoRo.MyControl.Button;
using SelvoRo.MyControl.Panel;

namespace SelvoRo.Page
{
    /// <summary>
    /// Most protocol state is held in static fields (hidUpdata, mWorkData, runflag), so every
    /// instance of this dialog shares one HID object, one transfer state and one stop flag.
    /// </summary>
    public class UpgradeFrm : Form
    {
        /// <summary>
        /// A single Hid object serves both the handshake under pid 0x2816 and the transfer under
        /// pid 0x2817. Load adds its receive and removal handlers, and OnFormClosed takes them off
        /// again.
        /// </summary>
        static Hid hidUpdata = new Hid();
        /// <summary>
        /// Handle returned by the latest OpenDevice call. The code treats -1 as a failed open and
        /// passes the handle back to each CloseDevice.
        /// </summary>
        nint hidPtr;
        private static ulong TimerTime = 20;
        /// <summary>
        /// Used in two ways: as the timer interval in milliseconds when Load creates Systemtimer,
        /// and as a count of ticks in the worker's ACK waits. A wait fails once more than 100 ticks
        /// have passed, about 10.1 s at 100 ms per tick.
        /// </summary>
        private ulong TimeoutDelay = 100;
        /// <summary>
        /// These three bytes are used only by UpdataSend. The data frames that DownloadDataThread
        /// sends use the literals 0xBB 0xCC and 0x0D.
        /// </summary>
        private const byte COMMHEAD1 = 0xB8;
        private const byte COMMHEAD2 = 0x8B;
        private const byte COMMEND = 0X0D;
        

        /// <summary>
        /// State shared across threads. The UI thread writes the file fields, the HID receive
        /// handler writes the versions and the ACK flag, the timer thread advances timerTick, and
        /// the worker reads all of them.
        /// </summary>
        struct WorkDatastruct
        {
            /// <summary>
            /// Holds WaitReceive, ACKReceive or NACKReceive. The receive handler sets ACK or NACK,
            /// and the worker sets it back to WaitReceive before each frame that needs a reply.
            /// </summary>
            public int DownLoadReceiveAckFlag;
            /// <summary>
            /// timerTick counts timer ticks. The worker copies it into timerTickNow when a wait
            /// begins, and the difference between the two gives the elapsed ticks.
            /// </summary>
            public ulong timerTick;
            public ulong timerTickNow;
            /// <summary>
            /// DataByte holds the reordered payload that is sent to the device. SourceDataByte
            /// holds the file exactly as it was read, header and trailer included.
            /// </summary>
            public byte[] DataByte;
            public byte[] SourceDataByte;
            /// <summary>
            /// Bt_OpenFile_Click sets this to true after reading a file, and Bt_Download_Click sets
            /// it after opening pid 0x2817. DownLoadProcess starts nothing while it is false.
            /// </summary>
            public bool HidOpenFlag;
            /// <summary>
            /// The number of log lines at the moment the transfer starts. DrawSetProcessBar reads
            /// it.
            /// </summary>
            public int DownLoadLine;
            /// <summary>
            /// These time stamps are taken at the start of the transfer and when the final ACK
            /// arrives. Their difference is logged in seconds.
            /// </summary>
            public DateTime beforDT;
            public DateTime afterDT;
            /// <summary>
            /// Each version is read as a little-endian 16-bit value from a type-0 reply and shown
            /// in tenths, so 23 is printed as V2.3.
            /// </summary>
            public int BootloderVer;
            public int HardWareVer;
            public int SoftWareVer;
            /// <summary>
            /// The 10 bytes come from reply bytes 11 to 20. DeviceMode is their UTF-8 text and
            /// stays "NC" until the worker decodes a query reply.
            /// </summary>
            public byte[] DeviceModebyte;
            public string DeviceMode;
        }
        /// <summary>
        /// Because mWorkData is a static field and not a property, statements such as
        /// mWorkData.timerTick++ write straight into the shared struct rather than into a copy.
        /// </summary>
        private static WorkDatastruct mWorkData = new WorkDatastruct();
        /// <summary>
        /// The work order handed to DownloadDataThread. stbytes is the payload and Length its byte
        /// count. Checksum is a 16-bit sum of little-endian words, and PackLength is the number of
        /// payload bytes in each data frame.
        /// </summary>
        struct serialstruct
        {
            public byte[] stbytes;
            public UInt16 Checksum;
            public int Length;
            public int PackLength;
        }

        /// <summary>
        /// OnFormClosed checks whether this thread is still alive before it unhooks the HID
        /// handlers and disposes the timer.
        /// </summary>
        private Thread mDownloadDataThread;
        /// <summary>
        /// The three values DownLoadReceiveAckFlag can take.
        /// </summary>
        private const int WaitReceive = 0x00;
        private const int ACKReceive = 0x01;
        private const int NACKReceive = 0x02;

        /// <summary>
        /// The Elapsed handler only increments timerTick. Without this timer running, no ACK wait
        /// in the worker could ever time out.
        /// </summary>
        private System.Timers.Timer Systemtimer = null;
        /// <summary>
        /// The progress percentage so far, and the amount each completed stage adds to it. The step
        /// is 100/(TotalPack + 3).
        /// </summary>
        private double mProcessvale = 0;
        private double mProcessvalestep = 0;

        /// <summary>
        /// These values match the Win32 hit-test codes HTLEFT (10) through HTBOTTOMRIGHT (17) that
        /// WndProc returns for the edges and corners.
        /// </summary>
        private const int Guying_HTLEFT = 10;
        private const int Guying_HTRIGHT = 11;
        private const int Guying_HTTOP = 12;
        private const int Guying_HTTOPLEFT = 13;
        private const int Guying_HTTOPRIGHT = 14;
        private const int Guying_HTBOTTOM = 15;
        private const int Guying_HTBOTTOMLEFT = 16;
        private const int Guying_HTBOTTOMRIGHT = 17;
        /// <summary>
        /// Where the mouse went down, relative to the title bar control. Dragging moves the form by
        /// the distance from this point.
        /// </summary>
        private Point mPoint;

        /// <summary>
        /// Language 1 gives English captions and any other value gives Chinese. Most other checks
        /// in this form test Language == 0 for Chinese instead.
        /// </summary>
        public UpgradeFrm()
        {
            InitializeComponent();

            if (MainFrm.channeData.Language == 1)
            {
                title.Text = "Upgrade";
                OpenFile.Text = "OpenFile";
                Download.Text = "Download";
                label4.Text = "Progress：";
            }
            else
            {
                title.Text = "升级";
                OpenFile.Text = "打开文件";
                Download.Text = "下 载";
                label4.Text = "下载进度：";
            }

        }

        /// <summary>
        /// Each time the form loads, this hooks the HID events, resets the reply fields and starts
        /// the tick timer.
        /// </summary>
        private void UpgradeFrm_Load(object sender, EventArgs e)
        {
            hidUpdata.DataReceived += new EventHandler<report>(hid_DataReceivedUpData);
            hidUpdata.DeviceRemoved += new EventHandler(hid_DeviceRemoved);
            // BootloderVer must start at 0, because the worker's first wait ends as soon as a
            // reply makes it non-zero.
            mWorkData.DownLoadReceiveAckFlag = WaitReceive;
            mWorkData.timerTick = 0;
            mWorkData.timerTickNow = 0;
            mWorkData.HidOpenFlag = false;       
            mWorkData.BootloderVer = 0;
            mWorkData.HardWareVer = 0;
            mWorkData.SoftWareVer = 0;
            mWorkData.DeviceModebyte = new byte[10];
            mWorkData.DeviceMode = "NC";

            // The timer raises Elapsed every 100 ms and keeps going because AutoReset is true.
            Systemtimer = new System.Timers.Timer(TimeoutDelay);
            Systemtimer.Elapsed += new System.Timers.ElapsedEventHandler(System_timer_Tick);
            Systemtimer.AutoReset = true;
            Systemtimer.Enabled = true;
            Systemtimer.Start();
            // Download stays disabled until UnPacking accepts a file.
            Download.Enabled = false;

            if (MainFrm.channeData.Language == 0)
            {
                SetPrintLog(Color.White, "1、打开升级文件”\r\n2、点击更新程序，若无反应再次点击");
            }
            else
            {
                SetPrintLog(Color.White, "1、Open upgrade file”\r\n2、Click Update program, if there is no response, click again");
            }
            
        }
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so this counter advances
        /// outside the UI thread, roughly ten times a second.
        /// </summary>
        private void System_timer_Tick(object sender, EventArgs e)
        {
            mWorkData.timerTick++;
        }
        /// <summary>
        /// Reads the selected .bin file and passes it to UnPacking, which decides whether Download
        /// is enabled. Cancelling the dialog leaves the earlier file and state in place.
        /// </summary>
        private void Bt_OpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".bin";
            openFileDialog.Filter = "bin file|*.bin";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string FileName = openFileDialog.FileName;
                SetPrintLog(Color.Green, FileName);
                mWorkData.SourceDataByte = File.ReadAllBytes(FileName);
                // This is set even before UnPacking runs, so DownLoadProcess's check only shows
                // that some file was read.
                mWorkData.HidOpenFlag = true;
                if (MainFrm.channeData.Language == 0)
                {
                    SetPrintLog(Color.Green, "打开文件成功");
                    SetPrintLog(Color.Green, "文件解析:" + mWorkData.SourceDataByte.Length.ToString() + "B  ");
                }
                else
                {
                    SetPrintLog(Color.Green, "Open file successfully");
                    SetPrintLog(Color.Green, "File parsing:" + mWorkData.SourceDataByte.Length.ToString() + "B  ");
                }
                UnPacking();
            }
        }
        /// <summary>
        /// The file layout is a 13-byte header that starts with "Start", then the payload, then an
        /// 11-byte trailer that ends with "End". The trailer holds the version at length-11 and
        /// checksums at length-10, -8, -6 and -4. The file passes only if both markers and all four
        /// checksums match.
        /// </summary>
        private void UnPacking()
        {
            byte csumSta = 0;
            byte csumEnd = 0;
            int length = mWorkData.SourceDataByte.Length;
            // The reordering below needs an image of at least 190 bytes, so a shorter file is
            // reported as a wrong file before any offset is read.
            if (length < 190 + 24)
            {
                SetPrintLog(Color.Red, MainFrm.channeData.Language == 0 ? "文件错误,不是升级文件" : "File error, not an upgrade file");
                Download.Enabled = false;
                return;
            }
            // These offsets are measured from the end of the file. For a 300-byte file the version
            // is at 289, the payload checks at 290 and 292, and the file checks at 294 and 296.
            int version = mWorkData.SourceDataByte[length - 11];
            byte checkDataXor = mWorkData.SourceDataByte[length - 10];
            byte checkDataAdd = mWorkData.SourceDataByte[length - 8];
            byte dataXor = mWorkData.SourceDataByte[length - 6];
            byte dataAdd = mWorkData.SourceDataByte[length - 4];
            byte fileXor;
            byte fileAdd;
            uint mSend;
            uint num = 0;

            if ((mWorkData.SourceDataByte[0] == 'S') && (mWorkData.SourceDataByte[1] == 't') && (mWorkData.SourceDataByte[2] == 'a')
                && (mWorkData.SourceDataByte[3] == 'r') && (mWorkData.SourceDataByte[4] == 't') && (mWorkData.SourceDataByte[length - 3] == 'E')
                && (mWorkData.SourceDataByte[length - 2] == 'n') && (mWorkData.SourceDataByte[length - 1] == 'd'))
            {
                // The reordering below reads source indices up to 202 and up to length-12.
                mWorkData.DataByte = new byte[length - 24];
                fileXor = 0;
                // The file checksums cover bytes 0 to length-7: the header, the payload and the
                // trailer up to the field at length-7. They stop short of the dataXor byte itself.
                for (mSend = 0; mSend < length - 6; mSend++)
                {
                    fileXor ^= mWorkData.SourceDataByte[mSend];
                }
                fileAdd = 0;
                // The additive sums are byte arithmetic, so they wrap modulo 256. For example,
                // 0xF0 + 0x20 leaves 0x10.
                for (mSend = 0; mSend < length - 6; mSend++)
                {
                    fileAdd += mWorkData.SourceDataByte[mSend];
                }

                // Four runs rebuild the payload. DataByte[0..98] takes source 111 down to 13,
                // DataByte[99..132] takes 112 to 145, DataByte[133..189] takes 202 down to 146,
                // and the rest takes 203 to length-12.
                num = 0;
                for (mSend = 0; mSend < 99; mSend++)
                {
                    // For example, mSend 0 reads source 111 and mSend 98 reads source 13. This run
                    // reverses the first 99 payload bytes.
                    mWorkData.DataByte[num++] = mWorkData.SourceDataByte[111 - mSend];
                }
                for (mSend = 99; mSend < 133; mSend++)
                {
                    mWorkData.DataByte[num++] = mWorkData.SourceDataByte[13 + mSend];
                }
                for (mSend = 133; mSend < 190; mSend++)
                {
                    // For example, mSend 133 reads source 202 and mSend 189 reads source 146. This
                    // run reverses a 57-byte block.
                    mWorkData.DataByte[num++] = mWorkData.SourceDataByte[335 - mSend];
                }
                for (mSend = 190; mSend < length - 24; mSend++)
                {
                    // Every payload byte from source 203 onward is copied in order. With the
                    // minimum length of 214 this run copies nothing.
                    mWorkData.DataByte[num++] = mWorkData.SourceDataByte[13 + mSend];
                }
               
                // The payload checksums are computed on the reordered DataByte, not on the bytes
                // as they lie in the file.
                csumSta = 0;
                for (mSend = 0; mSend < length - 24; mSend++)
                {
                    csumSta ^= mWorkData.DataByte[mSend];
                }
                csumEnd = 0;
                for (mSend = 0; mSend < length - 24; mSend++)
                {
                    csumEnd += mWorkData.DataByte[mSend];
                }
                

                // All four checks must pass before Download is enabled. Any mismatch disables
                // Download, even if a previous file had enabled it.
                if ((checkDataXor == csumSta) && (checkDataAdd == csumEnd) && (dataXor == fileXor) && (dataAdd == fileAdd))
                {
                    if (MainFrm.channeData.Language == 0)
                    {
                        SetPrintLog(Color.Green, "文件正确 版本:V" + (version / 10).ToString() + "." + (version % 10).ToString());
                    }
                    else
                    {
                        SetPrintLog(Color.Green, "The file is correct  Version:V" + (version / 10).ToString() + "." + (version % 10).ToString());
                    }
                    Download.Enabled = true;
                }
                else
                {
                    if (MainFrm.channeData.Language == 0)
                    {
                        SetPrintLog(Color.Red, "文件错误,不是升级文件");
                    }
                    else
                    {
                        SetPrintLog(Color.Red, "File error, not an upgrade file");
                    }
                    Download.Enabled = false;
                }
            }
            else
            {
                if (MainFrm.channeData.Language == 0)
                {
                    SetPrintLog(Color.Red, "文件错误,不是升级文件");
                }
                else
                {
                    SetPrintLog(Color.Red, "File error, not an upgrade file");
                }
                Download.Enabled = false;
            }
        }
        /// <summary>
        /// Starts the transfer thread with the current DataByte and disables OpenFile so the
        /// payload cannot change mid-transfer. DownLoadState enables OpenFile again when the
        /// transfer ends.
        /// </summary>
        private void DownLoadProcess()
        {
            if (mWorkData.HidOpenFlag == false)
            {
                if (MainFrm.channeData.Language == 0)
                {
                    SetPrintLog(Color.Red, "未打开固件");
                }
                else
                {
                    SetPrintLog(Color.Red, "Firmware not opened");
                }
                return;
            }

            serialstruct _serialstruct = new serialstruct();
            // The struct holds a reference to DataByte, not a copy of it.
            _serialstruct.stbytes = mWorkData.DataByte;

            OpenFile.Enabled = false;
            mDownloadDataThread = new Thread(DownloadDataThread);
            // Thread.Start(object) boxes the struct, so the worker gets its own copy of it.
            mDownloadDataThread.Start(_serialstruct);
        }
        /// <summary>
        /// The Hid object raises this event outside the UI thread. Invoke moves the close call and
        /// the log line onto the UI thread.
        /// </summary>
        protected void hid_DeviceRemoved(object sender, EventArgs e)
        {
            Invoke((EventHandler)(delegate
            {
                hidUpdata.CloseDevice(hidPtr);
                if (MainFrm.channeData.Language == 0)
                {
                    SetPrintLog(Color.Red, "连接断开");
                }
                else
                {
                    SetPrintLog(Color.Red, "Connection disconnected");
                }
            }));
        }
        /// <summary>
        /// A reply frame has 0xBB 0xCC at the start, the type in byte 2, a payload length n in byte
        /// 4 and the payload from byte 5. The 0x0D terminator sits at n+6.
        /// </summary>
        protected void hid_DataReceivedUpData(object sender, report e)
        {
            byte[] mreport = e.reportBuff;
            // For example, n = 16 needs a report of at least 23 bytes with 0x0D at index 22.
            if (mreport.Length >= (mreport[4] + 7))
            {
                if ((mreport[0] == 0xBB) && (mreport[1] == 0xCC) && (mreport[mreport[4] + 6] == 0x0D))
                {
                    // Type 0 is the version query reply and type 1 is the ACK/NACK for header,
                    // data and end frames. Other types are ignored.
                    switch (mreport[2])
                    {
                        case 0:
                            mWorkData.HardWareVer = (mreport[7] | (mreport[8] << 8));
                            mWorkData.SoftWareVer = (mreport[9] | (mreport[10] << 8));
                            for (int i = 0; i < 10; i++)
                            {
                                mWorkData.DeviceModebyte[i] = mreport[11 + i];
                            }
                            // Written last: the worker goes on as soon as this is not 0.
                            mWorkData.BootloderVer = (mreport[5] | (mreport[6] << 8));
                            break;
                        case 1:
                            // 0xAA means ACK and 0xEE means NACK. Any other code leaves the flag
                            // as it was, so the worker keeps waiting until it times out.
                            switch (mreport[5])
                            {
                                case 0xAA:
                                    mWorkData.DownLoadReceiveAckFlag = ACKReceive;
                                    break;
                                case 0xEE:
                                    mWorkData.DownLoadReceiveAckFlag = NACKReceive;
                                    break;
                            }
                            break;
                    }
                }
                // Zeroing byte 0 makes this buffer fail the 0xBB test if it is examined again.
                mreport[0] = 0x00;
            }
        }
        /// <summary>
        /// Runs on the UI thread through Invoke, so the worker can call it. The value must stay
        /// within 0 to 100, the bar's default range.
        /// </summary>
        private void DrawSetProcessBar(double mpp, Color mcolor)
        {
            this.Invoke((EventHandler)((object s, EventArgs e) =>
            {
                // The cast truncates, so 95.65 shows as 95 on the bar while the label shows
                // 95.65%.
                PB_DownloadProgress.Value = (int)mpp;
                PB_DownloadProgress.ForeColor = mcolor;
                LB_Downloadprcent.Text = mpp.ToString("0.00") + "%";
                int charInd = rtb_Log.GetFirstCharIndexFromLine(mWorkData.DownLoadLine);
                string L2 = rtb_Log.Lines[mWorkData.DownLoadLine - 1];
            }));
        }

        /// <summary>
        /// Moves the caret to the end of the log and scrolls there, so the newest line stays
        /// visible.
        /// </summary>
        private void rtb_Log_TextChanged(object sender, EventArgs e)
        {
            this.rtb_Log.SelectionStart = this.rtb_Log.Text.Length;
            this.rtb_Log.ScrollToCaret();
        }
        /// <summary>
        /// Builds a type-2 data frame without sending it; the caller passes it to HidWriteData. The
        /// layout is header bytes 0 to 9, payload from byte 10, an XOR byte at 10+mlength and 0x0D
        /// last, mlength+12 bytes in all.
        /// </summary>
        private static byte[] UartDataSend(uint mcmd, byte[] mdataSend, ushort mlength)
        {
            ushort i = 0;
            byte[] SendBuff = new byte[mlength + 12];
            SendBuff[0] = 0xBB;
            SendBuff[1] = 0xCC;
            SendBuff[2] = 2;
            SendBuff[3] = 0x00;
            // Bytes 4 to 7 hold the pack index in little-endian order, so pack 300 is written as
            // 2C 01 00 00.
            SendBuff[4] = ((byte)(mcmd & 0xFF));
            SendBuff[5] = ((byte)((mcmd >> 8) & 0xFF));
            SendBuff[6] = ((byte)((mcmd >> 16) & 0xFF));
            SendBuff[7] = ((byte)((mcmd >> 24) & 0xFF));
            SendBuff[8] = ((byte)(mlength & 0xFF));
            SendBuff[9] = ((byte)(mlength >> 8));
            SendBuff[10] = 0x00;
            for (i = 0; i < mlength; i++)
            {
                SendBuff[10 + i] = mdataSend[i];
            }
            SendBuff[10 + mlength] = 0x00;
            // The XOR covers the header and the payload. For a 52-byte pack the frame is 64 bytes,
            // with the XOR at index 62 and 0x0D at index 63.
            for (i = 0; i < mlength + 10; i++)
            {
                SendBuff[10 + mlength] ^= SendBuff[i];
            }
            SendBuff[mlength + 11] = 0x0D;
            return SendBuff;
        }
        /// <summary>
        /// Builds a frame of the given type and writes it straight to the HID device. Its header
        /// differs from the other overload: byte 3 and byte 4 both carry the low byte of mcmd.
        /// </summary>
        private static void UartDataSend(byte mtype, uint mcmd, byte[] mdataSend, byte mlength)
        {
            ushort i = 0;
            byte[] SendBuff = new byte[mlength + 12];
            SendBuff[0] = 0xBB;
            SendBuff[1] = 0xCC;
            SendBuff[2] = mtype;
            SendBuff[3] = ((byte)(mcmd & 0xFF));
            SendBuff[4] = ((byte)(mcmd & 0xFF));
            SendBuff[5] = ((byte)((mcmd >> 8) & 0xFF));
            SendBuff[6] = ((byte)((mcmd >> 16) & 0xFF));
            SendBuff[7] = ((byte)((mcmd >> 24) & 0xFF));
            SendBuff[8] = ((byte)(mlength & 0xFF));
            // mlength is a byte here, so the high length byte is always 0.
            SendBuff[9] = ((byte)(mlength >> 8));
            SendBuff[10] = 0x00;
            for (i = 0; i < mlength; i++)
            {
                SendBuff[10 + i] = mdataSend[i];
            }
            SendBuff[10 + mlength] = 0x00;
            for (i = 0; i < mlength + 10; i++)
            {
                SendBuff[10 + mlength] ^= SendBuff[i];
            }
            SendBuff[mlength + 11] = 0x0D;
            report mreport = new report(0, SendBuff);
            hidUpdata.Write(mreport);
        }
        /// <summary>
        /// Control.Invoke blocks the calling thread until the UI thread has appended the text. When
        /// called from the UI thread itself, it runs directly.
        /// </summary>
        private void SetPrintLog(System.Drawing.Color mColor, string mstr)
        {
            this.Invoke((EventHandler)((object s, EventArgs e) =>
            {
                rtb_Log.SelectionColor = mColor;
                rtb_Log.AppendText(mstr + "\r\n");
            }));
        }
        /// <summary>
        /// Reports the result of a transfer on the UI thread and enables OpenFile again in both
        /// cases. A failure also paints the progress bar red at 100.
        /// </summary>
        private void DownLoadState(bool mbool)
        {
            this.Invoke((EventHandler)((object s, EventArgs e) =>
            {
                if (mbool)
                {
                    OpenFile.Enabled = true;
                    if (MainFrm.channeData.Language == 0)
                    {
                        SetPrintLog(Color.Green, "下载成功");
                    }
                    else
                    {
                        SetPrintLog(Color.Green, "Download successful");
                    }
                }
                else
                {
                    OpenFile.Enabled = true;
                    if (MainFrm.channeData.Language == 0)
                    {
                        SetPrintLog(Color.Red, "下载失败");
                    }
                    else
                    {
                        SetPrintLog(Color.Red, "Download failed");
                    }
                    DrawSetProcessBar(100, Color.Red);
                }
            }));
        }

        private void HidWriteData(byte[] mSendBuff)
        {
            report mreport = new report(0, mSendBuff);
            hidUpdata.Write(mreport);
        }
        /// <summary>
        /// Stops the worker's loops: each loop exits when this is set to false. It is static, so it
        /// is shared with every other instance of the form.
        /// </summary>
        private static bool runflag = true;
        /// <summary>
        /// The worker runs in two phases. The first sends a version query and waits at most about
        /// 1.1 s for the reply. The second sends the header, the data packs and the end frame, each
        /// waiting up to about 10 s for an ACK, then reports the outcome from step 7.
        /// </summary>
        private void DownloadDataThread(object oserialstruct)
        {
            int runstep = 0;
            // Only the first two bytes, 0xFF 0xFF, are sent. The rest of the array is not used.
            byte[] Sendbuff = new byte[64];

            runflag = true;
            while (runflag)
            {
                switch (runstep)
                {
                    case 0:
                        Sendbuff[0] = 0XFF;
                        Sendbuff[1] = 0XFF;
                        // A type-0 query with cmd 1 and a 2-byte payload gives a 14-byte frame.
                        // Its reply fills the version fields.
                        UartDataSend(0, 1, Sendbuff, 2);
                        mWorkData.timerTickNow = mWorkData.timerTick;
                        runstep = 1;
                        break;
                    case 1:
                        // The wait ends after more than 10 ticks, about 1.1 s, or once a reply
                        // sets BootloderVer. A value left over from an earlier run also ends the
                        // wait at once.
                        if (((mWorkData.timerTick - mWorkData.timerTickNow) > 10) || (mWorkData.BootloderVer != 0))
                        {
                            // All 10 bytes are decoded, so any trailing zero bytes appear as NUL
                            // characters in the model text.
                            mWorkData.DeviceMode = Encoding.UTF8.GetString(mWorkData.DeviceModebyte);
                            if (MainFrm.channeData.Language == 0)
                            {
                                SetPrintLog(Color.Red, "设备型号:" + mWorkData.DeviceMode);
                            }
                            else
                            {
                                SetPrintLog(Color.Red, "Equipment model:" + mWorkData.DeviceMode);
                            }

                            if (mWorkData.BootloderVer >= 20)
                            {
                                // Versions shown as numbers must lie between 1 and 254. A value of
                                // 0 or 255 prints NC. A value above 255, such as 300, matches
                                // neither branch, so no version line is printed.
                                if (mWorkData.HardWareVer < 255 && mWorkData.SoftWareVer < 255 && mWorkData.HardWareVer != 0 && mWorkData.SoftWareVer != 0)
                                {
                                    if (MainFrm.channeData.Language == 0)
                                    {
                                        SetPrintLog(Color.Red, "\r\n" + "BL:V" + (mWorkData.BootloderVer / 10).ToString() + "." + (mWorkData.BootloderVer % 10).ToString() + "  硬件: V" + (mWorkData.HardWareVer / 10).ToString() + "." + (mWorkData.HardWareVer % 10).ToString() + "  软件: V" + (mWorkData.SoftWareVer / 10).ToString() + "." + (mWorkData.SoftWareVer % 10).ToString());
                                    }
                                    else
                                    {
                                        SetPrintLog(Color.Red, "\r\n" + "BL:V" + (mWorkData.BootloderVer / 10).ToString() + "." + (mWorkData.BootloderVer % 10).ToString() + "  Hardware: V" + (mWorkData.HardWareVer / 10).ToString() + "." + (mWorkData.HardWareVer % 10).ToString() + "  Software: V" + (mWorkData.SoftWareVer / 10).ToString() + "." + (mWorkData.SoftWareVer % 10).ToString());
                                    }
                                }
                                else if (mWorkData.HardWareVer == 255 || mWorkData.SoftWareVer == 255 || mWorkData.HardWareVer == 0 || mWorkData.SoftWareVer == 0)
                                {
                                    if (MainFrm.channeData.Language == 0)
                                    {
                                        SetPrintLog(Color.Red, "\r\n" + "BL:V" + (mWorkData.BootloderVer / 10).ToString() + "." + (mWorkData.BootloderVer % 10).ToString() + "  硬件: NC  软件: NC");
                                    }
                                    else
                                    {
                                        SetPrintLog(Color.Red, "\r\n" + "BL:V" + (mWorkData.BootloderVer / 10).ToString() + "." + (mWorkData.BootloderVer % 10).ToString() + "  Hardware: NC  Software: NC");
                                    }
                                }
                            }
                            else
                            {
                                if (MainFrm.channeData.Language == 0)
                                {
                                    SetPrintLog(Color.Red, "\r\n版本查询错误");
                                }
                                else
                                {
                                    SetPrintLog(Color.Red, "\r\nVersion query error");
                                }
                                // A bootloader below 20, or no reply at all, resets the value to
                                // 0, which makes a short last pack go out at full length.
                                mWorkData.BootloderVer = 0;
                            }
                            // The transfer phase below runs whatever the query's outcome was; the
                            // query only decides the log lines and the framing of the last pack.
                            runflag = false;
                        }
                        break;
                    case 2:
                        break;
                }
            }


            // Unboxing makes another local copy. Checksum and Length are filled in on this copy
            // only.
            serialstruct _serialstruct = (serialstruct)oserialstruct;

            int i = 0;
            _serialstruct.Length = _serialstruct.stbytes.Length;
            _serialstruct.PackLength = 52;
            int TotalPack = 0;
            int LastDataLength = 0;
            int sendpack = 0;
            runstep = 0;
            mWorkData.beforDT = DateTime.Now;
            // Example: a 1000-byte payload leaves 1000 % 52 = 12, so TotalPack is 20 and the step
            // is 100/23, about 4.35. The smallest accepted payload, 190 bytes, gives 3 full packs
            // plus a remainder of 34, so TotalPack is 4.
            LastDataLength = _serialstruct.Length % _serialstruct.PackLength;
            if (LastDataLength == 0)
            {
                TotalPack = _serialstruct.Length / _serialstruct.PackLength;
                mProcessvalestep = 100.0 / (TotalPack + 3);
            }
            else
            {
                TotalPack = _serialstruct.Length / _serialstruct.PackLength + 1;
                mProcessvalestep = 100.0 / (TotalPack + 3);
            }
            // This buffer first holds the 14-byte header payload. After that, each framed pack
            // replaces it, and the next pack's data is copied into the front of the frame just
            // sent.
            byte[] SendBuffbyte = new byte[_serialstruct.PackLength + 12];
            runstep = 0;

            Invoke((EventHandler)((object s, EventArgs e) =>
            {
                OpenFile.Enabled = false;
                if (MainFrm.channeData.Language == 0)
                {
                    SetPrintLog(Color.Green, "开始下载");
                }
                else
                {
                    SetPrintLog(Color.Green, "Start downloading");
                }

                // This is counted after "Start downloading" has been appended, so the log is not
                // empty when DrawSetProcessBar indexes DownLoadLine - 1.
                mWorkData.DownLoadLine = rtb_Log.Lines.Length;
                rtb_Log.SelectionLength = mWorkData.DownLoadLine;
                mProcessvale = 0;
                DrawSetProcessBar(mProcessvale, Color.Green);
            }));
            runflag = true;
            while (runflag == true)
            {
                switch (runstep)
                {
                    case 0:
                        // The sum covers Length/2 little-endian words and wraps at 16 bits. Bytes
                        // 01 02 03 04 give 0x0201 + 0x0403 = 0x0604. With an odd length, the last
                        // byte is left out.
                        _serialstruct.Checksum = 0;
                        for (uint loopt = 0; loopt < (_serialstruct.Length / 2); loopt++)
                        {
                            _serialstruct.Checksum += (UInt16)(_serialstruct.stbytes[(int)loopt * 2] | (_serialstruct.stbytes[1 + (int)loopt * 2] << 8));
                        }

                        // The header payload is 14 bytes. Bytes 0 to 3 stay at zero from the fresh
                        // array, 4 and 5 hold the checksum, 6 to 9 the payload length and 10 to 13
                        // the pack length, all little-endian.
                        SendBuffbyte[4] = ((byte)(_serialstruct.Checksum & 0xFF));
                        SendBuffbyte[5] = ((byte)(((_serialstruct.Checksum) & 0xFF00) >> 8));

                        SendBuffbyte[6] = ((byte)(_serialstruct.Length & 0xFF));
                        SendBuffbyte[7] = ((byte)(((_serialstruct.Length) & 0xFF00) >> 8));
                        SendBuffbyte[8] = ((byte)(((_serialstruct.Length) & 0xFF0000) >> 16));
                        SendBuffbyte[9] = ((byte)(((_serialstruct.Length) & 0xFF000000) >> 24));

                        SendBuffbyte[10] = ((byte)(_serialstruct.PackLength & 0xFF));
                        SendBuffbyte[11] = ((byte)(((_serialstruct.PackLength) & 0xFF00) >> 8));
                        SendBuffbyte[12] = ((byte)(((_serialstruct.PackLength) & 0xFF0000) >> 16));
                        SendBuffbyte[13] = ((byte)(((_serialstruct.PackLength) & 0xFF000000) >> 24));
                        // The flag is cleared before sending, so an ACK that comes at once is
                        // kept.
                        mWorkData.DownLoadReceiveAckFlag = WaitReceive;
                        // A type-1 frame with cmd 1 and 14 bytes of payload is 26 bytes long.
                        UartDataSend(1, 1, SendBuffbyte, 14);
                        runstep = 2;
                        mWorkData.timerTickNow = mWorkData.timerTick;

                        // Progress moves one step for the header and one for each of TotalPack + 1
                        // passes through step 3. That reaches at most (TotalPack + 2) / (TotalPack
                        // + 3) of 100, about 95.65% for 20 packs, and success then sets 100.
                        mProcessvale += mProcessvalestep;
                        DrawSetProcessBar(mProcessvale, Color.Green);
                        break;
                    case 2:
                        // The worker checks the flag again and again without sleeping until a
                        // reply or a timeout changes it.
                        if (mWorkData.DownLoadReceiveAckFlag == WaitReceive)
                        {
                            if ((mWorkData.timerTick - mWorkData.timerTickNow) > TimeoutDelay)
                            {
                                runstep = 7;
                                if (MainFrm.channeData.Language == 0)
                                {
                                    SetPrintLog(Color.Red, "超时,请检查连接");
                                }
                                else
                                {
                                    SetPrintLog(Color.Red, "Time out, please check the connection");
                                }
                                DownLoadState(false);
                            }
                            continue;
                        }
                        else if (mWorkData.DownLoadReceiveAckFlag == ACKReceive)
                        {
                            // The flag is left at ACK on purpose: step 3 sees it at once and sends
                            // pack 0 without waiting for another reply.
                            runstep = 3;
                        }
                        else if (mWorkData.DownLoadReceiveAckFlag == NACKReceive)
                        {
                            DownLoadState(false);
                            runstep = 7;
                        }
                        break;
                    case 3:
                        // Each ACK releases the next pack, and the flag is cleared before sending.
                        // sendpack counts from 0 up to TotalPack, so the ACK that follows the last
                        // pack sends nothing and moves on to the end frame.
                        if (mWorkData.DownLoadReceiveAckFlag == ACKReceive)
                        {
                            mWorkData.DownLoadReceiveAckFlag = WaitReceive;
                            // With a remainder of 12 bytes, a bootloader at version 20 or later
                            // gets a 24-byte frame. Older ones get a full 52-byte frame whose last
                            // 40 bytes are whatever the buffer still holds from the previous
                            // frame.
                            if (sendpack == TotalPack - 1)
                            {
                                if (LastDataLength == 0)
                                {
                                    for (i = 0; i < _serialstruct.PackLength; i++)
                                    {
                                        SendBuffbyte[i] = _serialstruct.stbytes[_serialstruct.PackLength * sendpack + i];
                                    }
                                    SendBuffbyte = UartDataSend((uint)sendpack, SendBuffbyte, (byte)_serialstruct.PackLength);
                                    HidWriteData(SendBuffbyte);
                                }
                                else
                                {
                                    for (i = 0; i < LastDataLength; i++)
                                    {
                                        SendBuffbyte[i] = _serialstruct.stbytes[_serialstruct.PackLength * sendpack + i];
                                    }
                                    if (mWorkData.BootloderVer >= 20)
                                        SendBuffbyte = UartDataSend((uint)sendpack, SendBuffbyte, (byte)LastDataLength);
                                    else
                                        SendBuffbyte = UartDataSend((uint)sendpack, SendBuffbyte, (byte)_serialstruct.PackLength);
                                    HidWriteData(SendBuffbyte);
                                }

                            }
                            else if (sendpack < TotalPack)
                            {
                                for (i = 0; i < _serialstruct.PackLength; i++)
                                {
                                    SendBuffbyte[i] = _serialstruct.stbytes[_serialstruct.PackLength * sendpack + i];
                                }
                                SendBuffbyte = UartDataSend((uint)sendpack, SendBuffbyte, (byte)_serialstruct.PackLength);
                                HidWriteData(SendBuffbyte);
                            }
                            // Example with TotalPack 20: packs 0 to 19 go out on passes 0 to 19,
                            // and pass 20 moves to step 5.
                            if (sendpack < TotalPack)
                            {
                                sendpack++;
                            }
                            else
                            {
                                runstep = 5;
                            }
                            // Each pass restarts the timeout window. The wait for the end frame's
                            // ACK is measured from the last of these resets, because step 5 does
                            // not reset it.
                            mWorkData.timerTickNow = mWorkData.timerTick;
                            mProcessvale += mProcessvalestep;
                            DrawSetProcessBar(mProcessvale, Color.Green);
                        }
                        else if (mWorkData.DownLoadReceiveAckFlag == WaitReceive)
                        {
                            if ((mWorkData.timerTick - mWorkData.timerTickNow) > TimeoutDelay)
                            {
                                runstep = 7;
                                if (MainFrm.channeData.Language == 0)
                                {
                                    SetPrintLog(Color.Red, "超时,请检查连接");
                                }
                                else
                                {
                                    SetPrintLog(Color.Red, "Time out, please check the connection");
                                }
                                DownLoadState(false);
                            }
                            continue;
                        }
                        else if (mWorkData.DownLoadReceiveAckFlag == NACKReceive)
                        {
                            DownLoadState(false);
                            runstep = 7;
                        }
                        break;

                    // The XOR result is cleared by the next loop. The end command (type 3) always
                    // carries 14 zero bytes, in a fresh buffer: a short last frame may have been
                    // fewer than 14 bytes.
                    case 5:
                        SendBuffbyte = new byte[_serialstruct.PackLength + 12];
                        for (i = 0; i < _serialstruct.Length; i++)
                        {
                            SendBuffbyte[0] ^= _serialstruct.stbytes[i];
                        }
                        for (i = 0; i < 14; i++)
                        {
                            SendBuffbyte[i] = 0;
                        }

                        // The end frame is a type-3 frame with cmd 1. Like every other frame that
                        // needs a reply, the flag is cleared first.
                        mWorkData.DownLoadReceiveAckFlag = WaitReceive;
                        UartDataSend(3, 1, SendBuffbyte, 14);
                        runstep = 6;
                        break;
                    case 6:
                        if (mWorkData.DownLoadReceiveAckFlag == WaitReceive)
                        {
                            if ((mWorkData.timerTick - mWorkData.timerTickNow) > TimeoutDelay)
                            {
                                runstep = 7;
                                if (MainFrm.channeData.Language == 0)
                                {
                                    SetPrintLog(Color.Red, "超时,请检查连接");
                                }
                                else
                                {
                                    SetPrintLog(Color.Red, "Time out, please check the connection");
                                }
                                DownLoadState(false);
                            }
                            continue;
                        }
                        else if (mWorkData.DownLoadReceiveAckFlag == ACKReceive)
                        {
                            runstep = 7;
                        }
                        else if (mWorkData.DownLoadReceiveAckFlag == NACKReceive)
                        {
                            DownLoadState(false);
                            runstep = 7;
                        }

                        break;

                    case 7:
                        // Step 7 reports the final result from the flag's current value: still
                        // waiting means a timeout, ACK means success, and NACK means the device
                        // refused. Every path ends the loop and the thread.
                        if (mWorkData.DownLoadReceiveAckFlag == WaitReceive)
                        {
                            DownLoadState(false);
                            DrawSetProcessBar(0, Color.Green);
                        }
                        else if (mWorkData.DownLoadReceiveAckFlag == ACKReceive)
                        {
                            DrawSetProcessBar(100, Color.Green);
                            mWorkData.afterDT = DateTime.Now;
                            // The time is measured from the start of the transfer phase to the end
                            // frame's ACK. The version query before it is not counted.
                            TimeSpan ts = mWorkData.afterDT.Subtract(mWorkData.beforDT);
                            if (MainFrm.channeData.Language == 0)
                            {
                                SetPrintLog(Color.Green, "用时：" + ts.TotalSeconds.ToString("0.00") + "s");
                            }
                            else
                            {
                                SetPrintLog(Color.Green, "Time consumption：" + ts.TotalSeconds.ToString("0.00") + "s");
                            }

                            DownLoadState(true);
                        }
                        else if (mWorkData.DownLoadReceiveAckFlag == NACKReceive)
                        {
                            DownLoadState(false);
                        }
                        runflag = false;
                        break;
                }
            }
        }
        /// <summary>
        /// Builds a fixed 20-byte frame. It uses COMMHEAD1/COMMHEAD2, constant bytes 2 to 16, zero
        /// in byte 17, a folded XOR in byte 18 and COMMEND in byte 19. Bt_Download_Click sends it
        /// to the pid 0x2816 device and then closes that device.
        /// </summary>
        private static void UpdataSend()
        {
            ushort i = 0;
            byte[] SendBuffbyte = new byte[20];
            SendBuffbyte[0] = COMMHEAD1;
            SendBuffbyte[1] = COMMHEAD2;
            SendBuffbyte[2] = 0X00;
            SendBuffbyte[3] = 0X04;
            SendBuffbyte[4] = 0X0C;
            SendBuffbyte[5] = 0X00;
            SendBuffbyte[6] = 0XAE;
            SendBuffbyte[7] = 0XED;
            SendBuffbyte[8] = 0XDE;
            SendBuffbyte[9] = 0XEA;
            SendBuffbyte[10] = 0X00;
            SendBuffbyte[11] = 0X01;
            SendBuffbyte[12] = 0X02;
            SendBuffbyte[13] = 0X03;
            SendBuffbyte[14] = 0X04;
            SendBuffbyte[15] = 0X05;
            SendBuffbyte[16] = 0X00;
            // The XOR covers bytes 0 to 17, and the result is written to byte 18.
            for (i = 0; i < (13 + 5); i++)
            {
                SendBuffbyte[13 + 5] ^= SendBuffbyte[i];
            }
            // The XOR is then folded with itself shifted right by 3. For example, 0x48 ^ 0x09
            // gives 0x41.
            SendBuffbyte[13 + 5] = ((byte)((SendBuffbyte[13 + 5] & 0xFF) ^ ((SendBuffbyte[13 + 5] & 0xFF) >> 3)));
            SendBuffbyte[14 + 5] = COMMEND;
            report mreport = new report(0, SendBuffbyte);
            hidUpdata.Write(mreport);
        }
        /// <summary>
        /// Runs entirely on the UI thread, including the 3 s wait and up to 10 s of polling. The
        /// form handles no input while these sleeps run. Only DownLoadProcess hands work to another
        /// thread.
        /// </summary>
        private void Bt_Download_Click(object sender, EventArgs e)
        {
            // MainFrm's own HID connection is closed through MainFrm.Instance first.
            if (MainFrm.hid.Opened == true)
            {
                MainFrm.Instance.CloseDeviceEVent();
            }
            // If this form's device is already open, a click closes it instead of starting a
            // transfer.
            if (hidUpdata.Opened == true)
            {
                hidUpdata.CloseDevice(hidPtr);
                if (MainFrm.channeData.Language == 0)
                {
                    SetPrintLog(Color.Red, "连接断开");
                }
                else
                {
                    SetPrintLog(Color.Red, "Connection disconnected");
                }
            }
            else
            {
                // Load has added these handlers already: they are taken off first, so each reply
                // and each removal is handled once.
                hidUpdata.DataReceived -= new EventHandler<report>(hid_DataReceivedUpData);
                hidUpdata.DeviceRemoved -= new EventHandler(hid_DeviceRemoved);
                hidUpdata.DataReceived += new EventHandler<report>(hid_DataReceivedUpData);
                hidUpdata.DeviceRemoved += new EventHandler(hid_DeviceRemoved);
                UInt16 vid = Convert.ToUInt16("1816", 16);
                UInt16 pid = Convert.ToUInt16("2816", 16);
                if ((hidPtr = hidUpdata.OpenDevice(vid, pid)) != -1)
                {
                    if (MainFrm.channeData.Language == 0)
                    {
                        SetPrintLog(Color.Green, "进入升级状态");
                    }
                    else
                    {
                        SetPrintLog(Color.Green, "Enter upgrade status");
                    }
                    // After the fixed frame, the device is closed and the code waits 3 s before
                    // opening the second pid, 0x2817.
                    UpdataSend();

                    if (hidUpdata.Opened == true)
                    {
                        hidUpdata.CloseDevice(hidPtr);
                    }
                    Thread.Sleep(3000);
                    vid = Convert.ToUInt16("1816", 16);
                    pid = Convert.ToUInt16("2817", 16);
                    if ((hidPtr = hidUpdata.OpenDevice(vid, pid)) != -1)
                    {
                        mWorkData.HidOpenFlag = true;
                        if (MainFrm.channeData.Language == 0)
                        {
                            SetPrintLog(Color.Green, "升级设备连接成功");
                        }
                        else
                        {
                            SetPrintLog(Color.Green, "Successfully upgraded device connection");
                        }
                        DownLoadProcess();
                    }
                    else
                    {
                        if (MainFrm.channeData.Language == 0)
                        {
                            SetPrintLog(Color.Red, "等待连接设备，请10秒内 重新拔插USB");
                        }
                        else
                        {
                            SetPrintLog(Color.Red, "Waiting to connect the device, please unplug and plug the USB again within 10 seconds");
                        }
                        int loopCnt;
                        // The code polls once a second, up to 10 times. A successful open is
                        // closed at once and then opened again below. If all 10 tries fail,
                        // loopCnt ends at 10 and the failure message is logged.
                        for (loopCnt = 0; loopCnt < 10; loopCnt++)
                        {
                            Thread.Sleep(1000);
                            if ((hidPtr = hidUpdata.OpenDevice(vid, pid)) != -1)
                            {
                                hidUpdata.CloseDevice(hidPtr);
                                break;
                            }
                        }

                        if (loopCnt < 10)
                        {

                            if ((hidPtr = hidUpdata.OpenDevice(vid, pid)) != -1)
                            {
                                if (MainFrm.channeData.Language == 0)
                                {
                                    SetPrintLog(Color.Green, "升级设备连接成功");
                                }
                                else
                                {
                                    SetPrintLog(Color.Green, "Successfully upgraded device connection");
                                }
                                DownLoadProcess();
                            }
                        }
                        else
                        {
                            if (MainFrm.channeData.Language == 0)
                            {
                                SetPrintLog(Color.Red, "设备连接不成功，请重新操作");
                            }
                            else
                            {
                                SetPrintLog(Color.Red, "The device connection was unsuccessful, please try again");
                            }
                        }
                    }
                }
                else
                {
                    // If pid 0x2816 cannot be opened, the code tries pid 0x2817 directly. Here
                    // HidOpenFlag keeps whatever value opening the file gave it.
                    vid = Convert.ToUInt16("1816", 16);
                    pid = Convert.ToUInt16("2817", 16);
                    if ((hidPtr = hidUpdata.OpenDevice(vid, pid)) != -1)
                    {
                        if (MainFrm.channeData.Language == 0)
                        {
                            SetPrintLog(Color.Green, "升级设备连接成功");
                        }
                        else
                        {
                            SetPrintLog(Color.Green, "Successfully upgraded device connection");
                        }
                        DownLoadProcess();
                    }
                    else
                    {
                        if (MainFrm.channeData.Language == 0)
                        {
                            SetPrintLog(Color.Red, "“设备不在线” 请重新插拔相关设备，重新点击");
                        }
                        else
                        {
                            SetPrintLog(Color.Red, "“The device is not online”, please plug and unplug the relevant device again and click again");
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Makes the borderless form answer edge and corner hit tests. A point within 5 pixels of
        /// the client edge returns the matching resize code; anywhere else keeps the result from
        /// base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x84:    //WM_NCHITTEST 
                    base.WndProc(ref m);
                    // LParam holds screen coordinates: x in the low word and y in the high word.
                    // Both are signed 16-bit values: left of or above the primary screen they are
                    // negative.
                    Point vPoint = new Point((short)((int)(m.LParam) & 0xFFFF), (short)((int)(m.LParam) >> 16 & 0xFFFF));
                    vPoint = PointToClient(vPoint);
                    // Corners are checked before plain edges. With a 266x439 client area, the
                    // point (2, 437) has X at most 5 and Y at least 434, so it returns
                    // HTBOTTOMLEFT.
                    if (vPoint.X <= 5)
                        if (vPoint.Y <= 5)
                            m.Result = (IntPtr)Guying_HTTOPLEFT;
                        else if (vPoint.Y >= ClientSize.Height - 5)
                            m.Result = (IntPtr)Guying_HTBOTTOMLEFT;
                        else m.Result = (IntPtr)Guying_HTLEFT;
                    else if (vPoint.X >= ClientSize.Width - 5)
                        if (vPoint.Y <= 5)
                            m.Result = (IntPtr)Guying_HTTOPRIGHT;
                        else if (vPoint.Y >= ClientSize.Height - 5)
                            m.Result = (IntPtr)Guying_HTBOTTOMRIGHT;
                        else m.Result = (IntPtr)Guying_HTRIGHT;
                    else if (vPoint.Y <= 5)
                        m.Result = (IntPtr)Guying_HTTOP;
                    else if (vPoint.Y >= ClientSize.Height - 5)
                        m.Result = (IntPtr)Guying_HTBOTTOM;
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        #region 窗体拖动
        /// <summary>
        /// The title bar and the title label share these handlers. e.X and e.Y are relative to
        /// whichever control got the mouse-down.
        /// </summary>
        private void titleBar_MouseDown(object sender, MouseEventArgs e)
        {
            mPoint = new System.Drawing.Point(e.X, e.Y);
        }

        private void titleBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The form moves by how far the mouse has travelled from the mouse-down point.
                // Pressing at (40,10) and moving to (45,12) shifts the form 5 pixels right and 2
                // down.
                this.Location = new System.Drawing.Point(this.Location.X + e.X - mPoint.X, this.Location.Y + e.Y - mPoint.Y);
            }
        }
        #endregion
        /// <summary>
        /// Closing triggers OnFormClosed, which unhooks the HID handlers and releases the timer
        /// unless a transfer is still running.
        /// </summary>
        private void titleClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// The device link is static and outlives the dialog. Unless a transfer is still running
        /// on them, its handlers come off and the tick timer is released.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (mDownloadDataThread == null || !mDownloadDataThread.IsAlive)
            {
                hidUpdata.DataReceived -= new EventHandler<report>(hid_DataReceivedUpData);
                hidUpdata.DeviceRemoved -= new EventHandler(hid_DeviceRemoved);
                Systemtimer.Dispose();
            }
            base.OnFormClosed(e);
        }
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool LockWindowUpdate(nint hWndLock);

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout for a borderless form fixed at 266x439, since its minimum and maximum
        /// sizes are equal. Load is wired to UpgradeFrm_Load here, and the two round buttons to the
        /// open-file and download handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtb_Log = new System.Windows.Forms.RichTextBox();
            this.LB_Downloadprcent = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.PB_DownloadProgress = new System.Windows.Forms.ProgressBar();
            this.Download = new SelvoRo.MyControl.Button.WRoundButton();
            this.OpenFile = new SelvoRo.MyControl.Button.WRoundButton();
            this.titleBar = new SelvoRo.MyControl.Panel.WTitleBarPanel();
            this.line = new SelvoRo.MyControl.Panel.WPanel();
            this.title = new System.Windows.Forms.Label();
            this.titleClose = new SelvoRo.MyControl.Button.WButton();
            this.titleBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtb_Log
            // 
            this.rtb_Log.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.rtb_Log.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_Log.ForeColor = System.Drawing.Color.Green;
            this.rtb_Log.Location = new System.Drawing.Point(0, 31);
            this.rtb_Log.Margin = new System.Windows.Forms.Padding(4);
            this.rtb_Log.Name = "rtb_Log";
            this.rtb_Log.ReadOnly = true;
            this.rtb_Log.Size = new System.Drawing.Size(266, 345);
            this.rtb_Log.TabIndex = 329;
            this.rtb_Log.Text = "";
            // 
            // LB_Downloadprcent
            // 
            this.LB_Downloadprcent.Font = new System.Drawing.Font("Arial", 8F);
            this.LB_Downloadprcent.ForeColor = System.Drawing.Color.White;
            this.LB_Downloadprcent.Location = new System.Drawing.Point(218, 384);
            this.LB_Downloadprcent.Name = "LB_Downloadprcent";
            this.LB_Downloadprcent.Size = new System.Drawing.Size(50, 15);
            this.LB_Downloadprcent.TabIndex = 334;
            this.LB_Downloadprcent.Text = "0.00%";
            this.LB_Downloadprcent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 8F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(2, 384);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 15);
            this.label4.TabIndex = 333;
            this.label4.Text = "下载进度：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PB_DownloadProgress
            // 
            this.PB_DownloadProgress.Location = new System.Drawing.Point(62, 385);
            this.PB_DownloadProgress.Name = "PB_DownloadProgress";
            this.PB_DownloadProgress.Size = new System.Drawing.Size(155, 12);
            this.PB_DownloadProgress.TabIndex = 332;
            // 
            // Download
            // 
            this.Download.BackColor = System.Drawing.Color.Transparent;
            this.Download.BgColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.Download.BgColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.Download.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
            this.Download.BorderWidth = 1;
            this.Download.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.Download.FlatAppearance.BorderSize = 0;
            this.Download.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.Download.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.Download.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Download.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Download.ForeColor = System.Drawing.Color.White;
            this.Download.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.Download.Location = new System.Drawing.Point(143, 406);
            this.Download.Name = "Download";
            this.Download.Radius = 6;
            this.Download.Size = new System.Drawing.Size(100, 25);
            this.Download.TabIndex = 331;
            this.Download.Tag = "3";
            this.Download.Text = "Download";
            this.Download.UseVisualStyleBackColor = false;
            this.Download.Click += new System.EventHandler(this.Bt_Download_Click);
            // 
            // OpenFile
            // 
            this.OpenFile.BackColor = System.Drawing.Color.Transparent;
            this.OpenFile.BgColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.OpenFile.BgColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(28)))), ((int)(((byte)(28)))));
            this.OpenFile.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
            this.OpenFile.BorderWidth = 1;
            this.OpenFile.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.OpenFile.FlatAppearance.BorderSize = 0;
            this.OpenFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.OpenFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.OpenFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OpenFile.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OpenFile.ForeColor = System.Drawing.Color.White;
            this.OpenFile.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.OpenFile.Location = new System.Drawing.Point(21, 406);
            this.OpenFile.Name = "OpenFile";
            this.OpenFile.Radius = 6;
            this.OpenFile.Size = new System.Drawing.Size(100, 25);
            this.OpenFile.TabIndex = 330;
            this.OpenFile.Tag = "3";
            this.OpenFile.Text = "OpenFile";
            this.OpenFile.UseVisualStyleBackColor = false;
            this.OpenFile.Click += new System.EventHandler(this.Bt_OpenFile_Click);
            // 
            // titleBar
            // 
            this.titleBar.Controls.Add(this.line);
            this.titleBar.Controls.Add(this.title);
            this.titleBar.Controls.Add(this.titleClose);
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBar.Location = new System.Drawing.Point(0, 0);
            this.titleBar.Margin = new System.Windows.Forms.Padding(0);
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new System.Drawing.Size(266, 30);
            this.titleBar.TabIndex = 2;
            this.titleBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.titleBar_MouseDown);
            this.titleBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.titleBar_MouseMove);
            // 
            // line
            // 
            this.line.BackColor = System.Drawing.Color.White;
            this.line.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.line.Location = new System.Drawing.Point(0, 29);
            this.line.Margin = new System.Windows.Forms.Padding(0);
            this.line.Name = "line";
            this.line.Size = new System.Drawing.Size(266, 1);
            this.line.TabIndex = 31;
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.BackColor = System.Drawing.Color.Transparent;
            this.title.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title.ForeColor = System.Drawing.Color.White;
            this.title.Location = new System.Drawing.Point(3, 9);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(55, 15);
            this.title.TabIndex = 27;
            this.title.Text = "Upgrade";
            this.title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.titleBar_MouseDown);
            this.title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.titleBar_MouseMove);
            // 
            // titleClose
            // 
            this.titleClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.titleClose.BackColor = System.Drawing.Color.Transparent;
            this.titleClose.BackColorLeave = System.Drawing.Color.Transparent;
            this.titleClose.BackColorM = System.Drawing.Color.Transparent;
            this.titleClose.BackColorMove = System.Drawing.Color.Transparent;
            this.titleClose.FontM = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.titleClose.ForeColor = System.Drawing.Color.White;
            this.titleClose.ImageLeave = null;
            this.titleClose.ImageM = null;
            this.titleClose.ImageMove = null;
            this.titleClose.Location = new System.Drawing.Point(242, 2);
            this.titleClose.Margin = new System.Windows.Forms.Padding(0);
            this.titleClose.Name = "titleClose";
            this.titleClose.Size = new System.Drawing.Size(27, 23);
            this.titleClose.TabIndex = 29;
            this.titleClose.TextColor = System.Drawing.Color.White;
            this.titleClose.TextM = "X";
            this.titleClose.Click += new System.EventHandler(this.titleClose_Click);
            // 
            // UpgradeFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(266, 439);
            this.Controls.Add(this.PB_DownloadProgress);
            this.Controls.Add(this.LB_Downloadprcent);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Download);
            this.Controls.Add(this.OpenFile);
            this.Controls.Add(this.rtb_Log);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(266, 439);
            this.MinimumSize = new System.Drawing.Size(266, 439);
            this.Name = "UpgradeFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UpgradeFrm";
            this.Load += new System.EventHandler(this.UpgradeFrm_Load);
            this.titleBar.ResumeLayout(false);
            this.titleBar.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private SelvoRo.MyControl.Panel.WTitleBarPanel titleBar;
        private SelvoRo.MyControl.Panel.WPanel line;
        private SelvoRo.MyControl.Button.WButton titleClose;
        public System.Windows.Forms.Label title;
        private System.Windows.Forms.RichTextBox rtb_Log;
        public SelvoRo.MyControl.Button.WRoundButton Download;
        public SelvoRo.MyControl.Button.WRoundButton OpenFile;
        private System.Windows.Forms.Label LB_Downloadprcent;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ProgressBar PB_DownloadProgress;
    }
}
