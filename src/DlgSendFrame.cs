/*
 * Edits one entry of a CFrameData send list in a modal dialog, working on a copy until OK is
 * pressed. The constructor resets a CsType above 1 to 0 on the stored entry and takes a copy with
 * CopySendFrame. It binds the count, wait, interval and label boxes to that copy and gives its
 * Frame to the hosted WPF PkgViewControl. On Load, SetCaption fills the shortcut key list and
 * starts chTimer, whose first tick hooks the frame-type selector to TypeChanged, runs CheckType
 * and stops the timer. OK runs SetFrameData, which updates the shared CCmnDef.ShortcutKeys table
 * and stores the copy back at the same index; Cancel stores nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace ViCSiM
{
	/// <summary>
	/// DlgSendFrame の概要の説明です。
	/// </summary>
	public class DlgSendFrame : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared frame store; it is written only by SetFrameData, through SetSendFrame at m_Index.
		/// </summary>
		private CFrameData m_FrameData;
		/// <summary>
		/// Working copy from CopySendFrame; the data bindings and pkgViewControl edit this object,
		/// so edits reach m_FrameData only when SetFrameData runs.
		/// </summary>
		private CFrameData.SEND_FRAME m_SendFrame;
		/// <summary>
		/// Zero-based position of the edited entry; the title shows it plus one.
		/// </summary>
		private int m_Index;
		/// <summary>
		/// Shortcut key index the entry held when the dialog opened. SetCaption uses it to keep
		/// that key selectable, and SetFrameData uses it to release the key in
		/// CCmnDef.ShortcutKeys.
		/// </summary>
		private int m_Keys;
		/// <summary>
		/// Container that owns chTimer; it is disposed in Dispose(bool).
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.GroupBox groupBoxCmn;
		/// <summary>
		/// Visible shortcut selector holding only text items: the first entry of KEYS_STR plus the
		/// keys that are still free.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxKeys;
		private System.Windows.Forms.Label labelKeys;
		private System.Windows.Forms.GroupBox groupBoxCont;
		private System.Windows.Forms.Label labelCntUt;
		private System.Windows.Forms.Label labelIntUt;
		private System.Windows.Forms.Label labelInterval;
		/// <summary>
		/// Hidden full copy of KEYS_STR, used only to map between a key index and its display text.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxKeysList;
		private System.Windows.Forms.CheckBox checkBoxCount;
		/// <summary>
		/// Hosts the WPF pkgViewControl inside this WinForms dialog.
		/// </summary>
		private System.Windows.Forms.Integration.ElementHost elementHost;
		private PkgViewControl pkgViewControl;
		/// <summary>
		/// One-shot timer; its first tick runs the frame-type setup and then stops it.
		/// </summary>
		private System.Windows.Forms.Timer chTimer;
		private System.Windows.Forms.TextBox textBoxLabel;
		private System.Windows.Forms.Label labelLabel;
		private System.Windows.Forms.TextBox textBoxInterval;
		private System.Windows.Forms.TextBox textBoxCount;
		private System.Windows.Forms.TextBox textBoxWait;
		private System.Windows.Forms.Label labelWaitUt;
		private System.Windows.Forms.Label labelWait;
		private System.Windows.Forms.GroupBox groupBoxSend;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;

		// ----------------------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		// ----------------------------------------------------------------
		public DlgSendFrame(CFrameData FrameData, int Index)
		{
			// 
			// 初期化
			// 
			InitializeComponent();

			// ----------------------------------------------------------------
			// デザイナでは設定できない項目設定
			// ----------------------------------------------------------------
			// インデックス
			m_Index = Index;

			// 
			// 拡張IDで送信を考慮
			// 

			if (FrameData.SendFrame[m_Index].Frame.CsType > 1)
			{
				// 通常にしておく
				FrameData.SendFrame[m_Index].Frame.CsType = 0;
			}

			// フレームデータ
			m_FrameData = FrameData;

			// 送信データ複製作成
			m_SendFrame = FrameData.CopySendFrame(m_Index);

			// ショートカットキー
			m_Keys = m_SendFrame.Keys;

			// タイトルバー
			this.Text = CMultiLang.GetCultureString("TITLE_DLG_SENDFRAME");
			// The caption is the dialog title, then the list caption, then the one-based entry
			// number, so index 0 ends in "1".
			this.Text += CMultiLang.GetCultureString("TITLE_DLG_LIST");
			this.Text += (m_Index + 1).ToString();
			
			// Form 固定表示
			this.FormBorderStyle = FormBorderStyle.FixedDialog;

			// ミニマイズボタン表示
			this.MinimizeBox = false;

			// マキシマイズボタン表示
			this.MaximizeBox = false;
			
			// タスクバー表示
			this.ShowInTaskbar = false;

			// Form の表示位置
			this.StartPosition = FormStartPosition.CenterParent;

			// 決定ボタン
			this.AcceptButton = buttonOk;

			// キャンセルボタン
			this.CancelButton = buttonCancel;

			// The WPF control binds to the copy's Frame, so its ID, type, length and data edits
			// change m_SendFrame and not the stored entry.
			pkgViewControl.DataContext = m_SendFrame.Frame;

			// 方向選択不可
			pkgViewControl.dirComboBox.IsEnabled = false;

			// 送信回数有効／無効チェックボックス
			checkBoxCount.DataBindings.Add("Checked",
				m_SendFrame, "fEnCount", false, DataSourceUpdateMode.OnPropertyChanged);

			// 送信回数
			textBoxCount.DataBindings.Add("Text",
				m_SendFrame, "Count", true, DataSourceUpdateMode.OnPropertyChanged,
				string.Empty);

			// 送信回数有効／無効
			textBoxCount.DataBindings.Add("Enabled",
				checkBoxCount, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

			// 連続送信ウェイト
			textBoxWait.DataBindings.Add("Text",
				m_SendFrame, "Wait", true, DataSourceUpdateMode.OnPropertyChanged,
				string.Empty);

			// 送信間隔
			textBoxInterval.DataBindings.Add("Text",
				m_SendFrame, "Interval", true, DataSourceUpdateMode.OnPropertyChanged,
				string.Empty);

			// ラベル
			textBoxLabel.DataBindings.Add("Text",
				m_SendFrame, "Label", true, DataSourceUpdateMode.OnPropertyChanged,
				string.Empty);
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// 画面初期化要求
		/// </summary>
		// ----------------------------------------------------------------
		private void DlgSendFrame_Load(object sender, System.EventArgs e)
		{
			// キャプション
			SetCaption();

			// 画面表示更新
			this.Update();

			// コントロール初期化
			chTimer.Start();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// 種別
		/// </summary>
		// ----------------------------------------------------------------
		private void TypeChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// This handler is hooked only in chTimer_Tick, after any earlier SelectionChanged
			// handlers are removed.
			CheckType();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// チャネル番号
		/// </summary>
		// ----------------------------------------------------------------
		private void ChChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// Reapplies the channel-dependent layout from the copy's current Ch value.
			CheckCh();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// Ok ボタンクリック
		/// </summary>
		// ----------------------------------------------------------------
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// AcceptButton が必ず適用されるよう
			// フォーカスを移しておく
			// (this.AcceptButton = buttonOk でも別のボタンで決定されてしまう)
			buttonOk.Focus();

			// データセット
			SetFrameData();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// 送信間隔リーブ確定処理
		/// </summary>
		// ----------------------------------------------------------------
		private void textBoxInterval_Leave(object sender, System.EventArgs e)
		{
			// Clamps the interval to 1..10000 when focus leaves. Text that Convert.ToUInt16
			// rejects, such as an empty box, letters or a value above 65535, becomes 1. For
			// example "0" gives 1, "20000" gives 10000 and "70000" overflows to 1.
			System.Windows.Forms.TextBox textBox = (System.Windows.Forms.TextBox)sender;
			string strInterval = textBox.Text;
			ushort usInterval;

			try
			{
				// 数値変換
				usInterval = Convert.ToUInt16(strInterval);

				// 最小値範囲チェック
				if (usInterval < 1)
				{
					// 最小値に補正
					usInterval = 1;
				}
					// 最大値範囲チェック
				else if (usInterval > 10000)
				{
					// 最大値に補正
					usInterval = 10000;
				}

			}
			catch(Exception)
			{
				// 最小値にしておく
				usInterval = 1;
			}

			// 更新
			textBox.Text = usInterval.ToString();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// 連続送信ウェイトリーブ確定処理
		/// </summary>
		// ----------------------------------------------------------------
		private void textBoxWait_Leave(object sender, System.EventArgs e)
		{
			// Clamps the wait to 0..60000 when focus leaves; the lower bound comes from ushort.
			// "65000" gives 60000, but "70000" overflows ushort, is caught and gives 0, as does an
			// empty or non-numeric box.
			System.Windows.Forms.TextBox textBox = (System.Windows.Forms.TextBox)sender;
			string strIntervalWait = textBox.Text;
			ushort usIntervalWait;

			try
			{
				// 数値変換
				usIntervalWait = Convert.ToUInt16(strIntervalWait);

				// 最大値範囲チェック
				if (usIntervalWait > 60000)
				{
					// 最大値に補正
					usIntervalWait = 60000;
				}
			}
			catch (Exception)
			{
				// 最小値にしておく
				usIntervalWait = 0;
			}

			// 更新
			textBox.Text = usIntervalWait.ToString();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// 送信間隔変更確定処理
		/// </summary>
		// ----------------------------------------------------------------
		private void textBoxInterval_TextChanged(object sender, System.EventArgs e)
		{
			// Applies the same 1..10000 clamp as textBoxInterval_Leave, but on every edit. An
			// empty or invalid box turns into "1" at once. Writing Text raises TextChanged again,
			// but the second pass sees an already clamped value and writes the same text.
			System.Windows.Forms.TextBox textBox = (System.Windows.Forms.TextBox)sender;
			string strInterval = textBox.Text;
			ushort usInterval;

			try
			{
				// 数値変換
				usInterval = Convert.ToUInt16(strInterval);

				// 最小値範囲チェック
				if (usInterval < 1)
				{
					// 最小値に補正
					usInterval = 1;
				}
					// 最大値範囲チェック
				else if (usInterval > 10000)
				{
					// 最大値に補正
					usInterval = 10000;
				}

			}
			catch (Exception)
			{
				// 最小値にしておく
				usInterval = 1;
			}

			// 更新
			textBox.Text = usInterval.ToString();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// 送信回数変更確定処理
		/// </summary>
		// ----------------------------------------------------------------
		private void textBoxCount_TextChanged(object sender, System.EventArgs e)
		{
			// Clamps the send count to 1..10000 on every edit, so "0" becomes "1" and "12345"
			// becomes "10000". Empty, non-numeric or above-65535 text becomes "1".
			System.Windows.Forms.TextBox textBox = (System.Windows.Forms.TextBox)sender;
			string strCount = textBox.Text;
			ushort usCount;

			try
			{
				// 数値変換
				usCount = Convert.ToUInt16(strCount);

				// 最小値範囲チェック
				if (usCount < 1)
				{
					// 最小値に補正
					usCount = 1;
				}
				// 最大値範囲チェック
				else if (usCount > 10000)
				{
					// 最大値に補正
					usCount = 10000;
				}
			}
			catch (Exception)
			{
				// 最小値にしておく
				usCount = 1;
			}

			// 更新
			textBox.Text = usCount.ToString();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// チャネル番号が変更された時の対策処理
		/// </summary>
		// ----------------------------------------------------------------
		private void CheckCh()
		{
			// 画面番号が変更された時に発生する
			PkgInfo pkgInfo = m_SendFrame.Frame;
			
			// チャネル１？
			if (pkgInfo.Ch >= CCmnDef.LIN_CH)
			{
				// チャネル２以降

				// 拡張ＩＤ固定表示
				pkgViewControl.idComboBox.ItemsSource = CCmnDef.ID_TYPE;
				// A LIN channel fixes the ID type at entry 2 of ID_TYPE and locks the
				// selector.
				pkgViewControl.idComboBox.SelectedIndex = 2;
				// The ID selector is locked, so this fixed choice can't be changed while a LIN
				// channel is selected.
				pkgViewControl.idComboBox.IsEnabled = false;

				// マスタフレーム固定表示
				pkgViewControl.typeComboBox.ItemsSource = CCmnDef.MASTER_FRAME_TYPE;
				// The frame type is fixed to the first MASTER_FRAME_TYPE entry and locked, so
				// TypeChanged can't be raised by the user here.
				pkgViewControl.typeComboBox.SelectedIndex = 0;
				pkgViewControl.typeComboBox.IsEnabled = false;

				// 非表示
				pkgViewControl.dlcTextBlock.Visibility = Visibility.Collapsed;
				// A LIN channel shows no length, D0 to D7 or checksum controls, so each one is
				// collapsed.
				pkgViewControl.DlcNumer.Visibility = Visibility.Collapsed;
				pkgViewControl.dataTextBlock.Visibility = Visibility.Collapsed;
				pkgViewControl.textBoxD0.Visibility = Visibility.Collapsed;
				pkgViewControl.textBoxD1.Visibility = Visibility.Collapsed;
				pkgViewControl.textBoxD2.Visibility = Visibility.Collapsed;
				pkgViewControl.textBoxD3.Visibility = Visibility.Collapsed;
				pkgViewControl.textBoxD4.Visibility = Visibility.Collapsed;
				pkgViewControl.textBoxD5.Visibility = Visibility.Collapsed;
				pkgViewControl.textBoxD6.Visibility = Visibility.Collapsed;
				pkgViewControl.textBoxD7.Visibility = Visibility.Collapsed;
				pkgViewControl.csTextBlock.Visibility = Visibility.Collapsed;
				pkgViewControl.csComboBox.Visibility = Visibility.Collapsed;
			}
			else
			{
				// チャネル１

				// 拡張ＩＤ可変
				pkgViewControl.idComboBox.SelectedIndex = Convert.ToInt32(pkgInfo.fExId);
				// The index set just above is Convert.ToInt32 of fExId, so false selects entry 0
				// and true selects entry 1. The list then switches to CAN_ID_TYPE and the selector
				// is unlocked.
				pkgViewControl.idComboBox.ItemsSource = CCmnDef.CAN_ID_TYPE;
				pkgViewControl.idComboBox.IsEnabled = true;

				// DLC:0～8
				pkgViewControl.DlcNumer.Mininum = 0;

				// フレーム種別可変
				pkgViewControl.typeComboBox.ItemsSource = CCmnDef.CAN_FRAME_TYPE;
				// Type is used directly as the index into CAN_FRAME_TYPE; setting it can raise
				// SelectionChanged and so run CheckType.
				pkgViewControl.typeComboBox.SelectedIndex = pkgInfo.Type;
				pkgViewControl.typeComboBox.IsEnabled = true;

				// 表示
				pkgViewControl.dlcTextBlock.Visibility = Visibility.Visible;
				// On a CAN channel the length and all eight data boxes are shown, and the checksum
				// controls below stay collapsed. CheckType then decides which data boxes are
				// enabled.
				pkgViewControl.DlcNumer.Visibility = Visibility.Visible;
				pkgViewControl.dataTextBlock.Visibility = Visibility.Visible;
				pkgViewControl.textBoxD0.Visibility = Visibility.Visible;
				pkgViewControl.textBoxD1.Visibility = Visibility.Visible;
				pkgViewControl.textBoxD2.Visibility = Visibility.Visible;
				pkgViewControl.textBoxD3.Visibility = Visibility.Visible;
				pkgViewControl.textBoxD4.Visibility = Visibility.Visible;
				pkgViewControl.textBoxD5.Visibility = Visibility.Visible;
				pkgViewControl.textBoxD6.Visibility = Visibility.Visible;
				pkgViewControl.textBoxD7.Visibility = Visibility.Visible;

				// 非表示
				pkgViewControl.csTextBlock.Visibility = Visibility.Collapsed;

				// 非表示
				pkgViewControl.csComboBox.Visibility = Visibility.Collapsed;				
			}
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// 種別が変更された時の対策処理
		/// </summary>
		// ----------------------------------------------------------------
		private void CheckType()
		{
			// One flag per data byte, D0 to D7. Only the first Dlc bytes are enabled, so Dlc 3
			// enables D0 to D2 and disables D3 to D7. Dlc must not exceed 8, or the loop below
			// runs past the array. A remote frame (Type 1 on a CAN channel) disables all eight bytes
			// whatever the Dlc.
			bool[] fChange = new bool[8];

			// ----------------------------------------------------------------
			// フレーム情報
			// ----------------------------------------------------------------
			// 送信フレーム
			PkgInfo pkgInfo = m_SendFrame.Frame;

			// DLC数値
			int iDlc = pkgInfo.Dlc;

			// ----------------------------------------------------------------
			// Don't Care チェック変更
			// ----------------------------------------------------------------
			pkgViewControl.DontCare = false;

			// ----------------------------------------------------------------
			// 非継続フレーム
			// ----------------------------------------------------------------
			if (pkgInfo.Ch >= CCmnDef.LIN_CH && pkgInfo.Type == 0){
				// 拡張種別表示
				pkgViewControl.csComboBox.Visibility = Visibility.Collapsed;
				// A LIN channel with type 0 carries no checksum, length or data, so all of
				// these are hidden.
				pkgViewControl.csTextBlock.Visibility = Visibility.Collapsed;

				// 非表示
				pkgViewControl.dlcTextBlock.Visibility = Visibility.Collapsed;
				// Only the visibility changes here; the enabled state of the data boxes is left as
				// it was.
				pkgViewControl.DlcNumer.Visibility = Visibility.Collapsed;
				pkgViewControl.dataTextBlock.Visibility = Visibility.Collapsed;
				// m_DataArray is indexed 0 to 7 and is expected to hold the eight data boxes.
				for (int index = 0; index < 8; index++)
				{
					pkgViewControl.m_DataArray[index].Visibility = Visibility.Collapsed;
				}
			}
			else
			{
				// 拡張種別表示
				if (pkgInfo.Ch >= CCmnDef.LIN_CH)
				{
					// リスポンス固定
					pkgViewControl.csComboBox.ItemsSource = CCmnDef.CHECKSUM_TYPE;
					// A LIN channel with any other type shows the checksum selector in
					// addition to length and data.
					pkgViewControl.csComboBox.Visibility = Visibility.Visible;
					// The checksum label is shown together with its selector.
					pkgViewControl.csTextBlock.Visibility = Visibility.Visible;
				}

				// 表示
				pkgViewControl.dlcTextBlock.Visibility = Visibility.Visible;
				// Length and data are shown for every case except LIN type 0, and then enabled box
				// by box below.
				pkgViewControl.DlcNumer.Visibility = Visibility.Visible;
				pkgViewControl.dataTextBlock.Visibility = Visibility.Visible;
				// All eight boxes are made visible first, and are then enabled or disabled
				// according to Dlc and the frame type.
				for (int index = 0; index < 8; index++)
				{
					// Visibility alone does not enable a box; the later loop sets IsEnabled for
					// each box.
					pkgViewControl.m_DataArray[index].Visibility = Visibility.Visible;
				}
			
				// データフィールド活性／非活性
				for (int index = 0; index < iDlc; index++)
				{
					// 有効設定
					fChange[index] = true;
				}

				// データフィールド活性／非活性
				for (int index = 0; index < 8; index++)
				{
					// ----------------------------------------------------------------
					// 対象フォーカスを設定
					// ----------------------------------------------------------------
					// 設定
					pkgViewControl.m_DataArray[index].Focus();

					// ----------------------------------------------------------------
					// リモートフレーム
					// ----------------------------------------------------------------
					if (pkgInfo.Type == 1 &&
						pkgInfo.Ch < CCmnDef.LIN_CH)
					{
						// データフィールドは無効
						this.pkgViewControl.m_DataArray[index].IsEnabled = false;
					}
					else
					{
						// フィールドデータより設定
						pkgViewControl.m_DataArray[index].IsEnabled = fChange[index];
					}
				}
			}

			// データフィールドからフォーカスをはずしておく
			pkgViewControl.idTextBox.Focus();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// キャプション設定
		/// </summary>
		// ----------------------------------------------------------------
		private void SetCaption()
		{
			// ----------------------------------------------------------------
			// ボタン
			// ----------------------------------------------------------------
			// 決定ボタン
			buttonOk.DialogResult = DialogResult.OK;

			// キャンセルボタン
			buttonCancel.DialogResult = DialogResult.Cancel;

			// ----------------------------------------------------------------
			// フレーム文字数設定
			// ----------------------------------------------------------------
			// 連続送信ウェイト
			textBoxWait.MaxLength = 5;

			// 送信間隔
			textBoxInterval.MaxLength = 5;

			// 送信回数
			textBoxCount.MaxLength = 5;

			// ----------------------------------------------------------------
			// ショートカットキー作成
			// ----------------------------------------------------------------
			// 読み取り専用に設定
			comboBoxKeysList.DropDownStyle = ComboBoxStyle.DropDownList;

			// クリア
			comboBoxKeysList.Items.Clear();

			// 文字列配下スを入れる
			comboBoxKeysList.Items.AddRange(CCmnDef.KEYS_STR);

			// 非表示
			comboBoxKeysList.Visible = false;
			
			// 読み取り専用に設定
			comboBoxKeys.DropDownStyle = ComboBoxStyle.DropDownList;

			// クリア
			comboBoxKeys.Items.Clear();

			// 使用しない追加
			comboBoxKeys.Items.Add(comboBoxKeysList.Items[0]);

			// 未使用のショートカットキーを追加
			for (int indx = 1; indx < 27; indx++)
			{
				// Index 0 is always added above, and entries 1 to 26 are added when free or
				// already held by this entry. A true value in ShortcutKeys means free, as
				// SetFrameData shows. Each text is read from the hidden list by selecting its
				// index, so with m_Keys 2, ShortcutKeys[1] true and ShortcutKeys[3] false, the
				// list holds entries 0, 1 and 2.
				if ((m_Keys == indx) || CCmnDef.ShortcutKeys[indx]) 
				{
					// 選択肢を設定
					comboBoxKeysList.SelectedIndex = indx;

					// 設定
					comboBoxKeys.Items.Add(comboBoxKeysList.Text);
				}
			}

			// 設定値を選択
			comboBoxKeysList.SelectedIndex = m_Keys;
			// The visible list holds strings only, so the stored key is selected by its text,
			// which comes from the hidden list at index m_Keys.
			comboBoxKeys.SelectedItem = comboBoxKeysList.Text;
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// 送信フレームデータセット
		/// </summary>
		// ----------------------------------------------------------------
		private void SetFrameData()
		{
			// Maps the chosen text back to a key index through the hidden full list. The old key
			// is then freed before the new one is claimed, so keeping the same key leaves it
			// marked used. Index 0 is toggled as well, but SetCaption never reads it. Finally
			// fData marks the copy valid, and the copy is stored at m_Index.
			comboBoxKeysList.SelectedItem = comboBoxKeys.Text;

			// ショートカットキー更新
			m_SendFrame.Keys = comboBoxKeysList.SelectedIndex;

			// ショートカットは未使用
			CCmnDef.ShortcutKeys[m_Keys] = true;

			// ショートカットは使用
			CCmnDef.ShortcutKeys[m_SendFrame.Keys] = false;

			// データ有効にしておく
			m_SendFrame.fData = true;

			// データセット
			m_FrameData.SetSendFrame(m_SendFrame, m_Index);
		}

		// ----------------------------------------------------------------
		// コントロール初期化タイマ
		// ----------------------------------------------------------------
		private void chTimer_Tick(object sender, System.EventArgs e)
		{
			// 既存イベントハンドラのクリア
			CEventHelper.RemoveEventHandler(pkgViewControl.typeComboBox, "SelectionChanged");
			
			// フレーム種別
			pkgViewControl.typeComboBox.SelectionChanged += new SelectionChangedEventHandler(this.TypeChanged);

			// 種別初期化
			CheckType();

			// タイマ終了
			chTimer.Stop();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		// ----------------------------------------------------------------
		public new void Dispose()
		{
			// This method is declared new, not override, so it runs only when called through a
			// DlgSendFrame reference; a call made through Form or IDisposable goes straight to the
			// base.
			this.pkgViewControl = null;

			// The WPF child is detached before its host is disposed.
			this.elementHost.Child = null;
			this.elementHost.Dispose();
			this.elementHost = null;

			// Form.Dispose leads to Dispose(true) below, which releases components.
			base.Dispose();
		}

		// ----------------------------------------------------------------
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		// ----------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call; managed objects such as
			// components must not be touched when it is false.
			if( disposing )
			{
				if(components != null)
				{
					// This also disposes chTimer, which was created with this container.
					components.Dispose();
				}
			}

			// Lets Form release its controls and window handle.
			base.Dispose( disposing );
		}

		// ----------------------------------------------------------------
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		// ----------------------------------------------------------------
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSendFrame));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.labelWait = new System.Windows.Forms.Label();
            this.labelWaitUt = new System.Windows.Forms.Label();
            this.textBoxWait = new System.Windows.Forms.TextBox();
            this.groupBoxCont = new System.Windows.Forms.GroupBox();
            this.textBoxInterval = new System.Windows.Forms.TextBox();
            this.textBoxCount = new System.Windows.Forms.TextBox();
            this.checkBoxCount = new System.Windows.Forms.CheckBox();
            this.labelCntUt = new System.Windows.Forms.Label();
            this.labelIntUt = new System.Windows.Forms.Label();
            this.labelInterval = new System.Windows.Forms.Label();
            this.groupBoxCmn = new System.Windows.Forms.GroupBox();
            this.comboBoxKeys = new System.Windows.Forms.ComboBox();
            this.textBoxLabel = new System.Windows.Forms.TextBox();
            this.labelLabel = new System.Windows.Forms.Label();
            this.comboBoxKeysList = new System.Windows.Forms.ComboBox();
            this.labelKeys = new System.Windows.Forms.Label();
            this.chTimer = new System.Windows.Forms.Timer(this.components);
            this.groupBoxSend = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            this.pkgViewControl = new ViCSiM.PkgViewControl();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxCont.SuspendLayout();
            this.groupBoxCmn.SuspendLayout();
            this.groupBoxSend.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelWait
            // 
            resources.ApplyResources(this.labelWait, "labelWait");
            this.labelWait.Name = "labelWait";
            // 
            // labelWaitUt
            // 
            resources.ApplyResources(this.labelWaitUt, "labelWaitUt");
            this.labelWaitUt.Name = "labelWaitUt";
            // 
            // textBoxWait
            // 
            resources.ApplyResources(this.textBoxWait, "textBoxWait");
            this.textBoxWait.Name = "textBoxWait";
            this.textBoxWait.Leave += new System.EventHandler(this.textBoxWait_Leave);
            // 
            // groupBoxCont
            // 
            resources.ApplyResources(this.groupBoxCont, "groupBoxCont");
            this.groupBoxCont.Controls.Add(this.textBoxInterval);
            this.groupBoxCont.Controls.Add(this.textBoxCount);
            this.groupBoxCont.Controls.Add(this.checkBoxCount);
            this.groupBoxCont.Controls.Add(this.labelCntUt);
            this.groupBoxCont.Controls.Add(this.labelIntUt);
            this.groupBoxCont.Controls.Add(this.labelInterval);
            this.groupBoxCont.Name = "groupBoxCont";
            this.groupBoxCont.TabStop = false;
            // 
            // textBoxInterval
            // 
            resources.ApplyResources(this.textBoxInterval, "textBoxInterval");
            this.textBoxInterval.Name = "textBoxInterval";
            this.textBoxInterval.TextChanged += new System.EventHandler(this.textBoxInterval_TextChanged);
            this.textBoxInterval.Leave += new System.EventHandler(this.textBoxInterval_Leave);
            // 
            // textBoxCount
            // 
            resources.ApplyResources(this.textBoxCount, "textBoxCount");
            this.textBoxCount.Name = "textBoxCount";
            this.textBoxCount.TextChanged += new System.EventHandler(this.textBoxCount_TextChanged);
            // 
            // checkBoxCount
            // 
            resources.ApplyResources(this.checkBoxCount, "checkBoxCount");
            this.checkBoxCount.Name = "checkBoxCount";
            this.checkBoxCount.UseVisualStyleBackColor = true;
            // 
            // labelCntUt
            // 
            resources.ApplyResources(this.labelCntUt, "labelCntUt");
            this.labelCntUt.Name = "labelCntUt";
            // 
            // labelIntUt
            // 
            resources.ApplyResources(this.labelIntUt, "labelIntUt");
            this.labelIntUt.Name = "labelIntUt";
            // 
            // labelInterval
            // 
            resources.ApplyResources(this.labelInterval, "labelInterval");
            this.labelInterval.Name = "labelInterval";
            // 
            // groupBoxCmn
            // 
            resources.ApplyResources(this.groupBoxCmn, "groupBoxCmn");
            this.groupBoxCmn.Controls.Add(this.comboBoxKeys);
            this.groupBoxCmn.Controls.Add(this.textBoxLabel);
            this.groupBoxCmn.Controls.Add(this.labelLabel);
            this.groupBoxCmn.Controls.Add(this.comboBoxKeysList);
            this.groupBoxCmn.Controls.Add(this.labelKeys);
            this.groupBoxCmn.Name = "groupBoxCmn";
            this.groupBoxCmn.TabStop = false;
            // 
            // comboBoxKeys
            // 
            this.comboBoxKeys.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxKeys, "comboBoxKeys");
            this.comboBoxKeys.Name = "comboBoxKeys";
            // 
            // textBoxLabel
            // 
            resources.ApplyResources(this.textBoxLabel, "textBoxLabel");
            this.textBoxLabel.Name = "textBoxLabel";
            // 
            // labelLabel
            // 
            resources.ApplyResources(this.labelLabel, "labelLabel");
            this.labelLabel.Name = "labelLabel";
            // 
            // comboBoxKeysList
            // 
            this.comboBoxKeysList.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxKeysList, "comboBoxKeysList");
            this.comboBoxKeysList.Name = "comboBoxKeysList";
            // 
            // labelKeys
            // 
            resources.ApplyResources(this.labelKeys, "labelKeys");
            this.labelKeys.Name = "labelKeys";
            // 
            // chTimer
            // 
            this.chTimer.Tick += new System.EventHandler(this.chTimer_Tick);
            // 
            // groupBoxSend
            // 
            resources.ApplyResources(this.groupBoxSend, "groupBoxSend");
            this.groupBoxSend.Controls.Add(this.flowLayoutPanel2);
            this.groupBoxSend.Controls.Add(this.flowLayoutPanel4);
            this.groupBoxSend.Name = "groupBoxSend";
            this.groupBoxSend.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.elementHost);
            this.flowLayoutPanel2.Controls.Add(this.flowLayoutPanel3);
            this.flowLayoutPanel2.Controls.Add(this.groupBoxCont);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // elementHost
            // 
            resources.ApplyResources(this.elementHost, "elementHost");
            this.elementHost.Name = "elementHost";
            this.elementHost.Child = this.pkgViewControl;
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.labelWait);
            this.flowLayoutPanel3.Controls.Add(this.textBoxWait);
            this.flowLayoutPanel3.Controls.Add(this.labelWaitUt);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // flowLayoutPanel4
            // 
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.groupBoxSend);
            this.flowLayoutPanel1.Controls.Add(this.groupBoxCmn);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // DlgSendFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "DlgSendFrame";
            this.Load += new System.EventHandler(this.DlgSendFrame_Load);
            this.groupBoxCont.ResumeLayout(false);
            this.groupBoxCont.PerformLayout();
            this.groupBoxCmn.ResumeLayout(false);
            this.groupBoxCmn.PerformLayout();
            this.groupBoxSend.ResumeLayout(false);
            this.groupBoxSend.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
