using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DraleVik;
using XmlCom;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DraleVik.Tests
{
	/// <summary>
	/// Builds MainForm as Main does, reaches its controls by reflection, pumps its events and
	/// answers the message boxes and the report window it opens.
	/// </summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		public static readonly List<string> Messages = new List<string>();
		public static List<string> Report;
		public static DialogResult Answer = DialogResult.OK;
		static System.Windows.Forms.Timer closer;

		public static T Get<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, All).GetValue(owner);
		}

		public static void Set(object owner, string name, object value)
		{
			owner.GetType().GetField(name, All).SetValue(owner, value);
		}

		/// <summary>Calls one of the form's event handlers, as a control it has no PerformClick for would.</summary>
		public static void Call(object owner, string handler)
		{
			owner.GetType().GetMethod(handler, All).Invoke(owner, new object[] { owner, EventArgs.Empty });
		}

		/// <summary>Brings the button's tab to the front, as a user would, and clicks it.</summary>
		public static void Click(MainForm form, string button)
		{
			Button clicked = Get<Button>(form, button);
			for (Control parent = clicked.Parent; parent != null; parent = parent.Parent)
				if (parent is TabPage)
					((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
			Application.DoEvents();
			clicked.PerformClick();
			Idle(form);
		}

		public static List<string> Lines(MainForm form, string list = "ServerMsg")
		{
			return Get<ListBox>(form, list).Items.Cast<object>().Select(i => i.ToString()).ToList();
		}

		/// <summary>Saves the settings file, then builds and shows MainForm as Main does.</summary>
		public static MainForm Start(XmlSettings settings)
		{
			new SettingsFunctions().SaveSettings(settings);
			Control.CheckForIllegalCrossThreadCalls = false;
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			Messages.Clear();
			Report = null;
			Answer = DialogResult.OK;
			closer = new System.Windows.Forms.Timer { Interval = 50 };
			closer.Tick += (s, e) => CloseDialogs();
			closer.Start();
			MainForm form = new MainForm();
			form.Show();
			Idle(form);
			return form;
		}

		public static XmlSettings Account(string username, string password)
		{
			return new XmlSettings { username = username, password = password };
		}

		static void CloseDialogs()
		{
			foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
			{
				if (open.GetType().Name == "MessageBoxForm")
				{
					Messages.Add(Get<string>(open, "msgbox_text"));
					open.DialogResult = Answer;
				}
				else if (open.Text == "Connection Report")
				{
					ListView view = open.Controls.OfType<ListView>().First();
					Report = view.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
					open.DialogResult = DialogResult.Cancel;
				}
			}
		}

		/// <summary>Pumps events until the form's background work has ended and the condition holds.</summary>
		public static void Idle(MainForm form, Func<bool> until = null, int seconds = 20)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			do
			{
				Application.DoEvents();
				Thread.Sleep(20);
				bool busy = new[] { "BgWk", "BgConnector", "BgUpdater" }.Any(w => Get<BackgroundWorker>(form, w).IsBusy);
				if (!busy && (until == null || until()))
				{
					Application.DoEvents();
					return;
				}
			}
			while (DateTime.Now < end);
			throw new TimeoutException("MainForm did not get there: " + string.Join(" | ", Lines(form)));
		}

		public static void Stop(MainForm form)
		{
			Set(form, "closing", true);
			Get<System.Windows.Forms.Timer>(form, "RefreshTimer").Stop();
			Get<System.Windows.Forms.Timer>(form, "reconn").Stop();
			Get<System.Windows.Forms.Timer>(form, "check_network").Stop();
			form.Close();
			form.Dispose();
			// Mono's NotifyIcon(IContainer) does not join the container, so the form's Dispose leaves the
			// tray icon to its finalizer, which may run after the X11 driver has gone.
			Get<NotifyIcon>(form, "taskbar_ico").Dispose();
			closer.Stop();
		}
	}
}

namespace DraleVik.Tests
{
	/// <summary>
	/// Starts DraleVik.exe as a process of its own, from a copy of the program's folder, through a
	/// copy of mono named DraleVik as the start does, so that Mono names the process DraleVik.
	/// </summary>
	static class Program
	{
		public static string Folder(XmlSettings settings)
		{
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dralevik-" + Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(folder);
			foreach (string file in System.IO.Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
				System.IO.File.Copy(file, System.IO.Path.Combine(folder, System.IO.Path.GetFileName(file)));
			Shell("cp \"$(readlink -f $(command -v mono))\" " + folder + "/DraleVik");
			using (var file = System.IO.File.Create(System.IO.Path.Combine(folder, "settings.xml")))
				new System.Xml.Serialization.XmlSerializer(typeof(XmlSettings)).Serialize(file, settings);
			return folder;
		}

		public static System.Diagnostics.Process Run(string folder, string workingDirectory = null)
		{
			var start = new System.Diagnostics.ProcessStartInfo(System.IO.Path.Combine(folder, "DraleVik"), System.IO.Path.Combine(folder, "DraleVik.exe")) { WorkingDirectory = workingDirectory ?? folder, UseShellExecute = false };
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			return System.Diagnostics.Process.Start(start);
		}

		public static string Shell(string command)
		{
			var start = new System.Diagnostics.ProcessStartInfo("sh", "-c '" + command + "'") { UseShellExecute = false, RedirectStandardOutput = true };
			using (var shell = System.Diagnostics.Process.Start(start))
			{
				string output = shell.StandardOutput.ReadToEnd();
				shell.WaitForExit();
				return output;
			}
		}
	}
}
