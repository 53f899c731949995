using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace ViCSiM
{
    public class CUsbCtrl
    {
        /// <summary>
        /// Size of the scratch record buffer that SetLogSimAllData and SetLogSimData hand to
        /// CreateCmdSimData; one record needs at most 27 bytes.
        /// </summary>
        private const uint BUFF_SIZE = 1024u;
        /// <summary>
        /// Byte offsets in a frame. Requests start with 0x10 and replies with 0x11, bytes 1-2 hold
        /// the total frame length big-endian (header included), byte 3 the command id and byte 4 of
        /// a reply the result code read by CheckResponse.
        /// </summary>
        private const uint CMD_HEADER = 0u;
        private const uint CMD_LEN_HI = 1u;
        private const uint CMD_LEN_LO = 2u;
        private const uint CMD_ID = 3u;
        private const uint CMD_RES = 4u;
        private const uint CMD_HEADER_LEN = 6u;
        /// <summary>
        /// Byte-sized result that SendROMData returns when DataSize does not fit in m_SendBuff; it
        /// lies outside the 240+ range below, so callers can tell it apart.
        /// </summary>
        private const byte ERR_PARAM = 1;
        private const byte ERR_ABNORMAL = 2;

        /// <summary>
        /// Results returned by the command methods. ERR_SUCCESS is 240, not 0, so callers compare
        /// against these constants and not against zero, except where GetDeviceInfo and
        /// SendLogCommand return a literal 0.
        /// </summary>
        private const uint ERR_SUCCESS = 240u;
        private const uint ERR_RESPONSE = 241u;
        private const uint ERR_COM_FROM_VICSIM = 242u;
        private const uint ERR_CMD_ERR = 243u;
        private const uint ERR_CMD_STATUS = 244u;
        private const uint ERR_UNKNOWN = 245u;
        private const uint ERR_LOG_STATUS = 246u;
        /// <summary>
        /// Open and interface-level results; OpenDevice returns ERR_VICSIM_NONE when a device
        /// number was created but did not answer with the expected codes.
        /// </summary>
        private const uint ERR_VICSIM_NONE = 10000u;
        private const uint ERR_DEVICE_OPEN = 20000u;
        private const uint ERR_LOG_BUSY = 20021u;
        private const uint ERR_DLL = 20200u;
        /// <summary>
        /// Number of device numbers OpenDevice probes (0..15), and the bound of its close-down
        /// loop.
        /// </summary>
        private const ushort MAX_DEVICE = 16;
        /// <summary>
        /// Every CAN/LIN frame carries a fixed eight data bytes, and eight mask bytes where a mask
        /// is sent, whatever its DLC.
        /// </summary>
        private const uint CMD_DATA_SIZE = 8u;
        /// <summary>
        /// OpenDevice only checks that the file for the running OS sits in the application base
        /// directory before initializing the interface.
        /// </summary>
        private const string VicsimInterfaceX86DLLFile = "vicsim_ii_x86.dll";
        private const string VicsimInterfaceXPDLLFile = "vicsim_wxp_x86.dll";

        // Results as the views compare them
        public enum USB_ERR_NO : uint
        {
            /// <summary>
            /// Same value as ERR_SUCCESS (240); GetDeviceInfo turns that into 0, so NO_ERR does not
            /// match its success value.
            /// </summary>
            NO_ERR = ERR_SUCCESS,
            /// <summary>
            /// Equals ERR_CMD_STATUS, which CheckResponse returns when the reply's result byte is
            /// 0x02.
            /// </summary>
            WRITE_LOG_DATA_RUN = ERR_CMD_STATUS,
        }

        /// <summary>
        /// Log data appended by SendLogCommand starting at LogCount; 327680 bytes is the limit
        /// beyond which Buffer.BlockCopy throws.
        /// </summary>
        public byte[] LogBuff = new byte[327680];
        /// <summary>
        /// Write position in LogBuff; SendLogCommand only ever adds to it, so it is reset only
        /// through this setter.
        /// </summary>
        public uint LogCount { get { return m_LogCount;} set { m_LogCount = value; } }
        /// <summary>
        /// Set true by OpenDevice only when a device answered with company and product code 0x00;
        /// cleared by a successful CloseDevice.
        /// </summary>
        public bool fIsOpened { get { return m_fIsOpened; } set { m_fIsOpened = value; ; } }
        /// <summary>
        /// Set by WriteCommand (on FormMain.m_UsbCtrl) before each write and cleared on any
        /// transfer failure, so it stays true after a successful exchange.
        /// </summary>
        public bool fIsCom { get { return m_fIsCom; } set { m_fIsCom = value; } }
        public bool fIsLog {  get { return m_fIsLog; } set { m_fIsLog = value; } }
        public byte Mode { get { return m_Mode; } set { m_Mode = value; } }
        //--------------

        // USBデバイス数
        private ushort m_DeviceNo;
        // USB送信データ長
        private uint m_SendCount;
        private uint m_LogCount;
        private bool m_fIsOpened;
        private bool m_fIsCom;
        private bool m_fIsLog;
        private byte m_Mode;
        // ViCSiMインターフェイスアクセス排他制御用ﾛｯｸｵﾌﾞｼﾞｪｸﾄ
        private static FastSpinLock m_SpinLock;
        // USB受信データ
        private byte[] m_ReadBuff = new byte[65536];
        // USB送信データ
        private byte[] m_SendBuff = new byte[65536];
        /// <summary>
        /// Receives the part of a reply after its first three bytes; WriteCommand copies it into
        /// m_ReadBuff at offset 3 so m_ReadBuff holds the reply as one frame.
        /// </summary>
        private byte[] m_Buff = new byte[65536];
        public CUsbCtrl()
        {
        }

        /// <summary>
        /// Returns 0 when a device is open and m_DeviceNo names it; otherwise ERR_DLL,
        /// ERR_DEVICE_OPEN, ERR_VICSIM_NONE or the query error, with m_DeviceNo left at 0xffff
        /// whenever the probing loop ran. hWnd is passed on to VicsimInterfacew.Initialize.
        /// </summary>
        public uint OpenDevice(int hWnd)
        {
            // The lock is taken once for the whole method; every early return goes through the
            // finally block, which releases it.
            try
            {
                // ViCSiMインターフェイスアクセス排他制御用ﾛｯｸｵﾌﾞｼﾞｪｸﾄの取得
                m_SpinLock.Enter();

                // Stays ERR_DEVICE_OPEN if Create fails on the very first device number, because
                // the loop then breaks before any query sets it.
                uint error = ERR_DEVICE_OPEN;
                ushort Index;

                // Both flags are cleared first so a failed open leaves no stale connected state
                // from an earlier session.
                m_fIsOpened = false;
                fIsCom = false;

                // OSバージョンの取得
                if (System.Environment.OSVersion.Version.Major >= 6) // Windows Vista～
                {
                    // On Windows major version 6 and later the x86 file is required; older
                    // versions need the XP file instead.
                    string fullPath = AppDomain.CurrentDomain.BaseDirectory + VicsimInterfaceX86DLLFile;
                    // dllの存在確認
                    if (!System.IO.File.Exists(fullPath))
                    {
                        return ERR_DLL;
                    }
                }
                // 通信ドライバ(vicsim_wxp_x86.dll)の存在確認
                else if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + VicsimInterfaceXPDLLFile))
                {
                    return ERR_DLL;
                }

                // 通信ドライバ(vicsim_ii_x86.dll)初期化
                if (!VicsimInterfacew.Initialize(hWnd, 0x464))
                {
                    return ERR_DEVICE_OPEN;
                }

                // ViCSiM検索
                for (ushort cnt = 0; cnt < MAX_DEVICE; cnt++)
                {
                    // m_DeviceNo is passed by ref, so the number used for Close and for the info
                    // query is whatever Create leaves there.
                    m_DeviceNo = cnt;
                    // A failed Create ends probing; with no match, error still holds the previous
                    // round's value (ERR_VICSIM_NONE, or ERR_DEVICE_OPEN on the first round).
                    if (!VicsimInterfacew.Create(ref m_DeviceNo))
                    {
                        break;
                    }

                    byte Major = 0;
                    byte Minor = 0;
                    byte CompanyCode = 0;
                    byte ProductCode = 0;
                    // The lock is released around the query because WriteCommand takes the same
                    // m_SpinLock itself. Re-entering in finally keeps the outer finally's Exit
                    // paired with an Enter, even if the query throws.
                    try
                    {
                        // ViCSiMの存在確認
                        m_SpinLock.Exit();
                        error = GetDeviceInfo(ref Major, ref Minor, ref CompanyCode, ref ProductCode);
                    }
                    finally
                    {
                        m_SpinLock.Enter();
                    }
                    // GetDeviceInfo reports success as 0, so a match needs that 0 plus company and
                    // product code both 0x00; any other answering device is skipped with
                    // ERR_VICSIM_NONE.
                    if ((0 == error) && (0x00 == CompanyCode) && (0x00 == ProductCode))
                    {
                        m_fIsOpened = true;
                        CCmnDef.fDevExist = true;
                        break;
                    }


                    error = ERR_VICSIM_NONE;

                }
                // Closes every number created except the matched one. Matched at 2: Index becomes
                // 1 and numbers 1 and 0 are closed, leaving 2 open. No match after Create failed
                // at 3: numbers 3 down to 0 are closed.
                Index = m_DeviceNo;
                if (m_fIsOpened)
                {
                    // Stepping back one keeps the matched device out of the close loop.
                    Index--;
                }

                // Counts down to 0; the ushort wraps past 0 and ends the loop.
                for (; Index < MAX_DEVICE; Index--)
                {
                    VicsimInterfacew.Close(Index);
                }
                // On any failure m_DeviceNo becomes 0xffff, the marker CloseDevice treats as
                // nothing to close.
                if (0 != error)
                {
                    m_DeviceNo = 0xffff;
                    fIsCom = false;
                }

                return error;
            }
            finally
            {
                // ViCSiMインターフェイスアクセス排他制御用ﾛｯｸｵﾌﾞｼﾞｪｸﾄの開放
                m_SpinLock.Exit();
            }
        }

        /// <summary>
        /// Returns true when nothing was open (m_DeviceNo 0xffff) or the interface closed the
        /// device, and false if Close failed; the flags are cleared only on a real close.
        /// </summary>
        public bool CloseDevice()
        {
            try
            {
                // ViCSiMインターフェイスアクセス排他制御用ﾛｯｸｵﾌﾞｼﾞｪｸﾄの取得
                m_SpinLock.Enter();
                // 未接続だった場合
                if (0xffff == m_DeviceNo)
                {
                    return true;
                }

                if (!VicsimInterfacew.Close(m_DeviceNo))
                {
                    return false;
                }
                m_fIsOpened = false;
                fIsCom = false;

                return true;
            }
            finally
            {
                // ViCSiMインターフェイスアクセス排他制御用ﾛｯｸｵﾌﾞｼﾞｪｸﾄの開放
                m_SpinLock.Exit();
            }
        }


        //●情報取得コマンド(0x00)
        // [引数]
        //           Major:メジャーバージョン
        //           Minor:マイナーバージョン
        //     CompanyCode:会社コード
        //     ProductCode:製品コード
        public uint GetDeviceInfo(ref byte Major, ref byte Minor, ref byte CompanyCode, ref byte ProductCode)
        {
            // SendInfoCommand reports success as ERR_SUCCESS (240); it is turned into 0 here and
            // other codes pass through, which is the 0 OpenDevice tests for.
            uint error = SendInfoCommand(ref Major, ref Minor, ref CompanyCode, ref ProductCode);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            return 0;
        }


        //●ファームウェア アップデート リクエスト コマンド(0x01)
        // [引数]
        //    CtrlCode:動作コード
        //             0x00：アップデートスタートリクエスト
        //             0x01：アップデート状態取得リクエスト
        //             0x02：アップデートキャンセルリクエスト
        //             0x03：チェックサム照合リクエスト
        //             0x04：アップデート終了
        public uint SendUpdateRequest(byte CtrlCode)
        {
            // Request is five bytes: 0x10, length 0x0005, id 0xf0 and the control code.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id;

            // 初期化
            Cmd_Id = 0xf0;
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x05;
            Cmd[Size++] = Cmd_Id;
            Cmd[Size++] = CtrlCode;

            uint error = WriteCommand(Cmd, Size);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            // The reply must start with 0x11, have a zero length high byte and echo id 0xf0; the
            // length low byte is not checked, so a reply of any length up to 255 is accepted
            // before CheckResponse reads byte 4.
            if (0x11 != m_ReadBuff[0] || 0x00 != m_ReadBuff[1] || Cmd_Id != m_ReadBuff[3])
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }
        //●ファームウェアデータ転送コマンド(0x01 0x05)
        // [引数]
        //       StartFlag:ファイルスタートフラグ
        //      IfContinue:Update継続フラグ
        //        DataSize:ファームデータサイズ
        //         dataBuf:ファームデータバッファ
        // 戻り値
        public uint SendROMData(byte StartFlag, byte IfContinue, UInt16 DataSize,byte[] dataBuff)
        {
            // Builds the frame in the shared m_SendBuff, which replaces any frame a Set*Data call
            // prepared but has not yet sent.
            uint Size=0;
            uint error;
            byte Cmd_Id;

            Cmd_Id = 0xf1;

            // DataSize may be at most 65528, the buffer size minus the 8-byte prefix; larger
            // values return ERR_PARAM (1) without sending.
            if (DataSize > (m_SendBuff.Length - 8))
            {
                return ERR_PARAM;
            }

            // 初期化
            Array.Clear(m_SendBuff, 0, m_SendBuff.Length);

            // Prefix: 0x10, two length bytes filled in below, id 0xf1, StartFlag, IfContinue and
            // DataSize big-endian; the firmware bytes follow at offset 8.
            m_SendBuff[Size++] = 0x10;
            m_SendBuff[Size++] = 0x00;
            m_SendBuff[Size++] = 0x00;
            m_SendBuff[Size++] = Cmd_Id;
            m_SendBuff[Size++] = StartFlag;
            m_SendBuff[Size++] = IfContinue;
            m_SendBuff[Size++] = (byte)((DataSize >> 0x08) & 0xff);
            m_SendBuff[Size++] = (byte)(DataSize & 0xff);
            // dataBuff must hold at least DataSize bytes or Buffer.BlockCopy throws before
            // anything is sent.
            Buffer.BlockCopy(dataBuff, 0, m_SendBuff, (int)Size, (int)DataSize);

            // Total length is prefix plus payload: 256 data bytes give 264 = 0x0108, stored as
            // 0x01, 0x08 in bytes 1-2.
            m_SendCount = Size + DataSize;
            m_SendBuff[CMD_LEN_HI] = (byte)((m_SendCount >> 0x08) & 0xff);
            m_SendBuff[CMD_LEN_LO] = (byte)(m_SendCount & 0xff);
            error = WriteCommand(m_SendBuff, m_SendCount);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            if (0x11 != m_ReadBuff[0] || 0x00 != m_ReadBuff[1] || Cmd_Id != m_ReadBuff[3])
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }
        //●チェックサム確認コマンド(0x01 0x06)
        // [引数]
        //       CalcCs:アップデート時計算チェックサム
        //         FileCs:ファイルCSV記載のチェックサム
        private uint SendChecksumCommand(ref UInt16 CalcCs,ref UInt16 FileCs)
        {
            // Four-byte request carrying only id 0xf2; the reply carries two 16-bit checksums.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            uint SendSize;
            byte Cmd_Id;

            // 初期化
            Cmd_Id = 0xf2;
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x04;
            Cmd[Size++] = Cmd_Id;

            // Re-reads the length just written into bytes 1-2 (0x0004), so exactly four bytes are
            // sent.
            SendSize = ((uint)Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO];
            uint error = WriteCommand(Cmd, SendSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            if (0x11 != m_ReadBuff[0] || 0x00 != m_ReadBuff[1] || Cmd_Id != m_ReadBuff[3])
            {
                return ERR_RESPONSE;
            }

            // On result 0 the values are big-endian: bytes 5-6 give CalcCs and 7-8 give FileCs,
            // e.g. 0x12, 0x34 becomes 0x1234. Any other result leaves both refs unchanged and goes
            // to CheckResponse.
            if (0x00 == m_ReadBuff[4])
            {
                CalcCs = (UInt16)((m_ReadBuff[5] << 0x08) | m_ReadBuff[6]);
                FileCs = (UInt16)((m_ReadBuff[7] << 0x08) | m_ReadBuff[8]);
                return ERR_SUCCESS;
            }

            return CheckResponse();
        }
        //●ファームウェア アップデート ステータス コマンド(0x01 0x07)
        // [引数]
        //       State:ファームステート
        //     0x00：アップデート通常ステータス
        //     0x01：アップデート受信中ステータス
        //     0x02：アップデートキャンセル読出し待ちステータス
        //         ExecSize:実行サイズ
        private uint SendUpdateStateCommand(ref UInt16 State,ref uint ExecSize)
        {
            // Four-byte request with id 0xf3; on success the reply's bytes 5-6 give State and
            // bytes 7-10 give ExecSize.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            uint SendSize;
            byte Cmd_Id;

            // 初期化
            Cmd_Id = 0xf3;
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x04;
            Cmd[Size++] = Cmd_Id;

            SendSize = ((uint)Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO];
            uint error = WriteCommand(Cmd, SendSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            if (0x11 != m_ReadBuff[0] || 0x00 != m_ReadBuff[1] || Cmd_Id != m_ReadBuff[3])
            {
                return ERR_RESPONSE;
            }

            if (0x00 == m_ReadBuff[4])
            {
                State = (UInt16)((m_ReadBuff[5] << 0x08) | m_ReadBuff[6]);
                // Bytes 7-10 are combined big-endian into 32 bits, so 0x00, 0x01, 0x00, 0x00 gives
                // 65536.
                ExecSize = ((uint)m_ReadBuff[7] << 0x18) |
                            ((uint)m_ReadBuff[8] << 0x10) |
                            ((uint)m_ReadBuff[9] << 0x08) |
                             (uint)m_ReadBuff[10];
                return ERR_SUCCESS;
            }

            return CheckResponse();
        }

        //●情報取得コマンド(0x00)
        // [引数]
        //    CompanyCode:会社コード
        //    ProductCode:製品コード
        private uint SendInfoCommand(ref byte Major, ref byte Minor, ref byte CompanyCode, ref byte ProductCode)
        {
            // Four-byte request with id 0x00; on success the reply's bytes 5-8 carry the major and
            // minor version, company code and product code, in that order.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            uint SendSize;

            // 初期化
            const byte Cmd_Id = 0x00;
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x04;
            Cmd[Size++] = Cmd_Id;

            SendSize = ((uint)Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO];
            uint error = WriteCommand(Cmd, SendSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            if (0x11 != m_ReadBuff[0] || 0x00 != m_ReadBuff[1] || Cmd_Id != m_ReadBuff[3])
            {
                return ERR_RESPONSE;
            }

            // The ref values change only when the result byte is 0; otherwise the callers' values
            // stay as passed, and OpenDevice passes zeros.
            if (0x00 == m_ReadBuff[4])
            {
                Major = m_ReadBuff[5];
                Minor = m_ReadBuff[6];
                CompanyCode = m_ReadBuff[7];
                ProductCode = m_ReadBuff[8];
                return ERR_SUCCESS;
            }

            return CheckResponse();
        }


        //●動作モードコマンド(0x01)
        //[引数]
        //     Mode:0:通常
        //          1:ウォームリセット
        //          2:ROMダウンロード
        public uint SendModeCommand(byte Mode)
        {
            // Five-byte request: header, length 5, id 0x01 and the mode byte.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id = 0x01;
            byte Res_Size = 5;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Res_Size;
            Cmd[Size++] = Cmd_Id;
            Cmd[Size++] = Mode;

            uint SendSize = ((uint)Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO];
            uint error = WriteCommand(Cmd, SendSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            // Cmd is reused to hold the expected first four reply bytes: 0x11, 0x00, 0x05, id.
            // memcmp therefore also requires the reply to be exactly five bytes long.
            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Res_Size;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }


        //●CAN設定コマンド(0x02)
        //[引数]
        //        Ch:0=CAN0
        //           1=CAN1
        // Setting.baudrate:CAN通信速度(CCanSetting.CanBaudRateCodeの値)
        //Setting.fBoffRecover:自動Busオフ回復
        //          Mode:0=通常
        //               1=リスンオンリー
        public uint SendComCommand(byte Ch, CCanSetting Setting, byte Mode)
        {
            // Request layout: header, length filled in after the payload, id 0x02, channel byte,
            // baud rate, terminator, then two bytes chosen by Mode.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id = 0x02;
            byte Res_Size;
            Res_Size = 5;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Cmd_Id;
            // チャンネル番号設定(ビット反転) 1<->2
            Cmd[Size++] = (byte)((Ch & 0x01) << 1);
            Cmd[Size++] = Setting.baudrate;
            Cmd[Size++] = Convert.ToByte(Setting.fTerminator);
            // In Mode 1 the pair is the inverted listen-only flag followed by 0x01; otherwise 0x00
            // followed by the bus-off recovery flag.
            if (1 == Mode)
            {
                //リスンオンリー⇒オフの場合
                Cmd[Size++] = Convert.ToByte(!Setting.fListenOnly);
                Cmd[Size++] = 0x01;
            }
            else
            {
                Cmd[Size++] = 0x00;
                Cmd[Size++] = Convert.ToByte(Setting.fBoffRecover);
            }

            // The length is taken from the bytes actually written: 4 header bytes plus 5 payload
            // bytes gives 9.
            Cmd[CMD_LEN_HI] = (byte)(Size >> 8 & 0xff);
            Cmd[CMD_LEN_LO] = (byte)(Size & 0xff);

            uint error = WriteCommand(Cmd, Size);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Res_Size;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }

        //●LIN設定コマンド(0x02)
        //[引数]
        //        Ch:0=CAN0
        //           1=CAN1
        // Setting.baudrate:CAN通信速度(CCanSetting.CanBaudRateCodeの値)
        //Setting.fPullUp:プルアップ有無
        public uint SendComCommand(byte Ch, CLinSetting Setting)
        {
            // LIN variant of the same 0x02 command: channel byte, baud rate and pull-up flag, 7
            // bytes in all.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id = 0x02;
            byte Res_Size;
            Res_Size = 5;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Cmd_Id;
            // チャンネル番号設定(ビット反転) 1<->2
            Cmd[Size++] = (byte)((Ch & 0x01) << 1 | 0x01);
            Cmd[Size++] = Setting.baudrate;
            Cmd[Size++] = Convert.ToByte(Setting.fPullUp);

            Cmd[CMD_LEN_HI] = (byte)(Size >> 8 & 0xff);
            Cmd[CMD_LEN_LO] = (byte)(Size & 0xff);

            uint error = WriteCommand(Cmd, Size);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Res_Size;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }

        //●フィルタ設定コマンド(0x03)
        //[引数]
        //          Ch:0=CAN0
        //             1=CAN1
        //        Mode:0=通常
        //             1=リスンオンリー
        public uint SendFilterCommand(byte Ch, byte Mode)
        {
            // Six-byte request: header, length 6, id 0x03, channel byte and mode.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id = 0x03;
            byte Res_Size;
            Res_Size = 5;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x06;
            Cmd[Size++] = Cmd_Id;
            // チャンネル番号設定(ビット反転) 1<->2
            Cmd[Size++] = (byte)((Ch & 0x01) << 1 | (Ch >> 0x01) & 0x01);
            Cmd[Size++] = Mode;

            uint uiSize = (uint)((Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO]);

            uint error = WriteCommand(Cmd, uiSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Res_Size;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }


        //●ロギングコマンド(0x04)
        //[引数]
        //       Mode:0:ロギングチェック
        //             1:ロギングクリア
        //             2:ロギング開始
        //             3:ロギング終了
        //     LogChk:ロギングチェック返信データのLOG_CHKの値
        public uint SendLogCommand(byte Mode, ref int LogChk)
        {
            // Request: header, length 5, id 0x04 and the mode byte. The reply may carry log data
            // after byte 5, which is appended to LogBuff.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            int Res_Size = 5;
            byte Cmd_Id = 0x04;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = (byte)Res_Size;
            Cmd[Size++] = Cmd_Id;
            Cmd[Size++] = Mode;

            Size = (uint)((Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO]);

            uint error = WriteCommand(Cmd, Size);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            // Unlike the other commands, the length high byte is not checked, because a reply
            // carrying log data can be longer than 255 bytes.
            if (0x11 != m_ReadBuff[0] || Cmd_Id != m_ReadBuff[3])
            {
                return ERR_RESPONSE;
            }

            // Result byte 1 gives ERR_LOG_BUSY and 2 gives ERR_LOG_STATUS; neither goes through
            // CheckResponse, so these commands never return ERR_CMD_ERR or ERR_CMD_STATUS.
            if (1 == m_ReadBuff[4])
            {
                return ERR_LOG_BUSY;
            }
            else if (2 == m_ReadBuff[4])
            {
                return ERR_LOG_STATUS;
            }
            // 取得成功
            else if (0x00 == m_ReadBuff[4])
            {
                // ロギングデータを保持しているか判定
                // シリアルに5byteのみの場合はデータ無し
                if ((byte)Res_Size == ((m_ReadBuff[1] << 8) + m_ReadBuff[2]))
                {
                    return ERR_SUCCESS;
                }

                // 受信したデータサイズをロギングバッファにコピー
                Res_Size = ((m_ReadBuff[1]<<8) + m_ReadBuff[2]) - 6;
                if (0 < Res_Size)
                {
                    Buffer.BlockCopy(m_ReadBuff, 6, LogBuff, (int)LogCount, Res_Size);
                    LogCount += (uint)Res_Size;
                }

                // This path returns 0 rather than ERR_SUCCESS (240), so callers that test for data
                // received must accept both values.
                LogChk = m_ReadBuff[5];
                return 0;
            }

            // Any result byte other than 0, 1 or 2 is reported as ERR_RESPONSE.
            return ERR_RESPONSE;
        }


        //●レスポンスフレーム設定コマンド(0x06)
        //事前に呼び出し以下の内部バッファにセットしておく
        //m_SendCount
        //m_SendBuff
        //SetResFrameAllData()または
        //SetResFrameData()を呼び出し

        //全レスポンスフレーム設定の内部バッファ設定
        public void SetResFrameAllData()
        {
        }

        //指定のレスポンスフレーム設定の内部バッファ設定
        // [引数]
        //ResFrame:レスポンスフレーム設定データ
        //   Index:フレームNo(0..99)
        public void SetResFrameData(CFrameData.RES_FRAME ResFrame, int Index)
        {
            // Only fills m_SendBuff and m_SendCount; SendResFrameCommand must be called next,
            // before any other method rewrites m_SendBuff. The low 8 bits of Index become byte 4
            // and fEnRes becomes byte 5.
            uint Size = 0;
            byte Cmd_Id = 0x06;
            uint TmpId;
            byte TmpEId;
            uint i;

            Array.Clear(m_SendBuff, 0, m_SendBuff.Length);
            m_SendBuff[Size++] = 0x10;
            m_SendBuff[Size++] = 0x00;
            m_SendBuff[Size++] = 0x00;
            m_SendBuff[Size++] = Cmd_Id;
            m_SendBuff[Size++] = (byte)Index;
            m_SendBuff[Size++] = Convert.ToByte(ResFrame.fEnRes);
            if (ResFrame.fEnRes)
            {
                PkgInfo WkFrame;

                // The receive side is encoded first, with Dir 0 in its header; the transmit side
                // follows with Dir 1.
                WkFrame = ResFrame.RxFrame;

                // Header生成
                m_SendBuff[Size++] = GetFrameHeader(WkFrame.Dlc, WkFrame.Type, 0x00, WkFrame.Ch);

                // Channels below CCmnDef.LIN_CH are encoded as CAN frames with 4-byte IDs; any
                // other channel uses the shorter LIN layout.
                if (WkFrame.Ch < CCmnDef.LIN_CH)
                {
                    // CAN0,CAN1の場合

                    // IDを拡張形式
                    TmpEId = Convert.ToByte(WkFrame.fExId);
                    TmpId = (uint)(WkFrame.Id[TmpEId] | (TmpEId << 31));
                    m_SendBuff[Size++] = (byte)((TmpId >> 0x18) & 0xff);
                    m_SendBuff[Size++] = (byte)((TmpId >> 0x10) & 0xff);
                    m_SendBuff[Size++] = (byte)((TmpId >> 0x08) & 0xff);
                    m_SendBuff[Size++] = (byte)(TmpId & 0xff);


                    //受信データ部
                    for (i = 0; i < CMD_DATA_SIZE; i++)
                    {
                        m_SendBuff[Size++] = WkFrame.Data[i];
                    }
                    //受信データマスク部
                    for (i = 0; i < CMD_DATA_SIZE; i++)
                    {
                        // The mask bytes go out bit-inverted, so a stored mask byte of 0xFF is
                        // sent as 0x00.
                        m_SendBuff[Size++] = (byte)~WkFrame.DataMask[i];
                    }

                    WkFrame = ResFrame.TxFrame;
                    // Header生成
                    m_SendBuff[Size++] = GetFrameHeader(WkFrame.Dlc, WkFrame.Type, 0x01, WkFrame.Ch);

                    // IDを拡張形式
                    TmpEId = Convert.ToByte(WkFrame.fExId);
                    TmpId = (uint)(WkFrame.Id[TmpEId] | (TmpEId << 31));
                    m_SendBuff[Size++] = (byte)((TmpId >> 0x18) & 0xff);
                    m_SendBuff[Size++] = (byte)((TmpId >> 0x10) & 0xff);
                    m_SendBuff[Size++] = (byte)((TmpId >> 0x08) & 0xff);
                    m_SendBuff[Size++] = (byte)(TmpId & 0xff);

                    // 送信データ
                    for (i = 0; i < CMD_DATA_SIZE; i++)
                    {
                        m_SendBuff[Size++] = WkFrame.Data[i];
                    }

                    // The CAN layout totals 42 bytes: 6 prefix, 1+4+8+8 for the receive side and
                    // 1+4+8+2 for the transmit side including TxWait.
                    m_SendBuff[Size++] = (byte)((ResFrame.TxWait >> 0x08) & 0xff);
                    m_SendBuff[Size++] = (byte)(ResFrame.TxWait & 0xff);
                }
                else
                {
                    // LINの場合

                    // 受信ID
                    m_SendBuff[Size++] = (byte)WkFrame.Id[0x02];

                    // CHECK SUM TYPE
                    m_SendBuff[Size++] = WkFrame.CsType;
                    // 受信データ部
                    for (i = 0; i < CMD_DATA_SIZE; i++)
                    {
                        m_SendBuff[Size++] = WkFrame.Data[i];
                    }
                }
            }
            else
            {
                // 無効の場合は固定長
                Size = 42;
            }

            m_SendCount = Size;
            // Only the low length byte is written; the high byte stays 0 from Array.Clear, which
            // is enough because these frames are at most 42 bytes.
            m_SendBuff[CMD_LEN_LO] = (byte)m_SendCount;
        }

        // レスポンスフレーム設定用内部バッファの送信
        public uint SendResFrameCommand()
        {
            // Sends whatever frame m_SendBuff and m_SendCount currently hold, so the prior Set
            // call decides what actually goes out.
            uint Size = 0;
            byte[] Res = new byte[15];

            uint error = WriteCommand(m_SendBuff, m_SendCount);
            if(ERR_SUCCESS!=error){
                return error;
            }

            Size = 0;
            Res[Size++] = 0x11;
            Res[Size++] = 0x00;
            Res[Size++] = 0x05;
            // The expected reply echoes the command id taken from the prepared buffer, so this
            // check also passes for a frame prepared by a different Set method.
            Res[Size++] = m_SendBuff[3];
            if (!memcmp(m_ReadBuff, Res, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }
        //●レスポンスフレーム制御コマンド(0x07)
        //[引数]
        //    Mode:0=無効
        //         1=有効
        public uint SendResFrameCtrlCommand(byte Mode)
        {
            // Five-byte request: header, length 5, id 0x07 and the mode byte.
            uint Size = 0;
            byte[] Send = new byte[15];
            byte Res_Size = 5;
            byte Cmd_Id = 0x07;

            // 初期化
            Array.Clear(Send, 0, Send.Length);

            Send[Size++] = 0x10;
            Send[Size++] = 0x00;
            Send[Size++] = Res_Size;
            Send[Size++] = Cmd_Id;
            Send[Size++] = Mode;

            uint uiSize = (uint)((Send[CMD_LEN_HI] << 0x08) | Send[CMD_LEN_LO]);

            uint error = WriteCommand(Send, uiSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Send[Size++] = 0x11;
            Send[Size++] = 0x00;
            Send[Size++] = Res_Size;
            Send[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Send, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }

        //●送信フレーム設定コマンド(0x09)
        //事前に呼び出し以下の内部バッファにセットしておく
        //m_SendCount[HI],[LO]
        //m_SendBuff

        //全送信フレーム設定の内部バッファ設定
        public void SetSendFrameAllData()
        {
        }
        //指定の送信フレーム設定の内部バッファ設定
        // [引数]
        // SendFrame:送信フレーム設定データ
        //     Index:フレームNo(0..1023)
        public void SetSendFrameData(CFrameData.SEND_FRAME SendFrame, int Index)
        {
            // Fills m_SendBuff for SendSendFrameCommand; only the low 8 bits of Index are sent, in
            // byte 4. The header byte that follows is built with Dir 1.
            uint Size = 0;
            byte Cmd_Id = 0x09;
            uint TmpId;
            byte TmpEId;
            uint i;

            Array.Clear(m_SendBuff, 0, m_SendBuff.Length);
            m_SendBuff[Size++] = 0x10;
            m_SendBuff[Size++] = 0x00;
            m_SendBuff[Size++] = 0x00;
            m_SendBuff[Size++] = Cmd_Id;
            m_SendBuff[Size++] = (byte)Index;

            // Header生成
            m_SendBuff[Size++] = GetFrameHeader(SendFrame.Frame.Dlc, SendFrame.Frame.Type, 0x01, SendFrame.Frame.Ch);

            if (SendFrame.Frame.Ch < CCmnDef.LIN_CH)
            {
                // CAN0,CAN1の場合

                // IDを拡張形式
                TmpEId = Convert.ToByte(SendFrame.Frame.fExId);
                // Same ID encoding as for response frames: fExId picks Id[0] or Id[1], and bit 31
                // set marks the extended format.
                TmpId = (uint)(SendFrame.Frame.Id[TmpEId] | (TmpEId << 31));
                m_SendBuff[Size++] = (byte)((TmpId >> 0x18) & 0xff);
                m_SendBuff[Size++] = (byte)((TmpId >> 0x10) & 0xff);
                m_SendBuff[Size++] = (byte)((TmpId >> 0x08) & 0xff);
                m_SendBuff[Size++] = (byte)(TmpId & 0xff);

                // データ部
                for (i = 0; i < CMD_DATA_SIZE; i++)
                {
                    m_SendBuff[Size++] = SendFrame.Frame.Data[i];
                }

                // Interval, Count and Wait are sent as 16-bit big-endian values, making a CAN
                // entry 24 bytes long.
                m_SendBuff[Size++] = (byte)((SendFrame.Interval >> 0x08) & 0xff);
                m_SendBuff[Size++] = (byte)(SendFrame.Interval & 0xff);

                // With counting disabled the count is sent as 0xFFFF instead of SendFrame.Count.
                if (SendFrame.fEnCount)
                {
                    m_SendBuff[Size++] = (byte)((SendFrame.Count >> 0x08) & 0xff);
                    m_SendBuff[Size++] = (byte)(SendFrame.Count & 0xff);
                }
                else
                {
                    m_SendBuff[Size++] = 0xff;
                    m_SendBuff[Size++] = 0xff;
                }

                m_SendBuff[Size++] = (byte)((SendFrame.Wait >> 0x08) & 0xff);
                m_SendBuff[Size++] = (byte)(SendFrame.Wait & 0xff);
            }
            else
            {
                // LINの場合
                m_SendBuff[Size++] = 0x00;

                // 送信ID
                m_SendBuff[Size++] = (byte)SendFrame.Frame.Id[0x02];

                // CHECK SUM TYPE
                m_SendBuff[Size++] = SendFrame.Frame.CsType;

                // データ部
                for (i = 0; i < CMD_DATA_SIZE; i++)
                {
                    m_SendBuff[Size++] = SendFrame.Frame.Data[i];
                }

                m_SendBuff[Size++] = (byte)((SendFrame.Interval >> 0x08) & 0xff);
                m_SendBuff[Size++] = (byte)(SendFrame.Interval & 0xff);

                if (SendFrame.fEnCount)
                {
                    m_SendBuff[Size++] = (byte)((SendFrame.Count >> 0x08) & 0xff);
                    m_SendBuff[Size++] = (byte)(SendFrame.Count & 0xff);
                }
                else
                {
                    m_SendBuff[Size++] = 0xff;
                    m_SendBuff[Size++] = 0xff;
                }

                m_SendBuff[Size++] = (byte)((SendFrame.Wait >> 0x08) & 0xff);
                m_SendBuff[Size++] = (byte)(SendFrame.Wait & 0xff);
            }

            // Only the low length byte is set; the high byte stays 0 from Array.Clear, which holds
            // because entries are at most 24 bytes.
            m_SendCount = Size;
            // フレーム長の設定
            m_SendBuff[CMD_LEN_LO] = (byte)m_SendCount;
        }
        // 送信フレーム設定用内部バッファの送信
        public uint SendSendFrameCommand()
        {
            // Sends the frame left in m_SendBuff by the last Set call; the expected reply echoes
            // its command id from byte 3.
            uint Size = 0;
            byte[] Res = new byte[15];

            uint error = WriteCommand(m_SendBuff, m_SendCount);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Res[Size++] = 0x11;
            Res[Size++] = 0x00;
            Res[Size++] = 0x05;
            Res[Size++] = m_SendBuff[3];
            if (!memcmp(m_ReadBuff, Res, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }
        //●送信フレーム制御コマンド(0x0a)
        //[引数]
        // Type:0=全送信フレーム
        //      1=個別の送信フレーム
        // Mode:0=無効
        //      1=有効
        public uint SendSendFrameCtrlCommand(byte Type, byte Mode, int Index)
        {
            // Eight-byte request: header, length 8, id 0x0a, Type, Mode, an index count fixed at 1
            // and the low byte of Index.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id = 0x0a;
            byte Res_Size;

            // 初期化
            Res_Size = 5;
            Array.Clear(Cmd, 0, Cmd.Length);
            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x08;
            Cmd[Size++] = Cmd_Id;
            Cmd[Size++] = Type;
            Cmd[Size++] = Mode;
            Cmd[Size++] = 1;
            Cmd[Size++] = (byte)Index;

            uint uiSize = (uint)((Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO]);

            uint error = WriteCommand(Cmd, uiSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Res_Size;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }
        //●送信フレーム制御コマンド(0x0a)
        //[引数]
        // Type:0=全送信フレーム
        //      1=個別の送信フレーム
        // Mode:0=無効
        //      1=有効
        public uint SendSendFramesCtrlCommand(byte Type, byte Mode, int[] Indexes)
        {
            // Multi-index form of command 0x0a: the index count and one byte per index follow Type
            // and Mode.
            uint Size = 0;
            // The count byte keeps only the low 8 bits of Indexes.Length.
            byte Length = (byte)Indexes.Length;
            byte[] Cmd = new byte[128];
            byte Cmd_Id = 0x0a;
            byte Res_Size;

            // 初期化
            Res_Size = 5;
            Array.Clear(Cmd, 0, Cmd.Length);
            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            // The length is 7 plus the index count: three indexes give a 10-byte frame. An empty
            // array sends 7 bytes with count 0, and up to 121 indexes fit in the 128-byte Cmd.
            Cmd[Size++] = (byte)(7 + Length);
            Cmd[Size++] = Cmd_Id;
            Cmd[Size++] = Type;
            Cmd[Size++] = Mode;
            Cmd[Size++] = Length;
            for(int i = 0; i < Length; i++)
            {
                // Each index is sent as its low byte only.
                Cmd[Size++] = (byte)Indexes[i];
            }

            uint uiSize = (uint)((Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO]);

            uint error = WriteCommand(Cmd, uiSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Res_Size;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }
        //●送信フレーム状態取得コマンド(0x0b)
        // [引数]
        //        Status:状態
        //               0x00：全送信OFF
        //               0x01：全送信ON
        //               0x80：個別送信フレーム有効
        public uint SendSendFrameStatusCommand(ref byte Status)
        {
            // Four-byte request with id 0x0b; on success the status is reply byte 5.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id = 0x0b;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x04;
            Cmd[Size++] = Cmd_Id;

            uint uiSize = (uint)((Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO]);

            uint error = WriteCommand(Cmd, uiSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            if (0x11 != m_ReadBuff[0] || 0x00 != m_ReadBuff[1] || Cmd_Id != m_ReadBuff[3])
            {
                return ERR_RESPONSE;
            }

            if (0x00 == m_ReadBuff[4])
            {
                Status = m_ReadBuff[5];
                return ERR_SUCCESS;
            }

            return CheckResponse();
        }
        //CANステータス取得コマンド(0x13)
        //[引数]
        //     can1Status:CAN1ステータス[out]
        //     can2Status:CAN2ステータス[out]

        public uint GetCanStatus(ref CanStatus can1Status, ref CanStatus can2Status)
        {
            // Four-byte request with id 0x13; the reply carries three bytes per CAN channel.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id = 0x13;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x04;
            Cmd[Size++] = Cmd_Id;

            uint uiSize = (uint)((Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO]);

            uint error = WriteCommand(Cmd, uiSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            if (0x11 != m_ReadBuff[0] || 0x00 != m_ReadBuff[1] || Cmd_Id != m_ReadBuff[3])
            {
                return ERR_RESPONSE;
            }

            if (0x00 == m_ReadBuff[4])
            {
                // Bytes 5-7 fill can1Status and bytes 8-10 fill can2Status, each as error status,
                // receive error count, transmit error count. On a non-zero result neither struct
                // is changed.
                Size = 5;
                can1Status.ErrStaus = m_ReadBuff[Size++];    // エラーステータス
                can1Status.RxErrCount = m_ReadBuff[Size++];  // 受信エラーカウント
                can1Status.TxErrCount = m_ReadBuff[Size++];  // 送信エラーカウント
                can2Status.ErrStaus = m_ReadBuff[Size++];    // エラーステータス
                can2Status.RxErrCount = m_ReadBuff[Size++];  // 受信エラーカウント
                can2Status.TxErrCount = m_ReadBuff[Size++];  // 送信エラーカウント

                return ERR_SUCCESS;

            }

            return CheckResponse();
        }

        //●ログシミュレーション送信データ設定(0x0c)
        //Indexで指定されたテーブル番号でバッファ設定
        //[引数]
        //    SimData:シミュレーションログデータ
        //      Start:登録するシミュレーションログデータの線番号
        //        End:登録するシミュレーションログデータの線番号
        //      fClear:シミュレーションログデータをクリアするかどうか
        public void SetLogSimAllData(List<CLogSim.SIM_DATA> SimData,int Start,int End,bool fClear)
        {
            // Fills m_SendBuff for SendLogSimCommand with a count-prefixed batch of records.
            // Layout: header, length, id 0x0c, fClear in byte 4, a 24-bit record count in bytes
            // 5-7, records from byte 8.
            uint Size = 0;
            byte[] Data = new byte[BUFF_SIZE];
            byte Cmd_Id = 0x0c;
            uint SetSize;
            uint DataCount;
            uint Point;

            DataCount = 0;
            Point = 8;
            Array.Clear(Data, 0, Data.Length);
            Array.Clear(m_SendBuff, 0, m_SendBuff.Length);
            m_SendBuff[Size++] = 0x10;
            m_SendBuff[Size++] = 0x00;
            m_SendBuff[Size++] = 0x00;
            m_SendBuff[Size++] = Cmd_Id;
            m_SendBuff[Size++] = Convert.ToByte(fClear);

            // Start and End are both inclusive list indexes, and each record carries its own
            // Index. SimData must contain them, or the indexer throws. If End is below Start, an
            // 8-byte frame with count 0 is built.
            for (int Index = Start;Index <= End; Index++)
            {
                // Data is reused for every record; only the SetSize bytes just written are copied
                // out, so leftovers from a longer earlier record are never sent.
                SetSize = CreateCmdSimData(SimData[Index],ref Data,Index);
                Buffer.BlockCopy(Data, 0, m_SendBuff, (int)Point, (int)SetSize);
                Point += SetSize;
                DataCount++;
            }

            // With only CAN records of 27 bytes, Start 0 to End 2 gives 8 + 81 = 89 bytes and a
            // count of 3. m_SendBuff holds at most 2426 such records.
            m_SendCount = Point;
            m_SendBuff[CMD_LEN_HI] = (byte)((m_SendCount >> 0x08) & 0xff);
            m_SendBuff[CMD_LEN_LO] = (byte)(m_SendCount & 0xff);
            m_SendBuff[5] = (byte)((DataCount >> 0x10) & 0xff);
            m_SendBuff[6] = (byte)((DataCount >> 0x08) & 0xff);
            m_SendBuff[7] = (byte)(DataCount & 0xff);
        }

        //●ログシミュレーション設定送信データ設定(0x0d)
        //Indexで指定されたテーブル番号でバッファ設定
        //[引数]
        // SimData:シミュレーションログデータ
        //    Index:シミュレーションログフレーム番号(0..3999)
        public void SetLogSimData(CLogSim.SIM_DATA SimData, int Index)
        {

            // Single-record form (id 0x0d): the record follows the 4-byte header directly, with no
            // clear flag or count, so a CAN record gives a 31-byte frame.
            uint Size = 0;
            byte[] Data = new byte[BUFF_SIZE];
            byte Cmd_Id = 0x0d;
            uint SetSize;
            uint Point;


            Point = 4;
            Array.Clear(Data, 0, Data.Length);
            Array.Clear(m_SendBuff, 0, m_SendBuff.Length);
            m_SendBuff[Size++] = 0x10;
            m_SendBuff[Size++] = 0x00;
            m_SendBuff[Size++] = 0x00;
            m_SendBuff[Size++] = Cmd_Id;

            SetSize = CreateCmdSimData(SimData, ref Data, Index);
            Buffer.BlockCopy(Data, 0, m_SendBuff, (int)Point, (int)SetSize);
            Point += SetSize;

            m_SendCount = Point;
            m_SendBuff[CMD_LEN_HI] = (byte)((m_SendCount >> 0x08) & 0xff);
            m_SendBuff[CMD_LEN_LO] = (byte)(m_SendCount & 0xff);
        }

        //シミュレーションログ送信データ設定送信
        // 事前に設定コマンドのデータをSetLogSimAllDataで設定しておく
        public uint SendLogSimCommand()
        {
            // Sends the frame prepared by SetLogSimAllData or SetLogSimData (or any other Set call
            // that last wrote m_SendBuff) and checks the reply against its id.
            uint Size = 0;
            byte[] Res = new byte[15];

            uint error = WriteCommand(m_SendBuff, m_SendCount);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Res[Size++] = 0x11;
            Res[Size++] = 0x00;
            Res[Size++] = 0x05;
            Res[Size++] = m_SendBuff[3];
            if (!memcmp(m_ReadBuff, Res, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }
        //●ログシミュレーション出力指定コマンド(0x0e)
        //[引数]
        // Start:出力データの開始行
        //  End:出力データの終了行
        // Count:繰り返し回数
        public uint SendLogSimPointCommand(uint Start, uint End, UInt16 Count)
        {
            // Twelve-byte request: header, length 12, id 0x0e, Start and End as 24-bit big-endian
            // values and Count as 16 bits.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id = 0x0e;
            byte Res_Size = 5;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x0c;
            Cmd[Size++] = Cmd_Id;
            // Only the low 24 bits of Start and End are sent; the top byte of each uint is
            // dropped.
            Cmd[Size++] = (byte)((Start >> 0x10) & 0xff);
            Cmd[Size++] = (byte)((Start >> 0x08) & 0xff);
            Cmd[Size++] = (byte)(Start & 0xff);
            Cmd[Size++] = (byte)((End >> 0x10) & 0xff);
            Cmd[Size++] = (byte)((End >> 0x08) & 0xff);
            Cmd[Size++] = (byte)(End & 0xff);
            Cmd[Size++] = (byte)((Count >> 0x08) & 0xff);
            Cmd[Size++] = (byte)(Count & 0xff);

            uint uiSize = (uint)((Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO]);

            uint error = WriteCommand(Cmd, uiSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Res_Size;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }
        //●ログシミュレーション制御(0x0f)
        // [引数]
        //      Mode:0=停止
        //           1=開始
        //     Index:指定の番号末尾から送信開始。
        //           デフォルト(-1)の場合は、
        //           シミュレーション終了後は送信無し
        //           シミュレーション停止時は停止地点に戻る。
        public uint SendLogSimCtrlCommand(byte Mode,int Index)
        {
            // Eight-byte request: header, length 8, id 0x0f, Mode and Index as 24 bits.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id = 0x0f;
            byte Res_Size = 5;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x08;
            Cmd[Size++] = Cmd_Id;
            Cmd[Size++] = Mode;
            // Index is sent as its low 24 bits in two's complement, so the default -1 goes out as
            // 0xFF, 0xFF, 0xFF.
            Cmd[Size++] = (byte)((Index >> 0x10) & 0xff);
            Cmd[Size++] = (byte)((Index >> 0x08) & 0xff);
            Cmd[Size++] = (byte)(Index & 0xff);

            uint uiSize = (uint)((Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO]);

            uint error = WriteCommand(Cmd, uiSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Res_Size;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }
        //●ログシミュレーションステータス取得(0x10)
        // [引数]
        //         Status:状態[out]
        //              0x00：シミュレーション停止中
        //              0x01：シミュレーション開始中
        //              0x02：シミュレーション実行中
        //            Index:停止時位置の線番号[out]
        //            Count:繰り返し回数[out]
        public uint SendLogSimStatusCommand(ref byte Status,ref int Index,ref uint Count)
        {
            // Four-byte request with id 0x10; on success the reply gives status in byte 5, Index
            // in bytes 6-8 and Count in bytes 9-12.
            uint Size = 0;
            byte[] Cmd = new byte[15];
            byte Cmd_Id = 0x10;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x04;
            Cmd[Size++] = Cmd_Id;

            uint uiSize = (uint)((Cmd[CMD_LEN_HI] << 0x08) | Cmd[CMD_LEN_LO]);

            uint error = WriteCommand(Cmd, uiSize);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            if (0x11 != m_ReadBuff[0] || 0x00 != m_ReadBuff[1] || Cmd_Id != m_ReadBuff[3])
            {
                return ERR_RESPONSE;
            }

            if (0x00 == m_ReadBuff[4])
            {
                Status = m_ReadBuff[5];
                // Index is rebuilt from 24 bits without sign extension, so 0xFF, 0xFF, 0xFF reads
                // back as 16777215, not -1.
                Index = (m_ReadBuff[6] << 0x10) | (m_ReadBuff[7] << 0x08) | m_ReadBuff[8];
                Count = ((uint)m_ReadBuff[9] << 0x18) | ((uint)m_ReadBuff[10] << 0x10) | ((uint)m_ReadBuff[11] << 0x08) | m_ReadBuff[12];
                return ERR_SUCCESS;
            }

            return CheckResponse();
        }

        //●CAN/LIN IDフィルタ設定コマンド(0x11)
        //[引数]
        //       CAN/LIN: CH_CAN
        //             CH_LIN
        //           Ch:0=CAN0
        //              1=CAN1
        //      Number:フィルタNo(0..127)
        //       Filter:フィルタ情報
        public uint SendIdFilterCommand(byte Ch,byte Number,CCanSetting.IdFilter Filter)
        {
            // CAN ID filter request: channel byte, filter Number, enable flag and a 4-byte ID; the
            // length comes from the bytes written, 11 in all.
            uint Size = 0;
            uint TmpId;
            byte TmpEId;

            byte[] Cmd = new byte[15];

            byte Cmd_Id = 0x11;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            // 送信データ長
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Cmd_Id;
            // Swaps the two low bits of Ch, the same mapping as SendFilterCommand: 1 becomes 0x02
            // and 2 becomes 0x01.
            Cmd[Size++] = (byte)((Ch & 0x01) << 1 | (Ch >> 0x01) & 0x01);
            Cmd[Size++] = Number;

            Cmd[Size++] = Convert.ToByte(Filter.fEnId);

            // fExId selects id[0] or id[1], and bit 31 of the sent value marks the extended
            // format.
            TmpEId = Convert.ToByte(Filter.fExId); 
            TmpId = (uint)(Filter.id[TmpEId] | (TmpEId << 31));
            Cmd[Size++] = (byte)((TmpId >> 0x18) & 0xff);
            Cmd[Size++] = (byte)((TmpId >> 0x10) & 0xff);
            Cmd[Size++] = (byte)((TmpId >> 0x08) & 0xff);
            Cmd[Size++] = (byte)(TmpId & 0xff);

            Cmd[CMD_LEN_HI] = (byte)(Size >> 0x08 & 0xff);
            Cmd[CMD_LEN_LO] = (byte)(Size & 0xff);
            uint error = WriteCommand(Cmd, Size);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x05;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }

        //●CAN/LIN IDマスク設定コマンド(0x12)
        //[引数]
        //   CAN/LIN: CH_CAN:0
        //            CH_LIN:1
        //        Ch:0=CAN0
        //           1=CAN1
        //       eid:CANのみ設定 0=標準形式
        //                       1=拡張形式
        //    Filter:マスク情報
        public uint SendMaskFilterCommand(byte Ch, uint eid, MaskFilter filter)
        {
            // CAN mask request: channel, enable flag, 4-byte ID with eid placed in bit 31, then
            // the 4-byte mask, 14 bytes in all.
            uint Size = 0;
            uint TmpId;
            byte Cmd_Id = 0x12;

            byte[] Cmd = new byte[15];

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            // 送信データ長
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Cmd_Id;
            // Only bit 0 of Ch is used, moved to bit 1; bit 0 stays clear for CAN, unlike the
            // swapped form used by SendIdFilterCommand.
            Cmd[Size++] = (byte)((Ch & 0x01) << 1);

            Cmd[Size++] = Convert.ToByte(filter.fEnMask);

            // With eid 1 the ID gets bit 31 set, e.g. 0x123 becomes 0x80000123.
            TmpId = (uint)(filter.id | (eid << 31));
            Cmd[Size++] = (byte)((TmpId >> 0x18) & 0xff);
            Cmd[Size++] = (byte)((TmpId >> 0x10) & 0xff);
            Cmd[Size++] = (byte)((TmpId >> 0x08) & 0xff);
            Cmd[Size++] = (byte)(TmpId & 0xff);

            Cmd[Size++] = (byte)((filter.mask >> 0x18) & 0xff);
            Cmd[Size++] = (byte)((filter.mask >> 0x10) & 0xff);
            Cmd[Size++] = (byte)((filter.mask >> 0x08) & 0xff);
            Cmd[Size++] = (byte)(filter.mask & 0xff);

            Cmd[CMD_LEN_HI] = (byte)(Size >> 0x08 & 0xff);
            Cmd[CMD_LEN_LO] = (byte)(Size & 0xff);
            uint error = WriteCommand(Cmd, Size);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x05;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }

        /// <summary>
        /// LIN ID filter request: channel byte with bit 0 set, Number, enable flag and a one-byte
        /// ID, 8 bytes in all.
        /// </summary>
        public uint SendIdFilterCommand(byte Ch, byte Number, CLinSetting.LinIdFilter Filter)
        {
            uint Size = 0;
            byte TmpId;
            byte[] Cmd = new byte[15];

            byte Cmd_Id = 0x11;

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            // 送信データ長
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Cmd_Id;
            Cmd[Size++] = (byte)((Ch & 0x01) << 1 | 1);
            Cmd[Size++] = Number;

            Cmd[Size++] = Convert.ToByte(Filter.fEnId);

            TmpId = Filter.id;
            Cmd[Size++] = TmpId;

            Cmd[CMD_LEN_HI] = (byte)(Size >> 0x08 & 0xff);
            Cmd[CMD_LEN_LO] = (byte)(Size & 0xff);
            uint error = WriteCommand(Cmd, Size);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x05;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }

        /// <summary>
        /// LIN mask request: channel byte with bit 0 set, enable flag, then the low bytes of id and
        /// mask, 8 bytes in all.
        /// </summary>
        public uint SendMaskFilterCommand(byte Ch, MaskFilter filter)
        {
            uint Size = 0;
            byte TmpId;
            byte Cmd_Id = 0x12;

            byte[] Cmd = new byte[15];

            // 初期化
            Array.Clear(Cmd, 0, Cmd.Length);

            Cmd[Size++] = 0x10;
            // 送信データ長
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = Cmd_Id;
            Cmd[Size++] = (byte)((Ch & 0x01) << 1 | 1);

            Cmd[Size++] = Convert.ToByte(filter.fEnMask);

            TmpId = (byte)filter.id;
            Cmd[Size++] = TmpId;

            TmpId = (byte)(filter.mask);
            Cmd[Size++] = TmpId;
            Cmd[CMD_LEN_HI] = (byte)(Size >> 0x08 & 0xff);
            Cmd[CMD_LEN_LO] = (byte)(Size & 0xff);
            uint error = WriteCommand(Cmd, Size);
            if (ERR_SUCCESS != error)
            {
                return error;
            }

            Size = 0;
            Cmd[Size++] = 0x11;
            Cmd[Size++] = 0x00;
            Cmd[Size++] = 0x05;
            Cmd[Size++] = Cmd_Id;
            if (!memcmp(m_ReadBuff, Cmd, Size))
            {
                return ERR_RESPONSE;
            }

            return CheckResponse();
        }

        //ViCSiMデバイスインターフェイスエラーコード変換
        //[戻り値]
        //変換後エラーコード
        public uint GetViCSiMInterfaceError()
        {
            // Transfer time-outs and cancels become ERR_COM_FROM_VICSIM, the other interface
            // error codes are returned unchanged, and anything else becomes ERR_UNKNOWN.
            uint error = VicsimInterfacew.GetLastError(m_DeviceNo);
            // In this class it is called only from WriteCommand's failure paths, while m_SpinLock
            // is held, and it reports whatever error the interface last recorded for m_DeviceNo.
            switch (error)
            {
                case VicsimInterfacew.ERR_TRANSFER_TIMEOUT:
                case VicsimInterfacew.ERR_TRANSFER_CANCEL:
                    error = ERR_COM_FROM_VICSIM; 
                    break;
                case VicsimInterfacew.ERR_SYSTEM:
                case VicsimInterfacew.ERR_NO_DEVICE:
                case VicsimInterfacew.ERR_IN_USE:
                case VicsimInterfacew.ERR_INVALID_DEVICENO:
                case VicsimInterfacew.ERR_INVALID_ARGUMENT:
                case VicsimInterfacew.ERR_INTERNAL:
                case VicsimInterfacew.ERR_TRANSFER_FAIL:
                case VicsimInterfacew.ERR_DEVICE:
                case VicsimInterfacew.ERR_DEVICE_REMOVED:
                case VicsimInterfacew.ERR_BUFF_OVERFLOW:
                case VicsimInterfacew.ERR_MEMSIZE:
                    break;
                default:
                    // 想定外のエラー
                    error = ERR_UNKNOWN;
                    break;
            }
            return error;
        }

        /// <summary>
        /// Sends Size bytes of Cmd and leaves the complete reply in m_ReadBuff, returning
        /// ERR_SUCCESS or the mapped interface error. Every failure clears fIsCom and calls
        /// CCmnDef.CloseAllStartBtn before returning.
        /// </summary>
        private uint WriteCommand(byte[] Cmd, uint Size)
        {

            try
            {
                // ViCSiMインターフェイスアクセス排他制御用ﾛｯｸｵﾌﾞｼﾞｪｸﾄの取得
                m_SpinLock.Enter();

                // fIsCom is set on FormMain.m_UsbCtrl rather than on this instance; it stays true
                // after success and is cleared only by the failure paths below.
                FormMain.m_UsbCtrl.fIsCom = true;

                if (!VicsimInterfacew.Write(m_DeviceNo, (int)Size, Cmd))
                {
                    FormMain.m_UsbCtrl.fIsCom = false;
                    CCmnDef.CloseAllStartBtn();
                    return GetViCSiMInterfaceError();
                }

                // 初回受信
                Array.Clear(m_ReadBuff, 0, m_ReadBuff.Length);
                // The first read fetches just the 3-byte prefix so the reply's length field can be
                // read before the rest is fetched.
                if (!VicsimInterfacew.Read(m_DeviceNo, 3, m_ReadBuff))
                {
                    FormMain.m_UsbCtrl.fIsCom = false;
                    CCmnDef.CloseAllStartBtn();
                    return GetViCSiMInterfaceError();
                }

                // The length counts the whole reply: a 5-byte reply needs 2 more bytes (id and
                // result), read next.
                int RxLen = (m_ReadBuff[1] << 0x08) | m_ReadBuff[2];

                // 2回受信でコマンド部取得
                Array.Clear(m_Buff, 0, m_Buff.Length);
                // A reply shorter than 4 bytes cannot hold a command id, so it fails through the
                // same error path even though no interface call failed.
                if (4 > RxLen)
                {
                    FormMain.m_UsbCtrl.fIsCom = false;
                    CCmnDef.CloseAllStartBtn();
                    return GetViCSiMInterfaceError();
                }

                // The remaining RxLen - 3 bytes go into m_Buff and are then copied behind the
                // prefix in m_ReadBuff, which every caller inspects from offset 0.
                if (!VicsimInterfacew.Read(m_DeviceNo, RxLen - 3  , m_Buff))
                {
                    FormMain.m_UsbCtrl.fIsCom = false;
                    CCmnDef.CloseAllStartBtn();
                    return GetViCSiMInterfaceError();
                }
                Buffer.BlockCopy(m_Buff, 0, m_ReadBuff, 3, RxLen - 3);
                return ERR_SUCCESS;
            }
            finally
            {
                // ViCSiMインターフェイスアクセス排他制御用ﾛｯｸｵﾌﾞｼﾞｪｸﾄの開放
                m_SpinLock.Exit();
            }
        }

        //フレームのヘッダ情報を作成
        //[引数]
        // Dlc:データ長(0..8)
        //Type:固定値0
        // Dir:0=送信
        //     1=受信
        //  Ch:チャンネル番号
        private byte GetFrameHeader(byte Dlc, byte Type, byte Dir, byte Ch)
        {
            // Packs the DLC into bits 7-4, Type into bit 3, Dir into bit 2 and the two low channel
            // bits swapped into bits 1-0. Dlc 8, Type 0, Dir 1, Ch 1 gives 0x80 | 0x04 | 0x02 =
            // 0x86; a DLC above 15 loses its high bits.
            return (byte)((Dlc & 0x0f) << 4 | (Type & 0x01) << 3 | (Dir & 0x01) << 2 | (Ch & 0x01) << 1 | (Ch >> 0x01) & 0x01);
        }


        //受信データチェック
        // レスポンスフレームチェック
        // コマンド応答かエラー応答かチェックする。
        private uint CheckResponse()
        {

            //コマンド応答
            if (0x00 == m_ReadBuff[CMD_RES])
            {
                // Result byte 0 means the command succeeded. Callers test the echoed header and id
                // first, so this reads byte 4 of a reply already known to belong to the request.
                return ERR_SUCCESS;
            }

            // Result 1 maps to ERR_CMD_ERR, 2 to ERR_CMD_STATUS (USB_ERR_NO.WRITE_LOG_DATA_RUN)
            // and anything else to ERR_RESPONSE.
            if (0x01 == m_ReadBuff[CMD_RES])
            {
                return ERR_CMD_ERR;
            }
            else if (0x02 == m_ReadBuff[CMD_RES])
            {
                return ERR_CMD_STATUS;
            }

            return ERR_RESPONSE;
        }

        //シミュレーションログ送信データ作成
        //近隣バッファにシミュレーションデータを作成
        private uint CreateCmdSimData(CLogSim.SIM_DATA SimData, ref byte[] Data,int Index)
        {
            // Builds one log-simulation record and copies it to the front of Data, returning its
            // length; Data must hold at least 27 bytes, and the callers pass BUFF_SIZE.
            uint Size = 0;
            uint TmpId;
            byte TmpEId;
            byte[] Cmd = new byte[512];
            uint i;

            Array.Clear(Cmd, 0, Cmd.Length);
            Cmd[Size++] = GetFrameHeader(SimData.Dlc, SimData.Type, SimData.Dir, SimData.Ch);
            // Flag byte: bit 1 holds fBreak and bit 0 holds fEnData; Index follows as 24 bits
            // big-endian.
            Cmd[Size++] = (byte)((Convert.ToByte(SimData.fBreak) & 0x01) << 1 | Convert.ToByte(SimData.fEnData) & 0x01);
            Cmd[Size++] = (byte)((Index >> 0x10) & 0xff);
            Cmd[Size++] = (byte)((Index >> 0x08) & 0xff);
            Cmd[Size++] = (byte)(Index & 0xff);
            // CAN channels get the 4-byte ID with bit 31 marking extended; LIN gets the one-byte
            // Id[2] plus the checksum type.
            if (SimData.Ch < CCmnDef.LIN_CH)
            {
                TmpEId = Convert.ToByte(SimData.fExId);
                TmpId = (uint)(SimData.Id[TmpEId] | (TmpEId << 31));
                Cmd[Size++] = (byte)((TmpId >> 0x18) & 0xff);
                Cmd[Size++] = (byte)((TmpId >> 0x10) & 0xff);
                Cmd[Size++] = (byte)((TmpId >> 0x08) & 0xff);
                Cmd[Size++] = (byte)(TmpId & 0xff);
            }
            else
            {
                Cmd[Size++] = (byte)SimData.Id[0x02];
                Cmd[Size++] = SimData.CsType;
            }
            for (i = 0; i < CMD_DATA_SIZE; i++)
            {
                Cmd[Size++] = SimData.Data[i];
            }
            // After the eight data bytes come TxWait (16 bits) and the inverted mask bytes. A CAN
            // record is 5+4+8+2+8 = 27 bytes and a LIN record 5+2+8+2+8 = 25.
            Cmd[Size++] = (byte)((SimData.TxWait >> 0x08) & 0xff);
            Cmd[Size++] = (byte)(SimData.TxWait & 0xff);
            for (i = 0; i < CMD_DATA_SIZE; i++)
            {
                Cmd[Size++] = (byte)~SimData.DataMask[i];
            }
            Buffer.BlockCopy(Cmd, 0, Data, 0, (int)Size);
            return Size;
        }

        //配列比較
        //[引数]
        // s1 :受信データ
        // s2 :チェック対象
        // count : 比較データ長
        // 戻り値 true:一致
        //        false:不一致
        private bool memcmp(byte[] s1, byte[] s2, uint count)
        {
            // Compares only the first count bytes; callers pass 4, so a reply matches when its
            // header, both length bytes and id equal the expected values. Both arrays must hold at
            // least count bytes.
            for (int i = 0; i < count; i++)
            {
                if (s1[i] != s2[i])
                {
                    return false;
                }
            }
            return true;
        }
    }

    // CANの状態(エラーステータス、受信/送信エラーカウント)
    public struct CanStatus
    {
        /// <summary>
        /// GetCanStatus fills these from reply bytes 5-7 for the first channel and 8-10 for the
        /// second, in this field order.
        /// </summary>
        public byte ErrStaus;
        public byte RxErrCount;
        public byte TxErrCount;
    }
}
