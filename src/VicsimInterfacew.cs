/*
 * Routes calls to a native VICSIM library through P/Invoke, picking the library at call time from
 * the OS major version. When that version is 6 or higher, the VicsimII entry points in
 * vicsim_ii_x86.dll are used; otherwise the same-named exports of vicsim_wxp_x86.dll are used.
 * Each wrapper turns any managed exception, such as a DLL that cannot be loaded, into a false
 * result or ERR_WRAPDLL instead of letting it reach the caller. Write and Read copy the managed
 * byte array through a block of unmanaged memory that they allocate and free around the native
 * call.
 */
using System;
using System.Runtime.InteropServices;

namespace ViCSiM
{
	public class VicsimInterfacew
	{
		/// 定数
		public const uint MAX_DEVICE = 1;					/// ボード最大数
		/// <summary>
		/// The unchecked cast of -1 to ushort gives 0xFFFF (65535), the highest device number a
		/// ushort can hold.
		/// </summary>
		public const ushort DEVICE_AUTO = unchecked((ushort)(-1));		/// オートデバイス番号
		public const uint SUCCESS = 0;						/// 正常終了
		public const uint ERR_SYSTEM = 1;					/// システムエラー
		public const uint ERR_NO_DEVICE = 2;				/// デバイス無し
		public const uint ERR_IN_USE = 3;					/// デバイスが使用中
		public const uint ERR_INVALID_DEVICENO = 4;			/// デバイス番号が無効
		public const uint ERR_INVALID_ARGUMENT = 5;			/// 引数が不正
		public const uint ERR_INTERNAL = 6;					/// ボード内部エラー
		public const uint ERR_TRANSFER_TIMEOUT = 7;			/// データ転送がタイムアウト
		public const uint ERR_TRANSFER_CANCEL = 8;			/// データ転送がキャンセル
		public const uint ERR_TRANSFER_FAIL = 9;			/// データ転送が失敗
		public const uint ERR_DEVICE = 10;					/// デバイスでエラー
		public const uint ERR_DEVICE_REMOVED = 11;			/// デバイスが使用中に外された
		public const uint ERR_BUFF_OVERFLOW = 12;			/// データにオーバーフローが発生
		public const uint ERR_MEMSIZE = 13;					/// メモリサイズが不正
		/// <summary>
		/// GetLastError returns this value when the native call throws, so callers can tell a
		/// wrapper-level failure apart from the error codes 0 to 13 above.
		/// </summary>
		public const uint ERR_WRAPDLL = 0xFFFF;				/// DLLからDLLを呼ぶとDLLの判別が不明

		/// <summary>
		/// These strings are the DllImport targets below, so the files must be found by the normal
		/// Windows DLL search at the first call of each import.
		/// </summary>
		public const string DLL_NAME_II_X86 = "vicsim_ii_x86.dll";
		public const string DLL_NAME_II_X64 = "vicsim_ii_x64.dll";
		public const string DLL_NAME_WXP_X86 = "vicsim_wxp_x86.dll";
		public const string DLL_NAME_W7_X86 = "vicsim_w7_x86.dll";

		/// <summary>
		/// The native functions return a 4-byte Win32 BOOL, which the default marshalling maps onto
		/// the C# bool used here.
		/// </summary>
		[DllImport(DLL_NAME_WXP_X86, EntryPoint = "VicsimInitialize")]
		public static extern bool VicsimInitializeWxp(int hWnd, int uWMBase);
		[DllImport(DLL_NAME_W7_X86, EntryPoint = "VicsimInitialize")]
		public static extern bool VicsimInitializeW7(int hWnd, int uWMBase);
		[DllImport(DLL_NAME_II_X86, EntryPoint = "VicsimIIInitialize")]
		public static extern bool VicsimIIInitialize(int hWnd, int uWMBase);

		[DllImport(DLL_NAME_WXP_X86, EntryPoint = "VicsimCreate")]
		public static extern bool VicsimCreateWxp(ref ushort pwDeviceNo);
		[DllImport(DLL_NAME_W7_X86, EntryPoint = "VicsimCreate")]
		public static extern bool VicsimCreateW7(ref ushort pwDeviceNo);
		[DllImport(DLL_NAME_II_X86, EntryPoint = "VicsimIICreate")]
		public static extern bool VicsimIICreate(ref ushort pwDeviceNo);

