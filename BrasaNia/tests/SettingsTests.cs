/*
 * Covers the settings side of the main window: the connection test report, the checkboxes saved to
 * settings, the start-with-system Run key, the alternate server, password change and the tray
 * menu. Most tests change a control and then reread settings through
 * SettingsFunctions.LoadSetings. That way each check sees what was written, not what the form
 * holds.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DraleVik.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void TestConnectionReportsNetwork()
		{
			MainForm form = Ui.Start(Ui.Account("plain01", "plainpw1"));
			Ui.Click(form, "test");
			// The report must hold timing lines ending in ms for both servers and lines for three
			// outside hosts. It must also give the card's status, name, speed, MAC, address,
			// netmask, gateway and DNS. The support code is matched only as a pattern.
			Assert.Contains("Card status Enabled", Ui.Report);
			Assert.Contains(Ui.Report, l => l.StartsWith("GwServer ") && l.EndsWith("ms"));
			Assert.Contains(Ui.Report, l => l.StartsWith("AuthServer ") && l.EndsWith("ms"));
			Assert.Contains(Ui.Report, l => l.StartsWith("Yahoo.com "));
			Assert.Contains(Ui.Report, l => l.StartsWith("Google.ro "));
			Assert.Contains(Ui.Report, l => l.StartsWith("Ilink.ro "));
			Assert.Contains("Network Connection eth0", Ui.Report);
			Assert.Contains(Ui.Report, l => l.StartsWith("Network Speed ") && l.EndsWith("Mbs"));
			Assert.Contains(Ui.Report, l => System.Text.RegularExpressions.Regex.IsMatch(l, "^Interface MacAddress [0-9A-F]{12}$"));
			Assert.Contains("IpAddress 10.77.0.2", Ui.Report);
			Assert.Contains("Netmask 255.255.255.0", Ui.Report);
			Assert.Contains("Gateway 10.77.0.1", Ui.Report);
			Assert.Contains("DnsServer 10.77.0.1", Ui.Report);
			Assert.Contains(Ui.Report, l => System.Text.RegularExpressions.Regex.IsMatch(l, "^SupportCode 1-11[0-2]{3}-[0-2]11$"));
			Assert.Equal("Test Connection", Ui.Get<Button>(form, "test").Text);
			Ui.Stop(form);
		}

		[Fact]
		public void ApplicationSettingsAreSaved()
		{
			MainForm form = Ui.Start(Ui.Account("plain01", "plainpw1"));
			// Each checkbox must save as soon as it changes. In order, the four boxes map to
			// StartMinimized, ShowPopups, ConnectOnStart and AutomaticReconnect.
			foreach (string box in new[] { "checkBox2", "checkBox4", "checkBox11", "checkBox3" })
				Ui.Get<CheckBox>(form, box).Checked = true;
			var saved = new XmlCom.SettingsFunctions().LoadSetings();
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { saved.StartMinimized, saved.ShowPopups, saved.ConnectOnStart, saved.AutomaticReconnect });
			// Unchecking checkBox3 alone must write AutomaticReconnect back as 0.
			Ui.Get<CheckBox>(form, "checkBox3").Checked = false;
			Assert.Equal(0, new XmlCom.SettingsFunctions().LoadSetings().AutomaticReconnect);

			// A user who may not write the machine-wide Run key: the key's folder read-only in this
			// test's own mount namespace.
			string folder = "/etc/mono/registry/LocalMachine/software/microsoft/windows/currentversion/run";
			Program.Shell("mount --bind -o ro " + folder + " " + folder);
			try
			{
				Ui.Get<CheckBox>(form, "checkBox1").Checked = true;
				// Setting Checked does not raise the click handler, so checkBox1_Click is called
				// directly. When the write fails, the handler must show a message and uncheck the
				// box.
				Ui.Call(form, "checkBox1_Click");
				Assert.StartsWith("Start with windows could not be changed.", Ui.Messages.Last());
				Assert.False(Ui.Get<CheckBox>(form, "checkBox1").Checked);
			}
			finally
			{
				// The mount is undone in finally, so a failed assertion cannot leave the key
				// read-only for the steps below.
				Program.Shell("umount " + folder);
			}

			string run = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
			Ui.Get<CheckBox>(form, "checkBox1").Checked = true;
			Ui.Call(form, "checkBox1_Click");
			// With write access back, checking stores the executable path under DraleVik, and
			// unchecking removes that value.
			Assert.Equal(Application.ExecutablePath, Registry.LocalMachine.OpenSubKey(run).GetValue("DraleVik"));
			Ui.Get<CheckBox>(form, "checkBox1").Checked = false;
			Ui.Call(form, "checkBox1_Click");
			Assert.Null(Registry.LocalMachine.OpenSubKey(run).GetValue("DraleVik"));
			Ui.Stop(form);
		}

		[Fact]
		public void AlternateServerSaveAndRemove()
		{
			var settings = Ui.Account("plain01", "plainpw1");
			settings.AlternateAuthServer = "10.77.0.1";
			MainForm form = Ui.Start(settings);
			TextBox alternate = Ui.Get<TextBox>(form, "AlternateAuth");
			// An invalid address is refused with a message, and the field is cleared.
			alternate.Text = "not-an-ip";
			Ui.Click(form, "button1");
			Assert.StartsWith("This is not a valid ip address.", Ui.Messages.Last());
			Assert.Equal("", alternate.Text);

			// A valid alternate is saved and also replaces the server field. Removing it puts the
			// saved server back, clears the setting and disables the field.
			alternate.Text = "127.0.0.1";
			Ui.Click(form, "button1");
			Assert.Equal("AlternateServer saved.", Ui.Messages.Last());
			Assert.Equal("127.0.0.1", Ui.Get<TextBox>(form, "AuthServer").Text);
			Assert.Equal("127.0.0.1", new XmlCom.SettingsFunctions().LoadSetings().AlternateAuthServer);

			Ui.Click(form, "button2");
			Assert.Equal("AlternateServer removed.", Ui.Messages.Last());
			Assert.Equal("10.77.0.1", Ui.Get<TextBox>(form, "AuthServer").Text);
			Assert.Null(new XmlCom.SettingsFunctions().LoadSetings().AlternateAuthServer);
			Assert.False(alternate.Enabled);
			Ui.Stop(form);
		}

		[Fact]
		public void ChangePassword()
		{
			MainForm form = Ui.Start(Ui.Account("changer01", "changepw1"));
			TextBox opass = Ui.Get<TextBox>(form, "opass"), npass = Ui.Get<TextBox>(form, "npass"), vpass = Ui.Get<TextBox>(form, "vpass");
			// A wrong old password, a new password under five characters and two new passwords
			// that differ each give one message. That makes three messages in all, with no others.
			opass.Text = "wrongpw1";
			Ui.Click(form, "button4");
			Assert.Equal("Password verification has failed.", Ui.Messages.Last());
			foreach (string[] typed in new[] { new[] { "shrt", "shrt" }, new[] { "changepw2", "changepw3" } })
			{
				opass.Text = "changepw1";
				npass.Text = typed[0];
				vpass.Text = typed[1];
				Ui.Click(form, "button4");
				Assert.Equal("Passwords do not match or have less then 5 chars.", Ui.Messages.Last());
			}
			Assert.Equal(3, Ui.Messages.Count);

			// A successful change is written to settings and copied into the login password field.
			npass.Text = vpass.Text = "changepw2";
			Ui.Click(form, "button4");
			Assert.Contains("Password change successful.", Ui.Lines(form, "listChange"));
			Assert.Equal("changepw2", new XmlCom.SettingsFunctions().LoadSetings().password);
			Assert.Equal("changepw2", Ui.Get<TextBox>(form, "password").Text);

			// The next change starts from the new password; one the server no longer knows is refused.
			opass.Text = "changepw2";
			npass.Text = vpass.Text = "changepw3";
			Ui.Click(form, "button4");
			Assert.Contains("Password change successful.", Ui.Lines(form, "listChange"));
			// The form's stored password is set back to the old one so that the local old-password
			// check passes and the server does the refusing.
			Ui.Get<XmlCom.XmlSettings>(form, "Settings").password = opass.Text = "changepw2";
			npass.Text = vpass.Text = "changepw4";
			Ui.Click(form, "button4");
			Assert.Contains("Password change failed.", Ui.Lines(form, "listChange"));
			Ui.Stop(form);
		}

		[Fact]
		public void TrayShowsHidesAndAsksBeforeExit()
		{
			MainForm form = Ui.Start(Ui.Account("plain01", "plainpw1"));
			// The tray item toggles both the window and its own text. Closing the window only
			// hides it, so it can be shown again.
			ToolStripItem show = Ui.Get<ToolStripMenuItem>(form, "showProgram");
			show.PerformClick();
			Assert.False(form.Visible);
			Assert.Equal("Show Program", show.Text);
			Ui.Call(form, "taskbar_ico_DoubleClick");
			Assert.True(form.Visible);
			Assert.Equal("Hide Program", show.Text);
			form.Close();
			Assert.False(form.IsDisposed);
			Assert.False(form.Visible);
			show.PerformClick();
			Assert.True(form.Visible);

			ListBox messages = Ui.Get<ListBox>(form, "ServerMsg");
			// OnClick is protected, so it is invoked by reflection to click the server message
			// list, and the click must empty the list.
			typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(messages, new object[] { System.EventArgs.Empty });
			Assert.Empty(messages.Items);

			// Answering No to the exit prompt must keep the closing flag false, and Yes must set
			// it.
			Ui.Answer = DialogResult.No;
			Ui.Get<ToolStripMenuItem>(form, "exitProgram").PerformClick();
			Assert.Equal("If you close this aplication you will loose internet conectivity.\nAre you sure?", Ui.Messages.Single());
			Assert.False(Ui.Get<bool>(form, "closing"));
			Ui.Answer = DialogResult.Yes;
			Ui.Get<ToolStripMenuItem>(form, "exitProgram").PerformClick();
			Assert.True(Ui.Get<bool>(form, "closing"));
			Ui.Stop(form);
		}
	}
}
