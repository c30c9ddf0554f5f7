/*
 * Runs the login flow of the main window. Each test starts the form with an account and drives it
 * through named controls. It then checks the window's lines, the messages and the control states,
 * and stops the form at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DraleVik.Tests
{
	public class LoginTests
	{
		[Fact]
		public void EnterNetworkChecksThenConnects()
		{
			// The browser log path comes from the environment and is deleted first, so the later
			// read can only see a page opened during this test.
			string browserLog = Environment.GetEnvironmentVariable("IEXPLORE_LOG");
			File.Delete(browserLog);
			var settings = Ui.Account("extras01", "extraspw1");
			settings.ShowPopups = 1;
			MainForm form = Ui.Start(settings);
			// Three failing tries in a row: an empty server field gives the gateway error, then a
			// username under five characters, then a password under five characters. Each try must
			// add exactly one message, in this order.
			Ui.Get<TextBox>(form, "AuthServer").Text = "";
			Ui.Click(form, "enter_network");
			Ui.Get<TextBox>(form, "AuthServer").Text = "10.77.0.1";
			Ui.Get<TextBox>(form, "username").Text = "abc";
			Ui.Click(form, "enter_network");
			Ui.Get<TextBox>(form, "username").Text = "extras01";
			Ui.Get<TextBox>(form, "password").Text = "abc";
			Ui.Click(form, "enter_network");
			Assert.Equal(new[] { "Error: You do not have a gateway set on your system.", "Error: Username must contain at least 5 charachters.", "Error: Password must contain at least 5 charachters." }, Ui.Messages);

			// A password of valid length that is wrong passes the local checks and is refused by
			// the server, so logout stays disabled.
			Ui.Get<TextBox>(form, "password").Text = "wrongpw1";
			Ui.Click(form, "enter_network");
			Assert.Contains("Your username/password is invalid.", Ui.Lines(form));
			Assert.False(Ui.Get<Button>(form, "NetworkLogout").Enabled);

			// After a good login, with ShowPopups at 1, the notice page must have been opened. The
			// TV button and tray item must be enabled and the typed password saved to settings.
			Ui.Get<TextBox>(form, "password").Text = "extraspw1";
			Ui.Click(form, "enter_network");
			Assert.Contains("Connected from ip: 10.77.0.2", Ui.Lines(form));
			Assert.True(Ui.Get<Button>(form, "NetworkLogout").Enabled);
			Assert.Equal("http://www.provider.example/notice", File.ReadAllText(browserLog).Trim());
			Assert.True(Ui.Get<Button>(form, "button5").Enabled);
			Assert.True(Ui.Get<ToolStripMenuItem>(form, "taskbar_tv").Enabled);
			Assert.Equal("extraspw1", new XmlCom.SettingsFunctions().LoadSetings().password);
			Ui.Stop(form);
		}

		[Fact]
		public void RefreshKeepsSessionAndRefusedSessionReconnects()
		{
			var settings = Ui.Account("plain01", "plainpw1");
			settings.AutomaticReconnect = 1;
			MainForm form = Ui.Start(settings);
			Ui.Click(form, "enter_network");
			// The refresh timer ticks every second. The test waits until Login is a different
			// object, which shows that a refresh produced a new login result.
			Timer refresh = Ui.Get<Timer>(form, "RefreshTimer");
			Assert.True(refresh.Enabled);
			Assert.Equal(1000, refresh.Interval);
			XmlCom.UserLogin first = Ui.Get<XmlCom.UserLogin>(form, "Login");
			Ui.Idle(form, () => Ui.Get<XmlCom.UserLogin>(form, "Login") != first, 5);
			Assert.Equal("Ok", Ui.Get<XmlCom.UserLogin>(form, "Login").AuthResult);
			Assert.True(Ui.Get<bool>(form, "AuthEnabled"));

			// An unknown session id makes the next refresh fail. With AutomaticReconnect on, the
			// reconn timer must start and a second Connected line must appear, after which the
			// refresh timer is running again.
			Ui.Get<XmlCom.UserLogin>(form, "Login").AuthSessionID = "unknown";
			Ui.Idle(form, () => Ui.Lines(form).Contains("You have been disconnected."), 5);
			Assert.True(Ui.Get<Timer>(form, "reconn").Enabled);
			Ui.Idle(form, () => Ui.Lines(form).Count(l => l.StartsWith("Connected from ip: ")) == 2, 15);
			Assert.True(refresh.Enabled);
			Ui.Stop(form);
		}

		[Fact]
		public void DisconnectStopsKeepAlive()
		{
			MainForm form = Ui.Start(Ui.Account("plain01", "plainpw1"));
			Ui.Click(form, "enter_network");
			Assert.True(Ui.Get<Timer>(form, "RefreshTimer").Enabled);
			// Logout must stop the refresh timer and swap which of the two buttons is enabled.
			Ui.Click(form, "NetworkLogout");
			Assert.Contains("Logout requested.", Ui.Lines(form));
			Assert.False(Ui.Get<Timer>(form, "RefreshTimer").Enabled);
			Assert.True(Ui.Get<Button>(form, "enter_network").Enabled);
			Assert.False(Ui.Get<Button>(form, "NetworkLogout").Enabled);
			Ui.Stop(form);
		}

		[Fact]
		public void LaunchTvListsChannels()
		{
			MainForm form = Ui.Start(Ui.Account("extras01", "extraspw1"));
			Ui.Click(form, "enter_network");
			Ui.Click(form, "button5");
			// The TV list is opened twice, once by the button and once from the tray menu, and
			// only a single Tv form may be open afterwards.
			Form tv = Application.OpenForms.Cast<Form>().Single(f => f is Tv);
			ListView channels = tv.Controls.OfType<ListView>().Single();
			Assert.Equal(new[] { "News udp://239.1.1.1:1234", "Sport udp://239.1.1.2:1234" },
				channels.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
			Ui.Get<ToolStripMenuItem>(form, "taskbar_tv").PerformClick();
			Assert.Single(Application.OpenForms.Cast<Form>().Where(f => f is Tv));
			Application.OpenForms.Cast<Form>().Single(f => f is Tv).Close();
			Ui.Stop(form);
		}

		[Fact]
		public void EmptyTvListIsReported()
		{
			// This account's TV list is empty, so pressing the button must give a message instead
			// of a window.
			MainForm form = Ui.Start(Ui.Account("notv001", "notvpw1"));
			Ui.Click(form, "enter_network");
			Ui.Click(form, "button5");
			Assert.Contains("No tv programs could be found.", Ui.Messages);
			Ui.Stop(form);
		}
	}
}