		[DllImport(DLL_NAME_WXP_X86, EntryPoint = "VicsimClose")]
		public static extern bool VicsimCloseWxp(ushort wDeviceNo);
		[DllImport(DLL_NAME_W7_X86, EntryPoint = "VicsimClose")]
		public static extern bool VicsimCloseW7(ushort wDeviceNo);
		[DllImport(DLL_NAME_II_X86, EntryPoint = "VicsimIIClose")]
		public static extern bool VicsimIIClose(ushort wDeviceNo);

		[DllImport(DLL_NAME_WXP_X86, EntryPoint = "VicsimTerminate")]
		public static extern bool VicsimTerminateWxp();
		[DllImport(DLL_NAME_W7_X86, EntryPoint = "VicsimTerminate")]
		public static extern bool VicsimTerminateW7();
		[DllImport(DLL_NAME_II_X86, EntryPoint = "VicsimIITerminate")]
		public static extern bool VicsimIITerminate();

		[DllImport(DLL_NAME_WXP_X86, EntryPoint = "VicsimGetVersion")]
		public static extern bool VicsimGetVersionWxp(ref int pdwDllVer);
		[DllImport(DLL_NAME_W7_X86, EntryPoint = "VicsimGetVersion")]
		public static extern bool VicsimGetVersionW7(ref int pdwDllVer);
		[DllImport(DLL_NAME_II_X86, EntryPoint = "VicsimIIGetVersion")]
		public static extern bool VicsimIIGetVersion(ref int pdwDllVer);

		[DllImport(DLL_NAME_WXP_X86, EntryPoint = "VicsimGetLastError")]
		public static extern uint VicsimGetLastErrorWxp(ushort wDeviceNo);
		[DllImport(DLL_NAME_W7_X86, EntryPoint = "VicsimGetLastError")]
		public static extern uint VicsimGetLastErrorW7(ushort wDeviceNo);
		[DllImport(DLL_NAME_II_X86, EntryPoint = "VicsimIIGetLastError")]
		public static extern uint VicsimIIGetLastError(ushort wDeviceNo);

		/// <summary>
		/// Write and Read return a pointer-sized value, and the wrappers below read only whether it
		/// is zero.
		/// </summary>
		[DllImport(DLL_NAME_WXP_X86, EntryPoint = "VicsimWrite")]
		public static extern IntPtr VicsimWriteWxp(ushort wDeviceNo, int dwDataBytes, IntPtr pd);
		[DllImport(DLL_NAME_W7_X86, EntryPoint = "VicsimWrite")]
		public static extern IntPtr VicsimWriteW7(ushort wDeviceNo, int dwDataBytes, IntPtr pd);
		[DllImport(DLL_NAME_II_X86, EntryPoint = "VicsimIIWrite")]
		public static extern IntPtr VicsimIIWrite(ushort wDeviceNo, int dwDataBytes, IntPtr pd);

		[DllImport(DLL_NAME_WXP_X86, EntryPoint = "VicsimRead")]
		public static extern IntPtr VicsimReadWxp(ushort wDeviceNo, int dwDataBytes, IntPtr pd);
		[DllImport(DLL_NAME_W7_X86, EntryPoint = "VicsimRead")]
		public static extern IntPtr VicsimReadW7(ushort wDeviceNo, int dwDataBytes, IntPtr pd);
		[DllImport(DLL_NAME_II_X86, EntryPoint = "VicsimIIRead")]
		public static extern IntPtr VicsimIIRead(ushort wDeviceNo, int dwDataBytes, IntPtr pd);

