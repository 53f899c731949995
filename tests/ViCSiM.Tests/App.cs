using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ViCSiM;
using Xunit;

namespace ViCSiM.Tests
{
	/// <summary>
	/// The program as Program.Main starts it (FormMain shown, device stand-in opened), with its
	/// settings folder in a fresh place; modal dialogs are answered in turn by the handlers
	/// given to Answer.
	/// </summary>
	class App : IDisposable
	{
		const BindingFlags ANY = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public FormMain Main;
		public string Dir;
		Queue<Func<Form, bool>> m_Answers = new Queue<Func<Form, bool>>();
		Timer m_Timer = new Timer { Interval = 50 };
		public List<string> Dialogs = new List<string>();

		/// <summary>
		/// A settings folder; with a project its INI names that project.
		/// </summary>
		public static string NewConfig(CEnvSettings project, string name)
		{
			string config = Path.Combine(Path.GetTempPath(), "vicsim" + Guid.NewGuid().ToString("N"));
			string dir = Path.Combine(config, "ExampleVendor", "ViCSiM_II");
			Directory.CreateDirectory(dir);
			if (project != null)
			{
				string file = Path.Combine(dir, name);
				project.SaveEnvSetting(file);
				File.WriteAllText(Path.Combine(dir, "VicsimiiProject.ini"), "[Sim]\nSimPrf=" + (name.Contains(".spj") ? name : "default.spj2")
					+ "\n[Mon]\nMonPrf=" + (name.EndsWith("mpj2") ? name : "default.mpj2") + "\n");
			}
			return config;
		}

		public App(byte mode, string config = null, params Func<Form, bool>[] answers)
		{
			Answer(answers);
			TestEnv.FixAppBase();
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config ?? NewConfig(null, null));
			Dir = Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "ExampleVendor", "ViCSiM_II");
			CCmnDef.SelectMode = mode;
			CCmnDef.PROJFS = CCmnDef.Status.Non;
			CCmnDef.SimRunning = CCmnDef.LogRunning = CCmnDef.ResRunning = CCmnDef.SendRunning = false;
			CCmnDef.LogList.Clear();
			CCmnDef.LogFixedList.Clear();
			m_Timer.Tick += Timer_Tick;
			m_Timer.Start();
			Main = new FormMain();
			Main.Show();
			Pump(200);
		}

		void Timer_Tick(object sender, EventArgs e)
		{
			if (m_Answers.Count == 0)
			{
				return;
			}
			Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
			if (dialog != null && m_Answers.Peek()(dialog))
			{
				Dialogs.Add(dialog.Text);
				m_Answers.Dequeue();
			}
		}

		/// <summary>
		/// The next modal dialogs get these answers, one each.
		/// </summary>
		public void Answer(params Func<Form, bool>[] answers)
		{
			foreach (var answer in answers)
			{
				m_Answers.Enqueue(answer);
			}
		}

		public bool Answered { get { return m_Answers.Count == 0; } }

		/* メッセージボックスの答え */
		public static Func<Form, bool> Reply(DialogResult result)
		{
			return form =>
			{
				if (form.GetType().Name != "MessageBoxForm")
				{
					return false;
				}
				form.DialogResult = result;
				return true;
			};
		}

		/// <summary>
		/// Answers a file dialog of the given FileDialog with a file (as if typed and OK'd).
		/// </summary>
		public static Func<Form, bool> Pick(FileDialog dialog, string file, int filterIndex = 1)
		{
			return form =>
			{
				if (form.GetType().Name != "DialogForm")
				{
					return false;
				}
				((ComboBox)typeof(FileDialog).GetField("fileTypeComboBox", ANY).GetValue(dialog)).SelectedIndex = filterIndex - 1;
				// into the file's folder first: Mono's dialog refuses a file while the folder it
				// shows (the last one it remembers in ~/.mono) no longer exists
				object view = typeof(FileDialog).GetField("mwfFileView", ANY).GetValue(dialog);
				view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string), typeof(string) })
					.Invoke(view, new[] { null, Path.GetDirectoryName(file), typeof(FileDialog).GetProperty("CustomFilter", ANY).GetValue(dialog) });
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", ANY).GetValue(dialog)).Text = file;
				((Button)typeof(FileDialog).GetField("openSaveButton", ANY).GetValue(dialog)).PerformClick();
				return true;
			};
		}

		public static Func<Form, bool> Dialog<T>(Action<T> act) where T : Form
		{
			return form =>
			{
				if (!(form is T))
				{
					return false;
				}
				act((T)form);
				return true;
			};
		}

		public static void Pump(int ms)
		{
			var watch = Stopwatch.StartNew();
			do
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(5);
			} while (watch.ElapsedMilliseconds < ms);
		}

		/* FormMainなどのフィールド */
		public static T Get<T>(object obj, string name)
		{
			return (T)obj.GetType().GetField(name, ANY).GetValue(obj);
		}

		/* メニュー、ボタンなどのハンドラを呼ぶ */
		public static void Call(object obj, string handler, object sender = null)
		{
			obj.GetType().GetMethod(handler, ANY).Invoke(obj, new object[] { sender, EventArgs.Empty });
		}

		public void Call(string handler)
		{
			Call(Main, handler, null);
			Pump(50);
		}

		public FormSim Sim { get { return Get<FormSim>(Main, "m_FormSim"); } }
		public FormFrame Frame { get { return Get<FormFrame>(Main, "m_FormFrame"); } }
		public FormMon Mon { get { return Get<FormMon>(Main, "m_FormMon"); } }

		public void Dispose()
		{
			m_Timer.Stop();
			if (!Main.IsDisposed)
			{
				CCmnDef.PROJFS = CCmnDef.Status.Normal;
				Call(Main, "stopToolStripButton_Click");
				Main.Close();
			}
			Pump(50);
			m_Timer.Dispose();
			Environment.SetEnvironmentVariable("VICSIM_BUS_FILE", null);
		}
	}
}
