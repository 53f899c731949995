/*
 * Main window for a USB bus tool: it hosts a docking panel with three child views (simulator,
 * frame list, monitor), keeps the open project's settings in memory, and drives the device through
 * one shared CUsbCtrl. On load it refuses a second instance, reads or creates an INI file in the
 * per-user application data folder that names the last simulator and monitor project files, and
 * opens the device. It then calls modeToolStripMenuItem_Click, which restores a project into the
 * m_* fields, rebuilds the child views around those objects and sends the device settings. File
 * commands prompt to save when CCmnDef.PROJFS is Updated, go through SaveEnvSetting and
 * RestoreEnvSetting, and finish by re-running the mode setup with a null sender. Start, stop and
 * status changes travel between this form and the views as private window messages, and WndProc
 * keeps the toolbar, menus and status bar in step with the CCmnDef running flags.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Diagnostics;
using WeifenLuo.WinFormsUI.Docking;
using ViCSiM.Properties;
using System.Linq;

namespace ViCSiM
{
	/// <summary>
	/// ViCSiMメインフォーム
	/// </summary>
	public partial class FormMain : Form
	{
		// プロジェクトファイル保存ディレクトリ固有定義
		private const string APP_PATH = @"\ExampleVendor\ViCSiM_II";
		/// <summary>
		/// Each name starts with a backslash because it is appended straight to m_AppDataPath to
		/// form a full path.
		/// </summary>
		private const string DEFAULT_INI_FILE_NAME = @"\VicsimiiProject.ini";
		private const string ENV_FILE_NAME = @"\Setting.vcsmii";
		private const string DOCK_PANEL_NAME = @"\DockPanel_ii.xml";

		/// <summary>
		/// The constructor builds MinimumSize from these two values, so the window cannot be shrunk
		/// below 800 by 600 pixels.
		/// </summary>
		private const int FORM_MIN_WIDTH = 800;
		private const int FORM_MIN_HEIGHT = 600;

		/// <summary>
		/// Fixed pixel width for the bus-settings label and the log-count label, set in SetCaption
		/// and restored on the bus label when SetDeviceSetting stops before any channel text is
		/// built.
		/// </summary>
		private const int STATUS_MIN_WIDTH = 180;

		// ウィンドウメッセージ
		private const int WM_USB_DETACHED = 1125;
		/// <summary>
		/// Private message numbers. Some arrive in WndProc from the child views or the device
		/// layer; others are sent on to the child views through CCmnDef.SendMsg, which the start
		/// and stop code relies on to run before it reads CCmnDef.ErrorNo.
		/// </summary>
		private const int WM_FORMMON_SETSTATUS = 1126;
		private const int WM_CYCLIC_START = 1134;
		private const int WM_CYCLIC_STOP = 1135;
		private const int WM_USB_CANCEL = 1135;
		private const int WM_MENU_ENABLE = 1136;
		private const int WM_FORM_SAVE = 1137;
		private const int WM_FORM_UNDO = 1138;
		private const int WM_READ_DATA_CHANGED = 1164;
		private const int WM_SIM_MODIFIED = 1165;
		private const int WM_CYCLIC_STARTED = 1174;
		private const int WM_CYCLIC_SEND_STARTED = 1175;
		private const int WM_CYCLIC_RES_STARTED = 1176;
		private const int WM_CYCLIC_STOPPED = 1177;
		private const int WM_CYCLIC_SEND_STOPPED = 1178;
		private const int WM_CYCLIC_RES_STOPPED = 1179;
		private const int WM_EVENT_RECEIVED = 1180;
		private const int WM_SIM_CLOSE = 1184;
		private const int WM_FRAME_CLOSE = 1185;
		private const int WM_MON_CLOSE = 1186;
		private const int WM_FRAME_VIEWSHOW = 1187;
		/// <summary>
		/// These two arrive here and are relayed to the child views as WM_FORM_SAVE and
		/// WM_FORM_UNDO.
		/// </summary>
		private const int WM_VALUE_SAVE = 1190;
		private const int WM_VALUE_UNDO = 1191;
		/// <summary>
		/// Device unplug and plug notices; WndProc closes or reopens the device on them.
		/// </summary>
		private const int WM_DEVICE_DETACHED = 1205;
		private const int WM_DEVICE_ATTACHED = 1206;

		/// <summary>
		/// Public and static so other classes can reach the device; FormMain_Load creates it and
		/// FormMain_FormClosing closes the device.
		/// </summary>
		public static CUsbCtrl m_UsbCtrl;

		/// <summary>
		/// The project being edited. RestoreEnvSetting replaces these with the objects of the
		/// loaded CEnvSettings and SaveEnvSetting copies them back before writing; the views
		/// receive these references when built, so after a restore they are rebuilt by
		/// modeToolStripMenuItem_Click.
		/// </summary>
		private CDeviceSetting m_DeviceSetting;
		private CTriggerSetting m_TriggerSetting;
		private CLogSettings m_LogSettings;
		private CLogSim m_LogSim;
		/// <summary>
		/// Simulator loop start and end; -1 means unset, and startToolStripButton_Click refuses to
		/// run when just one of the two is set.
		/// </summary>
		private CLogSim.LOOP_POINT m_SimLoopPoint;
		private CLogSim.LOOP_COUNT m_SimLoopCount;
		private CFrameData m_FrameData;

		// プロジェクト情報
		private List<CLogSim.SIM_DATA> m_SimData = new List<CLogSim.SIM_DATA>();

		// 環境情報
		private CEnvSettings m_EnvSettings;

		// 一般
		private string m_AppDataPath;				// アプリデータパス

		// アプリ設定に保存される設定
		private string user_SimProjectFile;			// ユーザーの最後のプロジェクトファイル（シミュレータ）
		private string user_MonProjectFile;			// ユーザーの最後のプロジェクトファイル（モニタ）

		/// <summary>
		/// The three docked views. A view that has been closed for good is disposed, so most uses
		/// check IsDisposed before touching its Handle.
		/// </summary>
		private FormSim m_FormSim;					// シミュレータ用View
		private FormFrame m_FormFrame;				// フレーム列挙
		private FormMon m_FormMon;					// モニタ用View

		/// <summary>
		/// Dock layout XML in the app data folder; written on close and on leaving simulator mode,
		/// read back in modeToolStripMenuItem_Click.
		/// </summary>
		private string m_DockPanelFile;   // Dockパネル保存用ファイル
		/// <summary>
		/// Shown by DlgVersion. OpenDevice fills both; when a device call fails, m_FwVer holds the
		/// error text instead of a version.
		/// </summary>
		private string m_FwVer = string.Empty;		// USBデバイスOSバージョン
		private string m_DllVer = string.Empty;		// USBデバイス通信DLLバージョン
		/// <summary>
		/// Default project paths read from the INI file by ifExestIniFile; used whenever
		/// user_SimProjectFile or user_MonProjectFile is still null.
		/// </summary>
		private string simProjecFile;
		private string monProjecFile;
		/// <summary>
		/// Passed to LoadFromXml so each saved pane is matched to a live view through
		/// GetContentFromPersistString.
		/// </summary>
		private DeserializeDockContent m_deserializeDockContent;
		/// <summary>
		/// Version of the last restored project: -1 before any restore, a negative error code from
		/// CEnvSettings.RestoreEnvSetting, or 0 after a failed start-up or restore. Closing skips
		/// the save prompt and the INI rewrite unless it is above 0.
		/// </summary>
		private decimal m_EnvVer = -1;

		/// <summary>
		/// Cleared when the mode dialog is cancelled, so FormMain_FormClosing does not write the
		/// dock layout.
		/// </summary>
		private bool saveDock = true;

		private bool m_DeviceChanging;      // デバイスの着脱イベントの同時処理を防ぐためのフラグ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormMain()
		{
			// InitializeComponent runs first because every later step sets properties of the
			// controls it creates.
			InitializeComponent();
			// m_AppDataPath and m_DockPanelFile must be set before FormMain_Load reads the INI
			// file and the layout.
			SetFilePath();
			// タイトル
			Text = CMultiLang.GetCultureString("TITLE_APP");
			// ウインドウイベント初期化
			IsMdiContainer = true;
			// KeyPreview lets FormMain_KeyUp see Ctrl+Z even when a child control has the focus.
			KeyPreview = true;
			MinimumSize = new Size(FORM_MIN_WIDTH, FORM_MIN_HEIGHT);
			m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);

			// タスクバーの通知領域を使用
			CCmnDef.NOTIFIER = new TaskbarNotifier();
			// The notifier is kept in CCmnDef so other classes can show pop-ups; RestoreEnvSetting
			// uses it to report an unreadable project. Pure magenta (255, 0, 255) is passed with
			// each bitmap as its key colour.
			CCmnDef.NOTIFIER.SetBackgroundBitmap(Resources.skin, Color.FromArgb(255, 0, 255));
			CCmnDef.NOTIFIER.SetCloseBitmap(Resources.close, Color.FromArgb(255, 0, 255));
		}

		#region フォームイベント
		/// <summary>
		/// アプリケーション起動時の処理
		/// </summary>
		private void FormMain_Load(object sender, EventArgs e)
		{
			// The screen DPI is read through a temporary Graphics that is disposed at once;
			// anything other than 96 by 96 only shows a warning, and start-up goes on.
			Graphics g = this.CreateGraphics();
			float dpiX = g.DpiX;
			float dpiY = g.DpiY;
			g.Dispose();
			if (dpiX != 96 || dpiY != 96)
			{
				string mess = CMultiLang.GetCultureString("ERR_DPI");
				MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// ウインドウサイズ
			try
			{
				// Restores the saved window bounds and state; a damaged user config throws
				// ConfigurationErrorsException on the first read.
				Bounds = Settings.Default.Bounds;
				WindowState = Settings.Default.WindowState;
			}
			catch (ConfigurationErrorsException ex)
			{
				// FormMainの初期化前に呼ばれることがありSettingsを初期化することで回避
				File.Delete(((ConfigurationErrorsException)ex.InnerException).Filename);
				// The broken config file named by the inner exception is deleted and Reload starts
				// from defaults, so the window keeps its designer size on this run.
				Settings.Default.Reload();
			}

			// DockPanel
			dockPanel1.Visible = false;

			// インスタンス生成
			m_UsbCtrl = new CUsbCtrl();
			// Default project objects so the fields are never null before a project loads;
			// RestoreEnvSetting swaps them for the loaded project's objects.
			m_DeviceSetting = new CDeviceSetting();
			m_LogSettings = new CLogSettings();
			m_LogSim = new CLogSim();
			m_FrameData = new CFrameData();
			m_SimLoopPoint = new CLogSim.LOOP_POINT();
			m_SimLoopCount = new CLogSim.LOOP_COUNT();
			//プロセスの多重起動禁止
			if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
			{
				string mess = CMultiLang.GetCultureString("ERR_MULTIPLEX_START");
				MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				// If another process has the same name, this instance shows an error and exits;
				// the return keeps the rest of Load from running.
				Application.Exit();
				return;
			}

			// INIファイルあるかどうか
			bool fNewIni;
			// Fails only after ifExestIniFile has shown an error; m_EnvVer is set to 0 so
			// FormMain_FormClosing neither prompts nor rewrites the INI.
			if (!ifExestIniFile(out fNewIni))
			{
				m_EnvVer = 0;
				Application.Exit();
				return;
			}
			if (fNewIni)
			{
				// A fresh INI means the default project files must be created too. m_EnvSettings
				// is still null, so SaveEnvSetting writes default settings into each; the monitor
				// file is written only if the simulator file was saved.
				if (SaveEnvSetting(simProjecFile, out simProjecFile)) SaveEnvSetting(monProjecFile, out monProjecFile);
			}

			//フォームインスタンスの初期化
			CCmnDef.MainForm = this;
			// CCmnDef.MainForm lets other classes reach this form; the view fields start null so
			// modeToolStripMenuItem_Click builds new views.
			m_FormSim = null;
			m_FormFrame = null;
			m_FormMon = null;

			// 形態が確定した時点でキャプションを設定する
			SetCaption();
			// フォームの配置
			StartPosition = FormStartPosition.CenterScreen;

			// デバイスをオープンする
			OpenDevice();

			// 引数が.spjもしくは.mpjだったら、それで起動する
			string[] cmdArgs = Environment.GetCommandLineArgs();
			// A project file given as the first argument picks the mode by its extension and is
			// opened directly, skipping InitSetting and its mode dialog; any other argument acts
			// as if none were given.
			if (cmdArgs.Length > 1)
			{
				string filename = cmdArgs[1];
				if (filename.EndsWith(".spj2"))
				{
					CCmnDef.SelectMode = (byte)CCmnDef.Mode.Simulation; //シミュレータ		
					user_SimProjectFile = filename;
					// A null sender tells modeToolStripMenuItem_Click the call is internal, so it
					// skips the same-mode check and the save prompt and just loads
					// user_SimProjectFile.
					modeToolStripMenuItem_Click(null, new EventArgs());		// 始まるとき ファイルを開く まで飛ぶ
				}
				else if (filename.EndsWith(".mpj2"))
				{
					CCmnDef.SelectMode = (byte)CCmnDef.Mode.Monitor; //モニタ
					user_MonProjectFile = filename;
					modeToolStripMenuItem_Click(null, new EventArgs());     // 始まるとき ファイルを開く まで飛ぶ
				}
				else if (filename.EndsWith(".spj"))
				{
					CCmnDef.SelectMode = (byte)CCmnDef.Mode.Simulation; //シミュレータ		
					user_SimProjectFile = filename;
					modeToolStripMenuItem_Click(null, new EventArgs());		// 始まるとき ファイルを開く まで飛ぶ
				}
				else if (filename.EndsWith(".mpj"))
				{
					CCmnDef.SelectMode = (byte)CCmnDef.Mode.Monitor; //モニタ
					user_MonProjectFile = filename;
					modeToolStripMenuItem_Click(null, new EventArgs()); // 始まるとき ファイルを開く まで飛ぶ
				}
				else
				{
					// 初期化処理
					if (!InitSetting())
					{
						m_EnvVer = 0;
						Application.Exit();
						return;
					}
				}
			}
			else
			{
				// 初期化処理
				if (!InitSetting())
				{
					m_EnvVer = 0;
					Application.Exit();
					return;
				}
			}

			// DockPanel
			dockPanel1.Visible = true;
			// ウインドウイベント初期化
			KeyPreview = true;

			this.Update();
		}

		/// <summary>
		/// アプリケーション起動時の処理
		/// </summary>
		private void FormMain_Shown(object sender, System.EventArgs e)
		{
			// 常時送信を停止状態にしておく
			stopToolStripButton_Click(null, null);

			// モニタ起動時にRUNまで実行する
			if (m_LogSettings.Option.fProjectOpenRun && m_UsbCtrl.fIsCom)
			{
				// The preceding stop call puts the buttons in their idle state (Start enabled,
				// Stop disabled). Monitoring then starts here only when the project option asks
				// for it and OpenDevice found a matching device.
				MonRun();
			}
		}

		//フォームクローズ時処理
		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// 送受信中の場合は終了確認を行う
			if (CCmnDef.SimRunning || CCmnDef.LogRunning || CCmnDef.ResRunning || CCmnDef.SendRunning)
			{
				// The prompt names each part still running (simulator, monitor, frame list) before
				// the question; No cancels the close, Yes stops all parts before saving anything.
				string mess = CCmnDef.SimRunning ? CMultiLang.GetCultureString("TITLE_FORM_SIM") : "";
				mess += CCmnDef.LogRunning ? " " + CMultiLang.GetCultureString("TITLE_FORM_MON") : "";
				mess += CCmnDef.ResRunning || CCmnDef.SendRunning ? " " + CMultiLang.GetCultureString("TITLE_FORM_FRAME") : "";
				mess += CMultiLang.GetCultureString("MSG_CLOSE_CONFIRM");
				if (MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
				// 送受信・ログ取得を終了する
				stopToolStripButton_Click(stopToolStripButton, null);
			}

			// 終了時
			if (WindowState != FormWindowState.Minimized)
			{
				// ウインドウサイズを保存する
				if (WindowState == FormWindowState.Normal)
				{
					// Nothing is saved while minimised. When maximised, RestoreBounds gives the
					// normal-state rectangle, so the next start restores the normal size and the
					// maximised state separately.
					Settings.Default.Bounds = Bounds;
				}
				else
				{
					Settings.Default.Bounds = RestoreBounds;
				}
				Settings.Default.WindowState = WindowState;
				Settings.Default.Save();

				//シミュレーション時は配置を保存する
				if (CCmnDef.SelectMode == (byte)CCmnDef.Mode.Simulation && saveDock)
				{
					// Only simulator mode has a user-arranged layout; monitor mode always builds
					// one document view.
					dockPanel1.SaveAsXml(m_DockPanelFile);
				}
			}
			// Above 0 means a project was loaded; after a failed start-up it is 0 and the save
			// prompt and INI rewrite are skipped.
			if (0 < m_EnvVer)
			{
				if (CCmnDef.PROJFS == CCmnDef.Status.Updated)	// プロジェクト情報に変更がある場合は確認メッセージを表示
				{
					string mess = CMultiLang.GetCultureString("MSG_CURRENT_PROJECT") + CMultiLang.GetCultureString("MSG_FILE_CHANGE") + Environment.NewLine + CMultiLang.GetCultureString("MSG_SAVE_CONFIRM") + Environment.NewLine;
					DialogResult result = MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (result == DialogResult.Cancel)
					{
						e.Cancel = true;
						return;
					}
					else if (result == DialogResult.Yes)
					{
						// A failed or refused save cancels the close so changes are not lost; on
						// success SaveEnvSetting may have changed the stored path, for example
						// from ".spj" to ".spj2".
						if ((byte)CCmnDef.Mode.Simulation == CCmnDef.SelectMode)
						{
							if (!SaveEnvSetting(user_SimProjectFile, out user_SimProjectFile))
							{
								e.Cancel = true;
							}
						}
						else
						{
							if (!SaveEnvSetting(user_MonProjectFile, out user_MonProjectFile))
							{
								e.Cancel = true;
							}
						}
						if (e.Cancel)
						{
							return;
						}
					}
				}

				// デバイスが接続されていない場合でも起動中のプロジェクトファイルを設定に反映させる
				MakeIniFile(user_SimProjectFile, user_MonProjectFile);
			}

			// Close USBDevice and Exit
			if (m_UsbCtrl != null)
			{
				// The device is closed on every close that gets this far, whether or not a project
				// was loaded.
				m_UsbCtrl.CloseDevice();
			}

			// ExitThread ends this thread's message loop, which ends the application even if other
			// top-level windows are still open.
			Application.ExitThread();
		}

		/// <summary>
		/// Ctrl+Z with neither Shift nor Alt runs the redo handler, but only while that button is
		/// enabled; SetMenuEnable ties its enabled state to CCmnDef.fRedo.
		/// </summary>
		private void FormMain_KeyUp(object sender, KeyEventArgs e)
		{
			if (redoToolStripButton.Enabled)
			{
				if (e.Shift || e.Alt) return;
				if (e.Control && e.KeyCode == Keys.Z)
				{
					redoToolStripButton_Click(null, null);
					e.Handled = true;
				}
			}
		}
		#endregion

		/// <summary>
		/// Sets simProjecFile and monProjecFile from the INI file, creating the INI with the
		/// default names when it is missing. fNewIni is true only when the INI was just created;
		/// false is returned only after an error message. Example: with no INI, both paths become
		/// the default files in the app data folder and fNewIni is true.
		/// </summary>
		private bool ifExestIniFile(out bool fNewIni)
		{
			simProjecFile = m_AppDataPath + @"\default.spj2";
			monProjecFile = m_AppDataPath + @"\default.mpj2";
			fNewIni = false;

			if (!File.Exists(m_AppDataPath + DEFAULT_INI_FILE_NAME))
			{
				if (MakeIniFile(simProjecFile, monProjecFile))
				{
					fNewIni = true;
					return true;
				}
				string mess = CMultiLang.GetCultureString("ERR_CREATION_PROJECT");
				MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// Any exception while reading is reported as an unreadable project, and the false
			// result makes FormMain_Load exit.
			try
			{
				MyLIB.IniFileReader iniReader = new MyLIB.IniFileReader(m_AppDataPath + DEFAULT_INI_FILE_NAME);
				string simPrf = iniReader.ReadString("Sim", "SimPrf", "default.spj2");
				// A value containing a backslash, or a rooted one, is used as a full path. A bare
				// name is resolved in the app data folder, so "default.spj2" becomes
				// m_AppDataPath + "\default.spj2".
				if (simPrf.Contains(@"\") || Path.IsPathRooted(simPrf)) simProjecFile = simPrf;
				else simProjecFile = m_AppDataPath + @"\" + simPrf;
				string monPrf = iniReader.ReadString("Mon", "MonPrf", "default.mpj2");
				if (monPrf.Contains(@"\") || Path.IsPathRooted(monPrf)) monProjecFile = monPrf;
				else monProjecFile = m_AppDataPath + @"\" + monPrf;
			}
			catch
			{
				string mess = CMultiLang.GetCultureString("ERR_READ_PROJECT");
				MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
        }

		/// <summary>
		/// Rewrites the INI from scratch: the old file is deleted so the append-mode writer starts
		/// empty, and the [Sim] SimPrf and [Mon] MonPrf keys are the ones ifExestIniFile reads
		/// back. Full paths are written, so on reading they are taken as they are. Only IOException
		/// is caught; other exceptions reach the caller.
		/// </summary>
		private bool MakeIniFile(string simFile, string monFile)
		{
			StreamWriter sw = null;
			try
			{
				string iniFilename = m_AppDataPath + DEFAULT_INI_FILE_NAME;
				if (File.Exists(iniFilename)) File.Delete(iniFilename);

				sw = new StreamWriter(iniFilename, true, System.Text.Encoding.GetEncoding("utf-8"));
				sw.WriteLine("");
				sw.WriteLine("[Sim]");
				sw.WriteLine("");
				sw.WriteLine(";Project File of Simulator");
				sw.WriteLine("SimPrf=" + simFile);
				sw.WriteLine("");
				sw.WriteLine("[Mon]");
				sw.WriteLine("");
				sw.WriteLine(";Project File of Monitor");
				sw.WriteLine("MonPrf=" + monFile);
				sw.Close();
			}
			catch (IOException ex)
			{
				if (sw != null) sw.Close();
				string mess = ex.Message + Environment.NewLine + @"プロジェクトファイルの作成に失敗しました。";
				MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		#region 各メニューのイベント
		/// <summary>
		/// ファイルメニュー(File) - 折りたたみ時に表示(Click)
		/// </summary>
		private void autoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Toggles the check; SaveEnvSetting stores it in the project as
			// IsAutoToolStripMenuItem and RestoreEnvSetting sets it again on load.
			if (autoToolStripMenuItem.Checked)
			{
				autoToolStripMenuItem.Checked = false;
			}
			else
			{
				autoToolStripMenuItem.Checked = true;
			}
		}

		/// <summary>
		/// ファイルメニュー(File) - 終了(Click)
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Close runs FormMain_FormClosing, so the running-parts and unsaved-changes prompts
			// still apply.
			Close();
		}

		/// <summary>
		/// With a menu item as sender, switches between simulator and monitor mode; with a null
		/// sender, reloads the current mode's project. Either way it closes all views, restores the
		/// project file of the mode, rebuilds the views on the restored objects, sets the layout
		/// and toolbar, and, with a matching device, sends the mode command and the device
		/// settings.
		/// </summary>
		private void modeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// 現在表示の形態の場合は何もしない
			if (sender != null && CCmnDef.SelectMode == Convert.ToByte(((ToolStripMenuItem)sender).Tag))
			{
				// Picking the mode already shown does nothing.
				return;	// 同じActiveFormをポイントしていると、再起動手前でクラッシュ
			}
			// 形態が変更される場合は先に保存確認を行う
			if (sender != null)
			{
				// The save prompt targets the file of the mode being left, and leaving simulator
				// mode writes its dock layout first. Cancel leaves the mode unchanged.
				string openFile = user_SimProjectFile;
				if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode) openFile = user_MonProjectFile;
				else dockPanel1.SaveAsXml(m_DockPanelFile);

				if (CCmnDef.PROJFS == CCmnDef.Status.Updated)	// プロジェクト情報に変更がある場合は確認メッセージを表示
				{
					string mess = CMultiLang.GetCultureString("MSG_CURRENT_PROJECT") + CMultiLang.GetCultureString("MSG_FILE_CHANGE") + Environment.NewLine + CMultiLang.GetCultureString("MSG_SAVE_CONFIRM") + Environment.NewLine;
					DialogResult result = MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (result == DialogResult.Cancel)
					{
						return;
					}
					else if (result == DialogResult.Yes)
					{
						SaveEnvSetting(openFile, out openFile);
					}
				}
				// The new mode comes from the item's Tag, which SetCaption sets to a CCmnDef.Mode
				// value.
				CCmnDef.SelectMode = Convert.ToByte(((ToolStripMenuItem)sender).Tag);	// メッセージで本当に通知かと勘違いするので場所を移動 
			}

			this.Cursor = Cursors.WaitCursor;
			dockPanel1.Visible = false;
			// 各フォームを閉じて生成し直し
			if (null != m_FormSim && !m_FormSim.IsDisposed)
			{
				// HideOnClose false makes Close remove the view instead of hiding it, so the fresh
				// views built below replace it.
				m_FormSim.HideOnClose = false;
				m_FormSim.Close();
				m_FormSim = null;
			}
			if (null != m_FormFrame && !m_FormFrame.IsDisposed)
			{
				m_FormFrame.HideOnClose = false;
				m_FormFrame.Close();
				m_FormFrame = null;
			}
			if (null != m_FormMon && !m_FormMon.IsDisposed)
			{
				m_FormMon.HideOnClose = false;
				m_FormMon.Close();
				m_FormMon.Dispose();
				m_FormMon = null;
			}

			//環境読込
			if (user_SimProjectFile == null) user_SimProjectFile = simProjecFile;
			// Fall back to the INI defaults when no project has been chosen yet.
			if (user_MonProjectFile == null) user_MonProjectFile = monProjecFile;
			bool fIsCom;
			if (CCmnDef.SelectMode == (byte)CCmnDef.Mode.Simulation)
			{
				//シミュレータ				
				fIsCom = m_UsbCtrl.fIsCom;
				// A failed restore returns with every view closed and the dock panel hidden;
				// m_EnvVer 0 also stops closing from rewriting the INI.
				if (!RestoreEnvSetting(user_SimProjectFile)) 
				{
					m_EnvVer = 0;
					this.Cursor = Cursors.Default;
					return;
				}
				// Mode 0 is simulator and 1 is monitor here; saveToolStripButton_Click reads this
				// value to decide which project path to update.
				m_UsbCtrl.Mode = 0;
				CopyRedoDatas();
				// ショートカットキーを初期化する
				CCmnDef.SetShortcutKeys(m_FrameData.SendFrame);
				// Each view is given the objects now held in the m_* fields, which
				// RestoreEnvSetting has just replaced.
				m_FormSim = new FormSim(this, m_UsbCtrl, m_LogSim, m_SimData, m_SimLoopPoint, m_SimLoopCount, m_EnvSettings);
				m_FormFrame = new FormFrame(this, m_UsbCtrl, m_FrameData, m_EnvSettings);
				m_FormMon = new FormMon(this, m_UsbCtrl, m_LogSettings, m_EnvSettings, this.toolStripStatusLabelLogNum);
				this.dockPanel1.SuspendLayout(true);
				if (File.Exists(m_DockPanelFile))
				{
					// Existing contents are detached, back to front, because LoadFromXml needs a
					// panel with no contents; GetContentFromPersistString then hands it the three
					// new views.
					for (int i = this.dockPanel1.Contents.Count - 1; i >= 0; i--) this.dockPanel1.Contents[i].DockHandler.DockPanel = null;
					this.dockPanel1.LoadFromXml(m_DockPanelFile, m_deserializeDockContent);
					// If several views were saved as auto-hide, the last one tested (the monitor)
					// becomes the active auto-hide content.
					if (CCmnDef.IsAutoHide(m_FormSim.DockState)) this.dockPanel1.ActiveAutoHideContent = m_FormSim;
					if (CCmnDef.IsAutoHide(m_FormFrame.DockState)) this.dockPanel1.ActiveAutoHideContent = m_FormFrame;
					if (CCmnDef.IsAutoHide(m_FormMon.DockState)) this.dockPanel1.ActiveAutoHideContent = m_FormMon;
				}
				else
				{
					for (int i = this.dockPanel1.Contents.Count - 1; i >= 0; i--) this.dockPanel1.Contents[i].DockHandler.DockPanel = null;
					// Without a saved layout: the frame list fills the document area, the
					// simulator docks at the bottom and the monitor on the left at 0.4 of the
					// width.
					this.dockPanel1.DockLeftPortion = 0.4d;
					m_FormFrame.Show(this.dockPanel1, DockState.Document);
					m_FormSim.Show(this.dockPanel1, DockState.DockBottom);
					m_FormMon.Show(this.dockPanel1, DockState.DockLeft);
				}
				this.dockPanel1.ResumeLayout(true, true);
				viewSimulationToolStripMenuItem.Visible = true;
				viewFrameToolStripMenuItem.Visible = true;
				// The View menu checks mirror whether each view ended up hidden after the layout
				// was applied.
				viewSimulationToolStripMenuItem.Checked = !m_FormSim.IsHidden;
				viewFrameToolStripMenuItem.Checked = !m_FormFrame.IsHidden;
				viewMonToolStripMenuItem.Checked = !m_FormMon.IsHidden;
				ShowFileName(CCmnDef.Mode.Simulation, user_SimProjectFile);
			}
			else
			{
				// Monitor mode runs with fIsCom false, which hides the start and stop buttons even
				// with a device attached.
				fIsCom = false;
				if (!RestoreEnvSetting(user_MonProjectFile))
				{
					m_EnvVer = 0;
					this.Cursor = Cursors.Default;
					return;
				}
				m_UsbCtrl.Mode = 1;
				m_FormMon = new FormMon(this, m_UsbCtrl, m_LogSettings, m_EnvSettings, this.toolStripStatusLabelLogNum);
				m_FormMon.Show(this.dockPanel1, DockState.Document);
				viewSimulationToolStripMenuItem.Visible = false;
				viewFrameToolStripMenuItem.Visible = false;
				viewMonToolStripMenuItem.Checked = true;
				//フォームのタイトル設定
				ShowFileName(CCmnDef.Mode.Monitor, user_MonProjectFile);
			}

			openToolStripButton.Enabled = true;
			saveToolStripButton.Enabled = true;
			toolStripSeparator1.Visible = fIsCom;
			startToolStripButton.Visible = fIsCom;
			stopToolStripButton.Visible = fIsCom;

			// Either branch leaves Simulation checked exactly when the mode is simulator: with a
			// device, fIsCom is true only in simulator mode; without one, the mode is tested
			// directly. Monitor always gets the opposite check.
			if (m_UsbCtrl.fIsCom)
			{
				simulationToolStripMenuItem.Checked = fIsCom;
			}
			else
			{
				if (CCmnDef.SelectMode == (byte)CCmnDef.Mode.Simulation) simulationToolStripMenuItem.Checked = true;
				else simulationToolStripMenuItem.Checked = false;
			}
			monitorToolStripMenuItem.Checked = !(simulationToolStripMenuItem.Checked);

			dockPanel1.Visible = true;

			if (!m_UsbCtrl.fIsCom)
			{
				//USB開放
				this.Cursor = Cursors.Default;
				startToolStripButton.Visible = false;
				stopToolStripButton.Visible = false;
			}
			else
			{
				// Device settings are sent only after the mode command is accepted.
				if (CBULIB_APL.CM_LIB_RSP_NOMAL != m_UsbCtrl.SendModeCommand(m_UsbCtrl.Mode))
				{
					this.Cursor = Cursors.Default;
					startToolStripButton.Visible = false;
					stopToolStripButton.Visible = false;

					// The mode command was rejected, so the device settings are not sent and the
					// status bar shows offline.
					CCmnDef.DispErrorMessage(20004, MessageBoxButtons.OK, this);
					toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_OFFLINE");
				}
				else
				{
					//デバイス設定送信
					SetDeviceSetting();
				}
			}
		}

		/// <summary>
		/// Shows the simulator view again if it still exists, or builds a new one docked at the
		/// bottom; when already checked it closes the view. The check is then read back from
		/// Visible, not simply flipped.
		/// </summary>
		private void viewSimulationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!viewSimulationToolStripMenuItem.Checked)
			{
				if (null != m_FormSim && !m_FormSim.IsDisposed)
				{
					m_FormSim.Show(dockPanel1);
				}
				else
				{
					// 形態変更している可能性があるのでコピー
					CopyRedoDatas();
					m_FormSim = new FormSim(this, m_UsbCtrl, m_LogSim, m_SimData, m_SimLoopPoint, m_SimLoopCount, m_EnvSettings);
					m_FormSim.Show(dockPanel1, DockState.DockBottom);
				}
			}
			else
			{
				m_FormSim.Close();
			}
			viewSimulationToolStripMenuItem.Checked = m_FormSim.Visible;
			dockPanel1.Refresh();
		}

		/// <summary>
		/// Same toggle for the frame list; a rebuilt one goes into the document area.
		/// </summary>
		private void viewFrameToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!viewFrameToolStripMenuItem.Checked)
			{
				if (null != m_FormFrame && !m_FormFrame.IsDisposed)
				{
					m_FormFrame.Show(dockPanel1);
				}
				else
				{
					// 形態変更している可能性があるのでコピー
					CopyRedoDatas();
					m_FormFrame = new FormFrame(this, m_UsbCtrl, m_FrameData, m_EnvSettings);
					m_FormFrame.Show(dockPanel1, DockState.Document);
				}
			}
			else
			{
				m_FormFrame.Close();
			}
			viewFrameToolStripMenuItem.Checked = m_FormFrame.Visible;
			dockPanel1.Refresh();
		}

		/// <summary>
		/// Same toggle for the monitor; a rebuilt one docks on the left and shares the status-bar
		/// label that shows the log count.
		/// </summary>
		private void viewMonToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!viewMonToolStripMenuItem.Checked)
			{
				if (null != m_FormMon && !m_FormMon.IsDisposed)
				{
					m_FormMon.Show(dockPanel1);
				}
				else
				{
					m_FormMon = new FormMon(this, m_UsbCtrl, m_LogSettings, m_EnvSettings, toolStripStatusLabelLogNum);
					m_FormMon.Show(dockPanel1, DockState.DockLeft);
				}
			}
			else
			{
				m_FormMon.Close();
			}
			viewMonToolStripMenuItem.Checked = m_FormMon.Visible;
			dockPanel1.Refresh();
		}

		/// <summary>
		/// 設定メニュー(Settings) - デバイス設定(Click)
		/// </summary>
		private void deviceSettingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// デバイス設定画面を起動
			DlgDeviceSettings frm = new DlgDeviceSettings(m_DeviceSetting, CCmnDef.SelectMode);
			// The dialog gets m_DeviceSetting itself and the current mode; on OK, SetDeviceSetting
			// sends whatever m_DeviceSetting now holds, and sends nothing without a matching
			// device.
			if (DialogResult.OK == frm.ShowDialog())
			{
				//デバイス設定送信
				SetDeviceSetting();
			}
			frm.Dispose();
		}

		private void triggerSettingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// トリガ設定画面を起動
			DlgTrigger frm = new DlgTrigger(m_TriggerSetting, CCmnDef.SelectMode);
			// The dialog gets m_TriggerSetting; nothing is sent to the device here, and OK only
			// lets pending messages run.
			if (DialogResult.OK == frm.ShowDialog())
			{
				Application.DoEvents();
			}
			frm.Dispose();
		}

		/// <summary>
		/// ヘルプメニュー(Help) - バージョン情報(Click)
		/// </summary>
		private void versionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// バージョン情報画面を起動
			DlgVersion frm = new DlgVersion(m_FwVer, m_DllVer);
			// Shows the firmware and library strings that OpenDevice filled in, or its error text.
			frm.ShowDialog();
			frm.Dispose();
		}
		#endregion

		#region 各ボタンのイベント(FileとModeはmenustripのイベントと同じなので、そちらにまとめる)
		/// <summary>
		/// Creates a new project file for the current mode: offers to save changes, stops all
		/// sending, asks for a file name, writes default settings there and reloads the mode from
		/// it. Cancel at either prompt leaves the open project as it is.
		/// </summary>
		private void newToolStripButton_Click(object sender, EventArgs e)
		{
			string openFile = user_SimProjectFile;
			if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode) openFile = user_MonProjectFile;

			if (CCmnDef.PROJFS == CCmnDef.Status.Updated)   // プロジェクト情報に変更がある場合は確認メッセージを表示
			{
				string mess = CMultiLang.GetCultureString("MSG_CURRENT_PROJECT") + CMultiLang.GetCultureString("MSG_FILE_CHANGE") + Environment.NewLine + CMultiLang.GetCultureString("MSG_SAVE_CONFIRM") + Environment.NewLine;
				DialogResult result = MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Cancel)
				{
					return;
				}
				else if (result == DialogResult.Yes)
				{
					SaveEnvSetting(openFile, out openFile);
				}
			}

			// 常時送信を停止状態にしておく
			stopToolStripButton_Click(stopToolStripButton, null);

			//ファイル保存ダイアログ
			saveFileDialog1.FileName = string.Empty;
			saveFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
			saveFileDialog1.CheckPathExists = true;
			saveFileDialog1.Title = CMultiLang.GetCultureString("TITLE_DLG_NEW");
			if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode)	// モニタ
			{
				saveFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_MON_PRJ_II");
            }
			else
			{
				saveFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_SIM_PRJ_II");
			}
			saveFileDialog1.FilterIndex = 1;
			if (DialogResult.OK == saveFileDialog1.ShowDialog())
			{
				// Clearing m_EnvSettings makes SaveEnvSetting write default settings, not a copy
				// of the open project, and the mode reload below then loads that new file.
				m_EnvSettings = null;
				string newFilename = saveFileDialog1.FileName;
				if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode) user_MonProjectFile = newFilename;
				else user_SimProjectFile = newFilename;
				
				SaveEnvSetting(newFilename, out newFilename);
				modeToolStripMenuItem_Click(null, null);	// source=nullでmenustripからではないを示す
				CCmnDef.SetRedoDisable();
			}
		}

		//プロジェクトファイルを開く
		private void openToolStripButton_Click(object sender, EventArgs e)
		{
			string openFile = user_SimProjectFile;
			if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode) openFile = user_MonProjectFile;

			if (CCmnDef.PROJFS == CCmnDef.Status.Updated)	// プロジェクト情報に変更がある場合は確認メッセージを表示
			{
				string mess = CMultiLang.GetCultureString("MSG_CURRENT_PROJECT") + CMultiLang.GetCultureString("MSG_FILE_CHANGE") + Environment.NewLine + CMultiLang.GetCultureString("MSG_SAVE_CONFIRM") + Environment.NewLine;
				DialogResult result = MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Cancel)
				{
					return;
				}
				else if (result == DialogResult.Yes)
				{
					// On Yes the current file is saved and the remembered path and title follow
					// any extension change SaveEnvSetting made.
					if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode)
					{
						SaveEnvSetting(openFile, out user_MonProjectFile);
						ShowFileName(CCmnDef.Mode.Monitor, user_MonProjectFile);
					}
					else
					{
						SaveEnvSetting(openFile, out user_SimProjectFile);
						ShowFileName(CCmnDef.Mode.Simulation, user_SimProjectFile);
					}
				}
			}

			// 常時送信を停止状態にしておく
			stopToolStripButton_Click(stopToolStripButton, null);

			//ファイルダイアログ
			openFileDialog1.FileName = string.Empty;
			openFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
			openFileDialog1.CheckPathExists = true;
			openFileDialog1.Title = CMultiLang.GetCultureString("TITLE_DLG_OPEN");
			if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode)	// モニタ
			{
				openFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_MON_PRJ");
            }
			else
			{
				openFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_SIM_PRJ");
            }
			openFileDialog1.FilterIndex = 0;
			if (DialogResult.OK == openFileDialog1.ShowDialog())
			{
				// A ".spj" or ".mpj" file is in the old format and is converted into a file with
				// "2" appended, for example "a.spj" becomes "a.spj2"; No at the prompt abandons
				// the open.
				bool convertFile = new[] { ".spj", ".mpj" }.Contains(Path.GetExtension(openFileDialog1.FileName));
				string newFilename = openFileDialog1.FileName;
				if (convertFile)
				{
					newFilename += "2";
					string mess = string.Format(CMultiLang.GetCultureString("MSG_CONV_NEW_PRJ"), newFilename);
					if (DialogResult.No == MessageBox.Show(mess, CMultiLang.GetCultureString("TITLE_DLG_OPEN"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						return;
					}
				}

				string filename = openFileDialog1.FileName;
				m_EnvSettings.WorkDirectory = Path.GetDirectoryName(filename);
				// The old file is read first and then written under the new name. If the restore
				// returns false, the remembered path is not changed and the mode reload below
				// opens the previous project again.
				if (RestoreEnvSetting(filename))
				{
					if (convertFile)
					{
						this.Cursor = Cursors.WaitCursor;

						filename = newFilename;
						m_EnvSettings.WorkDirectory = Path.GetDirectoryName(filename);
						// Marking the settings as the current version and using the new extension
						// keeps SaveEnvSetting from asking about the old format.
						m_EnvSettings.EnvVer = CEnvSettings.ENV_VERSION_VICSIM_II;
						SaveEnvSetting(filename, out filename);
						this.Cursor = Cursors.Default;
					}

					if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode)	// モニタ
					{
						user_MonProjectFile = filename;
						ShowFileName(CCmnDef.Mode.Monitor, user_MonProjectFile);
					}
					else
					{
						user_SimProjectFile = filename;
						ShowFileName(CCmnDef.Mode.Simulation, user_SimProjectFile);
					}
				}
				// Rebuilds the views on the restored objects and sends the device settings for the
				// opened project.
				modeToolStripMenuItem_Click(null, null);	// source=nullでmenustripからではないを示す
				CCmnDef.SetRedoDisable();
			}
		}

		//プロジェクトファイルを上書き保存
		private void oversaveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Saves to the current path of the mode; SaveEnvSetting may turn ".spj" into ".spj2",
			// and the path and title follow it.
			Cursor = Cursors.WaitCursor;
			if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode)	// モニタ
			{
				SaveEnvSetting(user_MonProjectFile, out user_MonProjectFile);
				ShowFileName(CCmnDef.Mode.Monitor, user_MonProjectFile);
			}
			else
			{
				SaveEnvSetting(user_SimProjectFile, out user_SimProjectFile);
				ShowFileName(CCmnDef.Mode.Simulation, user_SimProjectFile);
			}
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Save As: writes the open project under a new name in the current format, then makes that
		/// file the mode's project.
		/// </summary>
		private void saveToolStripButton_Click(object sender, EventArgs e)
		{
			//ファイル保存ダイアログ
			saveFileDialog1.FileName = string.Empty;
			saveFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
			saveFileDialog1.CheckPathExists = true;
			saveFileDialog1.Title = CMultiLang.GetCultureString("TITLE_DLG_SAVE");
			if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode)	// モニタ
			{
				saveFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_MON_PRJ_II");
            }
			else
			{
				saveFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_SIM_PRJ_II");
			}
			if (DialogResult.OK == saveFileDialog1.ShowDialog())
			{
				this.Cursor = Cursors.WaitCursor;
				string filename = saveFileDialog1.FileName;
				m_EnvSettings.WorkDirectory = Path.GetDirectoryName(filename);
				m_EnvSettings.EnvVer = CEnvSettings.ENV_VERSION_VICSIM_II;
				SaveEnvSetting(filename, out filename);

				// The path to update is chosen by m_UsbCtrl.Mode, which
				// modeToolStripMenuItem_Click sets to 0 in simulator mode.
				if (m_UsbCtrl.Mode == 0)
				{
					user_SimProjectFile = filename;
					ShowFileName(CCmnDef.Mode.Simulation, user_SimProjectFile);
				}
				else
				{
					user_MonProjectFile = filename;
					ShowFileName(CCmnDef.Mode.Monitor, user_MonProjectFile);
				}
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// ファイル表示ダイアログを開く
		/// </summary>
		private void displayToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shows the full path of the open project, while the title bar shows only its file
			// name.
			string filename = CMultiLang.GetCultureString("MSG_CURRENT_PROJECT") + Environment.NewLine + Environment.NewLine;
			if ((byte)CCmnDef.Mode.Monitor == CCmnDef.SelectMode)	// モニタ
			{
				filename += user_MonProjectFile + Environment.NewLine;
			}
			else
			{
				filename += user_SimProjectFile + Environment.NewLine;
			}
			MessageBox.Show(this, filename, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void startToolStripButton_Click(object sender, EventArgs e)
		{
			// Loop points must be both set or both -1; for example Start 5 with End -1 is refused
			// with ERR_LOOP_POINT before anything is sent.
			if ((-1 != m_SimLoopPoint.Start && -1 == m_SimLoopPoint.End)
				|| (-1 == m_SimLoopPoint.Start && -1 != m_SimLoopPoint.End))
			{
				CCmnDef.DispMessage(CMultiLang.GetCultureString("ERR_LOOP_POINT"), MessageBoxButtons.OK, MessageBoxIcon.Error, this.ParentForm);
				return;
			}

			// Start protocol: save fError, preset it to true and ErrorNo to CM_LIB_RSP_NOMAL, then
			// send WM_CYCLIC_START synchronously. A child form that fails leaves a different
			// ErrorNo, and the next form is started only while ErrorNo is still CM_LIB_RSP_NOMAL.
			// The order is monitor, simulator, then frame.
			bool fErrorSaved = CCmnDef.fError;	//このフラグはメッセージで使用されえるかもしれないので
			CCmnDef.fError = true;				//エラー発生しない想定で実施(☆)
			CCmnDef.ErrorNo = CBULIB_APL.CM_LIB_RSP_NOMAL;

			// A hidden or closed view is shown or rebuilt first so it has a live window handle to
			// receive the message.
			if (!viewMonToolStripMenuItem.Checked)
			{
				viewMonToolStripMenuItem_Click(null, null);
			}
			CCmnDef.SendMsg(m_FormMon.Handle.ToInt32(), WM_CYCLIC_START);	// m_fError,m_intErrorについて次の手前で参照されることを想定
			if (CBULIB_APL.CM_LIB_RSP_NOMAL == CCmnDef.ErrorNo)
			{
				if (!viewSimulationToolStripMenuItem.Checked)
				{
					viewSimulationToolStripMenuItem_Click(null, null);
				}
				CCmnDef.SendMsg(m_FormSim.Handle.ToInt32(), WM_CYCLIC_START);
				if (CBULIB_APL.CM_LIB_RSP_NOMAL == CCmnDef.ErrorNo)
				{
					if (!viewFrameToolStripMenuItem.Checked)
					{
						viewFrameToolStripMenuItem_Click(null, null);
					}
					CCmnDef.SendMsg(m_FormFrame.Handle.ToInt32(), WM_CYCLIC_START);
				}
			}
			// Only a full start disables Start and enables Stop. On failure the error is shown
			// with fError cleared, and views already started are not stopped here.
			if (CBULIB_APL.CM_LIB_RSP_NOMAL == CCmnDef.ErrorNo)
			{
				startToolStripButton.Enabled = false;
				stopToolStripButton.Enabled = true;
			}
			else
			{
				CCmnDef.fError = false;	//エラーメッセージ表示時（実際にはここにくることないが）
				CCmnDef.DispErrorMessage(CCmnDef.ErrorNo, MessageBoxButtons.OK, this);
			}
			// fError gets back the value it had before the start.
			CCmnDef.fError = fErrorSaved;	//内容の復元(☆)
		}

		/// <summary>
		/// Sends WM_CYCLIC_STOP to each existing view in the reverse order of starting (frame list,
		/// simulator, monitor). No result is checked, and the buttons always end with Start enabled
		/// and Stop disabled.
		/// </summary>
		private void stopToolStripButton_Click(object sender, EventArgs e)
		{
			// m_fError,m_intErrorについて次の手前で参照されることを想定
			bool fErrorSaved = CCmnDef.fError;	//このフラグはメッセージで使用されえるかもしれないので
			CCmnDef.fError = true;				//エラー発生しない想定で実施(☆)
			CCmnDef.ErrorNo = CBULIB_APL.CM_LIB_RSP_NOMAL;

			if ((null != m_FormFrame) && !m_FormFrame.IsDisposed)
			{
				CCmnDef.SendMsg(m_FormFrame.Handle.ToInt32(), WM_CYCLIC_STOP);
			}
			if ((null != m_FormSim) && !m_FormSim.IsDisposed)
			{
				CCmnDef.SendMsg(m_FormSim.Handle.ToInt32(), WM_CYCLIC_STOP);
			}
			if ((null != m_FormMon) && !m_FormMon.IsDisposed)
			{
				CCmnDef.SendMsg(m_FormMon.Handle.ToInt32(), WM_CYCLIC_STOP);
			}

			startToolStripButton.Enabled = true;
			stopToolStripButton.Enabled = false;
			CCmnDef.fError = fErrorSaved;	//内容の復元(☆)
		}

		private void redoToolStripButton_Click(object sender, EventArgs e)
		{
		}
		#endregion
		
		#region Windowsメッセージ処理
		//ウィンドウﾌﾟﾛｼｰｼﾞｬ
		protected override void WndProc(ref Message m)
		{
			// Handles the private messages; every message then goes on to base.WndProc, except
			// WM_USB_CANCEL while Stop is disabled, which returns early.
			switch (m.Msg)
			{
				case WM_USB_DETACHED:
					toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_OFFLINE");
					break;

				case WM_USB_CANCEL:					// ESCキーが押されたらすべてのプロセスを停止させる。
					// With Stop disabled the message is dropped and base.WndProc is skipped.
					if (!stopToolStripButton.Enabled) return;
					stopToolStripButton_Click(null, null);
					break;

				case WM_MENU_ENABLE:
					SetMenuEnable(true);
					break;
				// Data-change and modification notices are relayed to the simulator and frame list
				// only, not to the monitor.
				case WM_READ_DATA_CHANGED:
					if ((null != m_FormSim) && !m_FormSim.IsDisposed)
					{
						CCmnDef.SendMsg(m_FormSim.Handle.ToInt32(), WM_READ_DATA_CHANGED);
                    }
					if ((null != m_FormFrame) && !m_FormFrame.IsDisposed)
					{
						CCmnDef.SendMsg(m_FormFrame.Handle.ToInt32(), WM_READ_DATA_CHANGED);
                    }
					break;
				case WM_SIM_MODIFIED:
					if ((null != m_FormSim) && !m_FormSim.IsDisposed)
					{
						CCmnDef.SendMsg(m_FormSim.Handle.ToInt32(), WM_SIM_MODIFIED);
					}
					if ((null != m_FormFrame) && !m_FormFrame.IsDisposed)
					{
						CCmnDef.SendMsg(m_FormFrame.Handle.ToInt32(), WM_SIM_MODIFIED);
					}
					break;

				case WM_EVENT_RECEIVED:   // フォームモニタイベント受信
					MonRun();
					break;
				// Any start notice marks the status bar as running. The buttons change only while
				// Start is still enabled: with all four parts running Start is disabled, otherwise
				// both stay enabled so the remaining parts can be started or all stopped.
				case WM_CYCLIC_STARTED:
				case WM_CYCLIC_SEND_STARTED:
				case WM_CYCLIC_RES_STARTED:
					toolStripStatusLabel1.ForeColor = Color.Black;
					toolStripStatusLabel1.Text = "";
					toolStripStatusLabel2.ForeColor = Color.White;
					toolStripStatusLabel2.BackColor = Color.DarkGreen;
					toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_RUNNING");
					if (startToolStripButton.Enabled)
					{
						if (CCmnDef.SimRunning && CCmnDef.LogRunning && CCmnDef.ResRunning && CCmnDef.SendRunning)
						{
							SetMenuEnable(false);
							startToolStripButton.Enabled = false;
							stopToolStripButton.Enabled = true;
						}
						else
						{
							SetMenuEnable(false);
							startToolStripButton.Enabled = true;
							stopToolStripButton.Enabled = true;
						}
					}
					break;
				// Any stop notice is acted on only while Stop is enabled; once all four running
				// flags are false the bar shows online and the menus and Start come back,
				// otherwise both buttons stay enabled.
				case WM_CYCLIC_STOPPED:
				case WM_CYCLIC_SEND_STOPPED:
				case WM_CYCLIC_RES_STOPPED:
					if (stopToolStripButton.Enabled)
					{
						if (!CCmnDef.SimRunning && !CCmnDef.LogRunning && !CCmnDef.ResRunning && !CCmnDef.SendRunning)
						{
							toolStripStatusLabel2.ForeColor = Color.Black;
							toolStripStatusLabel2.BackColor = SystemColors.Control;
							toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_ONLINE");
							SetMenuEnable(true);
							startToolStripButton.Enabled = true;
							stopToolStripButton.Enabled = false;
						}
						else
						{
							SetMenuEnable(false);
							startToolStripButton.Enabled = true;
							stopToolStripButton.Enabled = true;
						}
					}
					break;
				// The views report their own closing so the matching View menu item is unchecked.
				case WM_SIM_CLOSE:
					viewSimulationToolStripMenuItem.Checked = false;
					break;
				case WM_FRAME_CLOSE:
					viewFrameToolStripMenuItem.Checked = false;
					break;
				case WM_MON_CLOSE:
					viewMonToolStripMenuItem.Checked = false;
					break;

				case WM_FRAME_VIEWSHOW:
					viewSimulationToolStripMenuItem.Checked = true;
					break;

				// The save notice reaches the simulator and frame list only, while the undo notice
				// below also reaches the monitor.
				case WM_VALUE_SAVE:
					if ((null != m_FormSim) && !m_FormSim.IsDisposed)
					{
						CCmnDef.SendMsg(m_FormSim.Handle.ToInt32(), WM_FORM_SAVE);
					}
					if ((null != m_FormFrame) && !m_FormFrame.IsDisposed)
					{
						CCmnDef.SendMsg(m_FormFrame.Handle.ToInt32(), WM_FORM_SAVE);
					}
					break;
				case WM_VALUE_UNDO:
					if ((null != m_FormSim) && !m_FormSim.IsDisposed)
					{
						CCmnDef.SendMsg(m_FormSim.Handle.ToInt32(), WM_FORM_UNDO);
					}
					if ((null != m_FormFrame) && !m_FormFrame.IsDisposed)
					{
						CCmnDef.SendMsg(m_FormFrame.Handle.ToInt32(), WM_FORM_UNDO);
                    }
					if ((null != m_FormMon) && !m_FormMon.IsDisposed)
					{
						CCmnDef.SendMsg(m_FormMon.Handle.ToInt32(), WM_FORM_UNDO);
					}
					break;

				case WM_FORMMON_SETSTATUS:
					// lParam is marshalled into a CCmnDef.ERROR_MSG and its lpData text is shown
					// in red; the connection label shows dashes while CCmnDef.fDevExist is set,
					// otherwise offline.
					CCmnDef.ERROR_MSG errMsg = (CCmnDef.ERROR_MSG)m.GetLParam(typeof(CCmnDef.ERROR_MSG));

					toolStripStatusLabel1.ForeColor = Color.Red;
					toolStripStatusLabel1.Text = errMsg.lpData;
					toolStripStatusLabel2.ForeColor = Color.Black;
					toolStripStatusLabel2.BackColor = SystemColors.Control;
					if (CCmnDef.fDevExist)
					{
						toolStripStatusLabel2.Text = "------";
					}
					else
					{
						toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_OFFLINE");
					}
					break;

				// Unplug: closes an open device, shows offline, then stops any running parts,
				// reloads the mode so the views stop using the device, and tells the user.
				case WM_DEVICE_DETACHED:	// 着脱イベント
					if (!m_DeviceChanging)
					{
						bool fClosed = false;

						// The flag covers the close and status steps and is cleared before the
						// stop, the mode reload and the message box, which runs its own message
						// loop, so later device notices are handled normally.
						m_DeviceChanging = true;

						//USB接続あり
						if (m_UsbCtrl != null && m_UsbCtrl.fIsOpened)
						{
							//USB開放
							m_UsbCtrl.CloseDevice();
							CCmnDef.fDevExist = false;
							this.Cursor = Cursors.Default;
							startToolStripButton.Visible = false;
							stopToolStripButton.Visible = false;

							fClosed = true;
						}

						//情報表示
						toolStripStatusLabel1.ForeColor = Color.Red;
						toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_OFFLINE");
						toolStripStatusLabel1.Text = CMultiLang.GetCultureString("MSG_DEVICE_DISCONNECTED");

						m_DeviceChanging = false;

						if (fClosed)
						{
							//送受信ループ中ならそれを停止する
							if (stopToolStripButton.Enabled)
							{
								stopToolStripButton_Click(null, null);
							}

							// 中身の動作を止める為再度モード選択処理を実施する
							modeToolStripMenuItem_Click(null, null);
							// Sent to this form itself, so WndProc runs the stop handler again if
							// Stop is still enabled.
							CCmnDef.SendMsg(this.Handle.ToInt32(), WM_USB_CANCEL);
							MessageBox.Show(this,
								CMultiLang.GetCultureString("MSG_DEVICE_DISCONNECTED"),
								CMultiLang.GetCultureString("TITLE_APP"),
								MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					break;

				case WM_DEVICE_ATTACHED:	// 着脱イベント
					if (!m_DeviceChanging)
					{
						bool fOpened = false;

						m_DeviceChanging = true;

						if (m_UsbCtrl != null && !m_UsbCtrl.fIsOpened)
						{
							// OpenDevice returns 0 even when a different device answers, so this
							// also runs then; InitSetting reloads the mode and sends the settings
							// only if OpenDevice set fIsCom.
							if (OpenDevice() == 0)
							{
								toolStripStatusLabel1.Text = string.Empty;
								InitSetting();
								fOpened = true;
							}

						}

						m_DeviceChanging = false;

						if (fOpened)
						{
							MessageBox.Show(this,
								CMultiLang.GetCultureString("MSG_DEVICE_CONNECTED"),
								CMultiLang.GetCultureString("TITLE_APP"),
								MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					break;
			}
			// DefWndProcを呼ぶ
			base.WndProc(ref m);
		}
		#endregion

		/// <summary>
		/// ファイルパスを設定する
		/// </summary>
		private void SetFilePath()
		{
			//ユーザーズドキュメントパス（アプリ設定保存用ファイル）
			m_AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + APP_PATH;
			// A failure to create the folder is ignored here; the INI and project writes that
			// follow report their own errors.
			if (!Directory.Exists(m_AppDataPath))
			{
				try
				{
					Directory.CreateDirectory(m_AppDataPath);
				}
				catch (System.Exception)
				{
				}
			}
			// The dock layout lives beside the INI file in the same app data folder.
			m_DockPanelFile = m_AppDataPath + DOCK_PANEL_NAME;
		}

		/// <summary>
		/// フォームの初期設定
		/// </summary>
		private void SetCaption()
		{
			//メインフォーム
			this.dockPanel1.Dock = DockStyle.Fill;
			// Sets the idle layout before any project loads: the dock panel fills the form, with
			// the bottom dock at half the height and the left dock at 0.4 of the width, and stays
			// hidden until a mode is set up.
			this.dockPanel1.DockBottomPortion = 0.5;
			this.dockPanel1.DockLeftPortion = 0.4;
			this.dockPanel1.DockBackColor = Color.FromKnownColor(KnownColor.AppWorkspace);
			this.dockPanel1.DefaultFloatWindowSize = new System.Drawing.Size(650, 500);
			this.dockPanel1.Visible = false;

			//ファイルダイアログ
			openFileDialog1.FileName = string.Empty;
			saveFileDialog1.FileName = string.Empty;

			//モード
			this.simulationToolStripMenuItem.Tag = CCmnDef.Mode.Simulation;
			// modeToolStripMenuItem_Click reads these Tags back with Convert.ToByte and compares
			// them with CCmnDef.SelectMode.
			this.monitorToolStripMenuItem.Tag = CCmnDef.Mode.Monitor;

			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			// Save is off and start, stop and redo are hidden until a project loads and a matching
			// device is found.
			this.saveToolStripButton.Enabled = false;

			this.toolStripSeparator1.Visible = false;
			this.startToolStripButton.Visible = false;
			this.startToolStripButton.Enabled = true;
			this.stopToolStripButton.Visible = false;
			this.stopToolStripButton.Enabled = false;
			this.redoToolStripButton.Visible = false;
			this.redoToolStripButton.Enabled = false;

			// Spring lets the message label take the width left over by the fixed-width labels.
			this.toolStripStatusLabel1.Spring = true;
			this.toolStripStatusLabel1.TextAlign = ContentAlignment.MiddleLeft;
			this.toolStripStatusLabel1.Text = string.Empty;

			this.toolStripStatusLabel2.AutoSize = false;
			this.toolStripStatusLabel2.TextAlign = ContentAlignment.MiddleLeft;
			this.toolStripStatusLabel2.Text = string.Empty;
			this.toolStripStatusLabel2.Width = 80;

			this.toolStripStatusLabel3.AutoSize = this.toolStripStatusLabel2.AutoSize;
			this.toolStripStatusLabel3.TextAlign = this.toolStripStatusLabel2.TextAlign;
			this.toolStripStatusLabel3.Text = string.Empty;
			this.toolStripStatusLabel3.Width = STATUS_MIN_WIDTH;

			this.toolStripStatusLabelLogNum.AutoSize = this.toolStripStatusLabel2.AutoSize;
			this.toolStripStatusLabelLogNum.TextAlign = this.toolStripStatusLabel2.TextAlign;
			this.toolStripStatusLabelLogNum.Text = string.Empty;
			this.toolStripStatusLabelLogNum.Width = STATUS_MIN_WIDTH;

			this.toolStripStatusSeparator1.Margin = new Padding(5, 0, 5, 0);
			this.toolStripStatusSeparator2.Margin = new Padding(5, 0, 5, 0);
			this.toolStripStatusSeparator3.Margin = new Padding(5, 0, 5, 0);
		}

		/// <summary>
		/// Loads a project into the m_* fields and returns false only when the user refuses a
		/// replacement. CEnvSettings.RestoreEnvSetting reports success as its result and the file
		/// version or an error code through m_EnvVer, and each code has its own branch below.
		/// </summary>
		private bool RestoreEnvSetting(string filename)
		{
			if (CEnvSettings.RestoreEnvSetting(filename, ref m_EnvVer, out m_EnvSettings))
			{
				// The current and the old file version are both accepted and their objects taken
				// over; SaveEnvSetting decides later whether the old format needs converting.
				if (CEnvSettings.ENV_VERSION_VICSIM_II == m_EnvVer)	// 復元したファイルバージョンが最新
				{
					m_DeviceSetting = m_EnvSettings.DeviceSetting;
					m_TriggerSetting = m_EnvSettings.TriggerSetting;
					m_LogSettings = m_EnvSettings.LogSettings;
					m_FrameData = m_EnvSettings.FrameData;
					m_SimData = m_EnvSettings.SimData;
					m_SimLoopPoint = m_EnvSettings.SimLoopPoint;
					m_SimLoopCount = m_EnvSettings.SimLoopCount;
					oversaveToolStripMenuItem.Enabled = true;		// 上書き保存 有効化
					saveToolStripButton.Enabled = true;
				}
				else if (CEnvSettings.ENV_VERSION_VICSIM == m_EnvVer) // 古いファイルバージョン
				{
					m_DeviceSetting = m_EnvSettings.DeviceSetting;
					m_TriggerSetting = m_EnvSettings.TriggerSetting;
					m_LogSettings = m_EnvSettings.LogSettings;
					m_FrameData = m_EnvSettings.FrameData;
					m_SimData = m_EnvSettings.SimData;
					m_SimLoopPoint = m_EnvSettings.SimLoopPoint;
					m_SimLoopCount = m_EnvSettings.SimLoopCount;
					oversaveToolStripMenuItem.Enabled = true;		// 上書き保存 有効化
					saveToolStripButton.Enabled = true;
				}
				else
				{
					// Any other version asks whether to go on; on Yes the loaded settings are kept
					// in m_EnvSettings but the m_* fields still hold the previous objects.
					string mess = CMultiLang.GetCultureString("MSG_PROJECT_OLD") + Environment.NewLine + Environment.NewLine + CMultiLang.GetCultureString("MSG_NEWPRO_CONFIRM");
					if (MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						return false;
					}
				}
				// 環境設定に依存する設定 
				autoToolStripMenuItem.Checked = m_EnvSettings.IsAutoToolStripMenuItem;
			}
			else if (-1 == m_EnvVer)	// 読み込みエラー
			{
				// Read error: device settings fall back to the mode's defaults, a pop-up names the
				// file, and the default project in the app data folder is restored if present or
				// else written from fresh defaults. m_EnvVer is then treated as the current
				// version.
				m_DeviceSetting = new CDeviceSetting((CCmnDef.Mode)CCmnDef.SelectMode);
				string mess = CMultiLang.GetCultureString("ERR_READ_PROJECT") + Environment.NewLine + Environment.NewLine + filename + CMultiLang.GetCultureString("MSG_USE_DEFAUL");
				CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_APP"), mess, 500, 3000, 500);
				if ((byte)CCmnDef.Mode.Simulation == CCmnDef.SelectMode)	// シミュレータ
				{
					user_SimProjectFile = m_AppDataPath + @"\default.spj2";
					if (File.Exists(user_SimProjectFile)) RestoreEnvSetting(user_SimProjectFile);
					else
					{
						m_EnvSettings = new CEnvSettings((CCmnDef.Mode)CCmnDef.SelectMode);
						SaveEnvSetting(user_SimProjectFile, out user_SimProjectFile);
					}
				}
				else
				{
					user_MonProjectFile = m_AppDataPath + @"\default.mpj2";
					if (File.Exists(user_MonProjectFile)) RestoreEnvSetting(user_MonProjectFile);
					else
					{
						m_EnvSettings = new CEnvSettings((CCmnDef.Mode)CCmnDef.SelectMode);
						SaveEnvSetting(user_MonProjectFile, out user_MonProjectFile);
					}
				}
				m_EnvVer = CEnvSettings.ENV_VERSION_VICSIM_II;
				CenterToScreen();
			}
			else if (-2 == m_EnvVer)	// 旧バージョン. 起動できない環境設定ファイル
			{
				// Unusable file: on Yes it is rewritten through SaveEnvSetting from m_EnvSettings,
				// or from defaults when that is null, and m_EnvVer is treated as current; No makes
				// the restore fail.
				string mess = CMultiLang.GetCultureString("MSG_PROJECT_INVALID") + Environment.NewLine + Environment.NewLine + CMultiLang.GetCultureString("MSG_NEWPRO_CONFIRM");
				if (MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return false;
				}
				SaveEnvSetting(filename, out filename);
				m_EnvVer = CEnvSettings.ENV_VERSION_VICSIM_II;
				CenterToScreen();
			}
			else if (-3 == m_EnvVer)	// 復元がうまく機能しないxmlファイル
			{
				string mess = Environment.NewLine + Environment.NewLine + CMultiLang.GetCultureString("MSG_NEWPRO_CONFIRM");
				if (MessageBox.Show(this, mess, CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return false;
				}
				SaveEnvSetting(filename, out filename);
				m_EnvVer = CEnvSettings.ENV_VERSION_VICSIM_II;
				CenterToScreen();
			}
			else
			{
				// Other codes only re-centre the window and count as success.
				CenterToScreen();
			}
			return true;
		}

		/// <summary>
		/// Writes the open project to filename and returns true on success, with the path actually
		/// used in newfilename. newfilename keeps the input until the write succeeds, so callers
		/// that pass their own path field as the out argument keep it on failure.
		/// </summary>
		private bool SaveEnvSetting(string filename, out string newfilename)
		{
			newfilename = filename;
			CEnvSettings envSettings = m_EnvSettings;
			// With no project loaded, a default CEnvSettings is written; it is not stored in
			// m_EnvSettings, and the m_* objects are not copied into it.
			if (envSettings == null)
			{
				envSettings = new CEnvSettings((CCmnDef.Mode)CCmnDef.SelectMode);
				autoToolStripMenuItem.Checked = true;
			}
			else
			{
				// Old-version settings or an old extension need consent: No returns false; "a.spj"
				// becomes "a.spj2" and "a.mpj" becomes "a.mpj2"; old-version settings under any
				// other extension return false after Yes.
				if (CEnvSettings.ENV_VERSION_VICSIM == envSettings.EnvVer || Path.GetExtension(filename) == ".spj" || Path.GetExtension(filename) == ".mpj")	// 旧バージョンファイル形式で保存
				{
					if (DialogResult.Yes != MessageBox.Show(this, CMultiLang.GetCultureString("MSG_OLD_PRJ_FILE"), CMultiLang.GetCultureString("TITLE_PRJ_SAVE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						return false;
					}
					else if (Path.GetExtension(filename) == ".spj")
					{
						filename = Path.ChangeExtension(filename, ".spj2");
					}
					else if (Path.GetExtension(filename) == ".mpj")
					{
						filename = Path.ChangeExtension(filename, ".mpj2");
					}
					else return false;
				}
				envSettings.IsAutoToolStripMenuItem = autoToolStripMenuItem.Checked;
				envSettings.DeviceSetting = m_DeviceSetting;
				envSettings.TriggerSetting = m_TriggerSetting;
				// The monitor view's m_LogSettings replaces the field first so its current log
				// options are the ones saved.
				if (null != m_FormMon) m_LogSettings = m_FormMon.m_LogSettings;
				envSettings.LogSettings = m_LogSettings;
				envSettings.FrameData = m_FrameData;
				envSettings.SimData = m_SimData;
				envSettings.SimLoopPoint = m_SimLoopPoint;
				envSettings.SimLoopCount = m_SimLoopCount;
			}

			if (envSettings.SaveEnvSetting(filename))
			{
				newfilename = filename;
				return true;
			}
			return false;
		}

		private UInt32 OpenDevice()
		{
			this.Cursor = Cursors.WaitCursor;
			UInt32 ret = m_UsbCtrl.OpenDevice(this.Handle.ToInt32());
			// A failed open shows the error, stores its text as the firmware string and marks the
			// bar offline.
			if (ret != 0)
			{
				CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
				m_FwVer = CMultiLang.GetCultureString(CCmnDef.GetResStr(ret));
				toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_OFFLINE");
			}
			else
			{
				// DLLバージョン取得
				Int32 ver = 0;
				VicsimInterfacew.GetVersion(ref ver);
				// OSバージョン・デバイスコード取得
				Byte fwMajVer = 0;
				Byte fwMinVer = 0;
				Byte devCode = 0;
				Byte modCode = 0;
				ret = m_UsbCtrl.GetDeviceInfo(ref fwMajVer, ref fwMinVer, ref devCode, ref modCode);
				if (ret != 0)
				{
					CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
					m_FwVer = CMultiLang.GetCultureString(CCmnDef.GetResStr(ret));
					toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_OFFLINE");
				}
				else
				{
					// Versions are printed in hex; for example major 1 and minor 0x10 give
					// "01.10", and a library value of 0x01020304 gives "12.34" from its four low
					// nibbles, one per byte.
					m_FwVer = string.Format("{0:X2}.{1:X2}", fwMajVer, fwMinVer);
					m_DllVer = string.Format("{0:X1}{1:X1}.{2:X1}{3:X1}", (ver >> 24) & 0xf, (ver >> 16) & 0xf, (ver >> 8) & 0xf, ver & 0xf);

					// デバイスコードが ViCSiM以外だったらメッセージを出力して終わる
					if (devCode == 0 && modCode == 0)
					{
						// Only zero device and module codes count as a matching device, and only
						// then is fIsCom set, which enables start, stop and the settings transfer.
						// Any other code shows error 10000, but ret stays 0.
						toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_ONLINE");
						m_UsbCtrl.fIsCom = true;
					}
					else
					{
						// ｴﾗｰ：接続デバイスが異なります。
						CCmnDef.DispErrorMessage(10000, MessageBoxButtons.OK, this);
						toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_OFFLINE");
					}
				}
			}
			this.Cursor = Cursors.Default;

			// Returns the status of the last device call made, 0 when the open and the info query
			// both succeeded.
			return ret;
		}

		private bool InitSetting()
		{
			// SelectMode 0 means no mode yet, so DlgSelect is shown; cancelling it makes
			// FormMain_Load exit and stops the dock layout from being saved on close.
			if (CCmnDef.SelectMode == 0)
			{
				DlgSelect dlg = new DlgSelect();
				if (DialogResult.OK != dlg.ShowDialog())
				{
					saveDock = false;	// 通信モード以外だったら保存しない
					return false;
				}
			}

			// Fresh device settings for the mode; RestoreEnvSetting replaces them when the project
			// holds its own.
			m_DeviceSetting = new CDeviceSetting((CCmnDef.Mode)CCmnDef.SelectMode);
			modeToolStripMenuItem_Click(null, new EventArgs());

			return true;
		}

		private void SetDeviceSetting()
		{
			if (!m_UsbCtrl.fIsCom)
			{
				return;
			}
			
			//シミュレーターのオモード、USB-Sigの接続されているデバイス情報を設定する
			this.Cursor = Cursors.WaitCursor;
			UInt32 ret;
			bool isSendError = false;
			String strCAN = String.Empty;
			String strLIN = String.Empty;

			// Sends the CAN bit rate for channels 0 and 1 and builds the label text, for example
			// "CAN0:500k / CAN1:250k". A failure breaks out, so a failure on channel 1 leaves just
			// channel 0 in the text and the code goes on.
			for (uint ch = 0; ch < 2; ch++)
			{
				//ボーレート値を送信
				ret = m_UsbCtrl.SendComCommand((byte)ch, m_DeviceSetting.CanSetting[(int)ch], m_UsbCtrl.Mode);
				if (ret != CBULIB_APL.CM_LIB_RSP_NOMAL)
				{
					CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
					toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_OFFLINE");
					break;
				}
				if (String.Empty != strCAN) strCAN += " / ";
				strCAN += CCmnDef.CH_TYPE[(int)ch] + ":" + CCanSetting.BAUDRATE[(int)m_DeviceSetting.CanSetting[(int)ch].baudrate];
			}

			// Empty text means channel 0 failed, so the label width is reset and nothing more is
			// sent.
			if (String.Empty == strCAN)
			{
				toolStripStatusLabel3.Width = STATUS_MIN_WIDTH;
				this.Cursor = Cursors.Default;
				return;
			}
			toolStripStatusLabel3.Text = strCAN;

			// LIN channels follow the same pattern, with the same early return when channel 0
			// fails.
			for (uint ch = 0; ch < 2; ch++)
			{
				//ボーレート値を送信
				ret = m_UsbCtrl.SendComCommand((byte)ch, m_DeviceSetting.LinSetting[(int)ch]);
				if (ret != CBULIB_APL.CM_LIB_RSP_NOMAL)
				{
					CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
					m_FwVer = CMultiLang.GetCultureString(CCmnDef.GetResStr(ret));
					toolStripStatusLabel2.Text = CMultiLang.GetCultureString("STATUS_OFFLINE");
					break;
				}
				if (String.Empty != strLIN) strLIN += " / ";
				// LIN names use the CH_TYPE entries from LIN_CH on. The label ends as "CAN0 / CAN1 |
				// LIN0 / LIN1", each part a channel name and baud rate.
				strLIN += CCmnDef.CH_TYPE[(int)ch + CCmnDef.LIN_CH] + ":" + CLinSetting.BAUDRATE[(int)m_DeviceSetting.LinSetting[(int)ch].baudrate];
			}

			if (String.Empty == strLIN)
			{
				toolStripStatusLabel3.Width = STATUS_MIN_WIDTH;
				this.Cursor = Cursors.Default;
				return;
			}

			toolStripStatusLabel3.Text = strCAN + " | " + strLIN;
			// Turning AutoSize on and off sizes the label to its new text once, then fixes that
			// width.
			toolStripStatusLabel3.AutoSize = true;
			toolStripStatusLabel3.AutoSize = false;

			// For each CAN channel: ten ID filters, two mask filters, then the enable value; the
			// first failure stops all remaining filter sends, LIN included.
			for (uint ch = 0; ch < 2; ch++)
			{
				// CAN IDフィルタ値を送信
				for (uint idNo = 0; idNo < 10; idNo++)
				{
					ret = m_UsbCtrl.SendIdFilterCommand((byte)ch, (byte)idNo, m_DeviceSetting.CanSetting[(int)ch].filter.idFilter[(int)idNo]);
					if (ret != CBULIB_APL.CM_LIB_RSP_NOMAL)
					{
						CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
						isSendError = true;
						break;
					}
				}
				if (isSendError)
				{
					break;
				}

				// CAN マスクフィルタ値を送信
				for (uint mskNo = 0; mskNo < 2; mskNo++)
				{
					ret = m_UsbCtrl.SendMaskFilterCommand((byte)ch, mskNo, m_DeviceSetting.CanSetting[(int)ch].filter.maskFilter[(int)mskNo]);
					if (ret != CBULIB_APL.CM_LIB_RSP_NOMAL)
					{
						CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
						isSendError = true;
						break;
					}
				}
				if (isSendError)
				{
					break;
				}

				// CAN フィルタの使用有無値を送信
				byte pram = 0;
				// pram is 0 when the filter is off, 1 when on with isIdMode false, and 2 when on
				// with isIdMode true.
				if (m_DeviceSetting.CanSetting[(int)ch].filter.isOn)
					pram = (byte)(1 + Convert.ToByte(m_DeviceSetting.CanSetting[(int)ch].filter.isIdMode));

				ret = m_UsbCtrl.SendFilterCommand((byte)ch, pram);
				if (ret != CBULIB_APL.CM_LIB_RSP_NOMAL)
				{
					CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
					isSendError = true;
					break;
				}
			}

			// LIN filters are sent only when every CAN filter send succeeded; each LIN channel has
			// ten ID filters but a single mask filter.
			if (!isSendError)
			{
				for (uint ch = 0; ch < 2; ch++)
				{
					// LIN IDフィルタ値を送信
					for (uint idNo = 0; idNo < 10; idNo++)
					{
						ret = m_UsbCtrl.SendIdFilterCommand((byte)ch, (byte)idNo, m_DeviceSetting.LinSetting[(int)ch].filter.idFilter[(int)idNo]);
						if (ret != CBULIB_APL.CM_LIB_RSP_NOMAL)
						{
							CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
							isSendError = true;
							break;
						}
					}
					if (isSendError)
					{
						break;
					}

					// LIN マスクフィルタ値を送信
					ret = m_UsbCtrl.SendMaskFilterCommand((byte)ch, m_DeviceSetting.LinSetting[(int)ch].filter.maskFilter);
					if (ret != CBULIB_APL.CM_LIB_RSP_NOMAL)
					{
						CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
						isSendError = true;
						break;
					}

					// LIN フィルタの使用有無値を送信
					byte pram = 0;
					if (m_DeviceSetting.LinSetting[(int)ch].filter.isOn)
						pram = (byte)(1 + Convert.ToByte(m_DeviceSetting.LinSetting[(int)ch].filter.isIdMode));

					// The filter-enable command addresses LIN channels from LIN_CH on, after the two
					// CAN channels.
					ret = m_UsbCtrl.SendFilterCommand((byte)(ch + CCmnDef.LIN_CH), pram);
					if (ret != CBULIB_APL.CM_LIB_RSP_NOMAL)
					{
						CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
						isSendError = true;
						break;
					}
				}
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Enables the commands that must stay off while parts run. With fSend true any of the four
		/// running flags disables them; with false SendRunning is ignored, so for example sending
		/// alone leaves them enabled. Each View item is disabled only while its own part runs.
		/// </summary>
		private void SetMenuEnable(bool fSend)
		{
			bool isEnabled;
			if (fSend)
			{
				isEnabled = !(CCmnDef.SimRunning | CCmnDef.ResRunning | CCmnDef.SendRunning | CCmnDef.LogRunning);
			}
			else
			{
				isEnabled = !(CCmnDef.SimRunning | CCmnDef.ResRunning | CCmnDef.LogRunning);
			}

			if (CCmnDef.SimRunning) viewSimulationToolStripMenuItem.Enabled = false;
			else viewSimulationToolStripMenuItem.Enabled = true;

			if (CCmnDef.LogRunning) viewMonToolStripMenuItem.Enabled = false;
			else viewMonToolStripMenuItem.Enabled = true;

			if (CCmnDef.ResRunning || CCmnDef.SendRunning) viewFrameToolStripMenuItem.Enabled = false;
			else viewFrameToolStripMenuItem.Enabled = true;


			newToolStripMenuItem.Enabled = isEnabled;
			openToolStripMenuItem.Enabled = isEnabled;
			namesaveToolStripMenuItem.Enabled = isEnabled;
			simulationToolStripMenuItem.Enabled = isEnabled;
			monitorToolStripMenuItem.Enabled = isEnabled;
			deviceSettingToolStripMenuItem.Enabled = isEnabled;
			newToolStripButton.Enabled = isEnabled;
			openToolStripButton.Enabled = isEnabled;
			// Redo follows CCmnDef.fRedo only while the other commands are enabled; otherwise it
			// is disabled with them.
			if (isEnabled)
			{
				redoToolStripButton.Enabled = CCmnDef.fRedo;
			}
			else
			{
				redoToolStripButton.Enabled = isEnabled;
			}
		}

		/// <summary>
		/// Maps the type name saved in the dock layout to the live view of that type; any other
		/// string gives null. The views must already exist, which modeToolStripMenuItem_Click
		/// ensures before LoadFromXml.
		/// </summary>
		private IDockContent GetContentFromPersistString(string persistString)
		{
			if (persistString == typeof(FormSim).ToString())
				return m_FormSim;
			else if (persistString == typeof(FormFrame).ToString())
				return m_FormFrame;
			else if (persistString == typeof(FormMon).ToString())
				return m_FormMon;
			else
				return null;
		}

		private void CopyRedoDatas()
		{
		}

		/// <summary>
		/// Starts only the monitor with the same fError and ErrorNo protocol as
		/// startToolStripButton_Click, showing the view first if needed; returns false after
		/// showing the error when the monitor reports one. The toolbar buttons are left to the
		/// start notices in WndProc.
		/// </summary>
		private bool MonRun()
		{
			bool fRes = true;
			bool fErrorSaved = CCmnDef.fError;	//このフラグはメッセージで使用されえるかもしれないので
			CCmnDef.fError = true;				//エラー発生しない想定で実施(☆)
			CCmnDef.ErrorNo = CBULIB_APL.CM_LIB_RSP_NOMAL;

			if (!viewMonToolStripMenuItem.Checked)
			{
				viewMonToolStripMenuItem_Click(null, null);
			}
			CCmnDef.SendMsg(m_FormMon.Handle.ToInt32(), WM_CYCLIC_START);	// m_fError,m_intErrorについて次の手前で参照されることを想定

			if (CBULIB_APL.CM_LIB_RSP_NOMAL != CCmnDef.ErrorNo)
			{
				CCmnDef.fError = false;		//エラーメッセージ表示時（実際にはここにくることないが）
				CCmnDef.DispErrorMessage(CCmnDef.ErrorNo, MessageBoxButtons.OK, this);
				fRes = false;
			}
			CCmnDef.fError = fErrorSaved;	//内容の復元(☆)

			return fRes;
		}

		/// <summary>
		/// Puts the file name after the last backslash into the title with the mode suffix; for
		/// example "C:\work\a.spj2" adds " - a.spj2 ". A name without a backslash gives index -1
		/// and is used whole; any other mode leaves the title unchanged.
		/// </summary>
		private void ShowFileName(CCmnDef.Mode mode,string filename)
		{
			//フォームのタイトル設定
			int i = filename.LastIndexOf('\\');
			string addFName = " - " + filename.Substring(i + 1) + " ";
			if (mode == CCmnDef.Mode.Simulation)
			{
				this.Text = CMultiLang.GetCultureString("TITLE_APP") + addFName + CMultiLang.GetCultureString("TITLE_MODE_SIM");
			}
			else if (mode == CCmnDef.Mode.Monitor)
			{
				this.Text = CMultiLang.GetCultureString("TITLE_APP") + addFName + CMultiLang.GetCultureString("TITLE_MODE_MON");
			}
		}
	}
}