		public static bool Initialize(int hWnd, int uWMBase)
		{
			try
			{
				// Windows XP reports major version 5, so it takes the else branch, and any version
				// of 6 or above goes to the II library.
				if (Environment.OSVersion.Version.Major >= 6)
				{	// Not Windows XP
					return VicsimIIInitialize(hWnd, uWMBase);
				}
				else
				{
					return VicsimInitializeWxp(hWnd, uWMBase);
				}
			}
			catch (Exception)
			{
				// Any exception, including failure to load the DLL or find the entry point, is
				// reported as false rather than rethrown.
				return false;
			}
		}
		public static bool Create(ref ushort pwDeviceNo)
		{
			try
			{
				if (Environment.OSVersion.Version.Major >= 6)
				{	// Not Windows XP
					return VicsimIICreate(ref pwDeviceNo);
				}
				else
				{
					return VicsimCreateWxp(ref pwDeviceNo);
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
		public static bool Close(ushort wDeviceNo)
		{
			try
			{
				if (Environment.OSVersion.Version.Major >= 6)
				{	// Not Windows XP
					return VicsimIIClose(wDeviceNo);
				}
				else
				{
					return VicsimCloseWxp(wDeviceNo);
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
		public static bool Terminate()
		{
			try
			{
				if (Environment.OSVersion.Version.Major >= 6)
				{	// Not Windows XP
					return VicsimIITerminate();
				}
				else
				{
					return VicsimTerminateWxp();
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
		public static bool GetVersion(ref int pdwDllVer)
		{
			try
			{
				if (Environment.OSVersion.Version.Major >= 6)
				{	// Not Windows XP
					return VicsimIIGetVersion(ref pdwDllVer);
				}
				else
				{
					return VicsimGetVersionWxp(ref pdwDllVer);
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
		public static uint GetLastError(ushort wDeviceNo)
		{
			try
			{
				if (Environment.OSVersion.Version.Major >= 6)
				{	// Not Windows XP
					return VicsimIIGetLastError(wDeviceNo);
				}
				else
				{
					return VicsimGetLastErrorWxp(wDeviceNo);
				}
			}
			catch (Exception)
			{
				// A failed native lookup cannot yield an error code from the device, so the
				// wrapper-specific sentinel is returned instead.
				return VicsimInterfacew.ERR_WRAPDLL;
			}
		}
		public static bool Write(ushort wDeviceNo, int dwDataBytes, byte[] pData)
		{
			bool bRet;
            // The buffer is sized from pData[0], so an empty or null pData throws here, before the
            // try, and the caller gets an exception rather than false; dwDataBytes larger than
            // pData.Length fails in the copy below and returns false. For a byte array the size is
            // 1, so 256 bytes allocate 256 bytes of unmanaged memory.
            IntPtr ip = Marshal.AllocHGlobal(Marshal.SizeOf(pData[0]) * dwDataBytes);
			try
			{
				// This copy throws when dwDataBytes is larger than pData.Length, and the catch
				// below turns that into false.
				Marshal.Copy(pData, 0, ip, dwDataBytes);
				if (Environment.OSVersion.Version.Major >= 6)
				{	// Not Windows XP
					// A zero return counts as failure and any nonzero value counts as success.
					if (VicsimIIWrite(wDeviceNo, dwDataBytes, ip) == IntPtr.Zero)
					{
						bRet = false;
					}
					else
					{
						bRet = true;
					}
				}
				else
				{
					if (VicsimWriteWxp(wDeviceNo, dwDataBytes, ip) == IntPtr.Zero)
					{
						bRet = false;
					}
					else
					{
						bRet = true;
					}
				}
			}
			catch (Exception)
			{
				bRet = false;
			}
			// FreeHGlobal runs after the try/catch, so it is reached on success and on every
			// caught failure, because the catch handles all exceptions.
			Marshal.FreeHGlobal(ip);
			return bRet;
		}
		/// <summary>
		/// Read uses pData as both input and output: its contents are sent to the native call, and
		/// on success they are overwritten with the bytes the device returned.
		/// </summary>
		public static bool Read(ushort wDeviceNo, int dwDataBytes, byte[] pData)
		{
			bool bRet;
            // As in Write, a null or empty pData throws here, outside the try, so Read raises an
            // exception instead of returning false.
            IntPtr ip = Marshal.AllocHGlobal(Marshal.SizeOf(pData[0]) * dwDataBytes);
			try
			{
				// This copies the caller's bytes into the native buffer before the read, so any
				// bytes the native side leaves untouched keep their old values when copied back.
				Marshal.Copy(pData, 0, ip, dwDataBytes);
				if (Environment.OSVersion.Version.Major >= 6)
				{	// Not Windows XP
					if (VicsimIIRead(wDeviceNo, dwDataBytes, ip) == IntPtr.Zero)
					{
						bRet = false;
					}
					else
					{
                        // pData is updated only after a nonzero return, so on failure it keeps the
                        // caller's original bytes.
                        Marshal.Copy(ip, pData, 0, dwDataBytes);
						bRet = true;
					}
				}
				else
				{
					if (VicsimReadWxp(wDeviceNo, dwDataBytes, ip) == IntPtr.Zero)
					{
						bRet = false;
					}
					else
					{
                        Marshal.Copy(ip, pData, 0, dwDataBytes);
						bRet = true;
					}
				}
			}
			catch (Exception)
			{
				bRet = false;
			}
			// The unmanaged buffer is freed whether or not the read succeeded, because the result
			// has already been copied back into pData.
			Marshal.FreeHGlobal(ip);
			return bRet;
		}
	}
}
