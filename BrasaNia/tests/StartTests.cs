/*
 * Checks what the main window does at startup. It fills fields from settings and the gateway,
 * prefers a saved alternate server, connects on start and reports missing credentials, card or
 * gateway. Other tests run the program as a separate process to check the second-start refusal and
 * the self-update. Shell commands change the network under the program and restore it in finally
 * blocks, so later tests see the usual card and route.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DraleVik.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartFillsWindowFromSettingsAndGateway()
		{
			var settings = Ui.Account("plain01", "plainpw1");
			settings.ShowPopups = 1;
			settings.AutomaticReconnect = 1;
			MainForm form = Ui.Start(settings);
			// With no alternate saved, the server field holds the gateway, and the checkboxes
			// mirror the saved ShowPopups and AutomaticReconnect flags.
			Assert.Equal("10.77.0.1", Ui.Get<TextBox>(form, "AuthServer").Text);
			Assert.Equal("plain01", Ui.Get<TextBox>(form, "username").Text);
			Assert.Equal("plainpw1", Ui.Get<TextBox>(form, "password").Text);
			Assert.True(Ui.Get<CheckBox>(form, "checkBox4").Checked && Ui.Get<CheckBox>(form, "checkBox3").Checked);
			Assert.False(Ui.Get<CheckBox>(form, "checkBox2").Checked);
			Assert.Equal("1.0.0.0", Ui.Get<Label>(form, "label5").Text);
			Assert.Contains("Click \"Enter network\" to connect to the server.", Ui.Lines(form));
			Assert.True(Ui.Get<Button>(form, "enter_network").Enabled);
			Ui.Stop(form);
		}

		[Fact]
		public void SavedAlternateServerComesFirst()
		{
			var settings = Ui.Account("plain01", "plainpw1");
			settings.AlternateAuthServer = "127.0.0.1";
			MainForm form = Ui.Start(settings);
			Assert.Equal("127.0.0.1", Ui.Get<TextBox>(form, "AuthServer").Text);
			// The alternate is used even though nothing answers at it, so the info download fails
			// with error 405.
			Assert.Contains("Error[405]: downloading info.", Ui.Lines(form));
			Ui.Stop(form);
		}

		[Fact]
		public void ConnectOnStartupAndStartMinimized()
		{
			var settings = Ui.Account("plain01", "plainpw1");
			settings.ConnectOnStart = 1;
			settings.StartMinimized = 1;
			MainForm form = Ui.Start(settings);
			// The connection on start happens after the form opens, so the test waits for the
			// Connected line.
			Ui.Idle(form, () => Ui.Lines(form).Any(l => l.StartsWith("Connected from ip: ")));
			Assert.Contains("Connected from ip: 10.77.0.2", Ui.Lines(form));
			Ui.Stop(form);
		}

		[Fact]
		public void NoUserOrPasswordIsReported()
		{
			// A null user and password must give both a message and the 402 line.
			MainForm form = Ui.Start(Ui.Account(null, null));
			Assert.Contains("Please set your user and password.", Ui.Messages);
			Assert.Contains("Error[402]: Please set user and password.", Ui.Lines(form));
			Ui.Stop(form);
		}

		[Fact]
		public void NoCardAndNoGatewayAreReported()
		{
			// Moving the card into another network namespace leaves the program with no card. The
			// finally block moves it back and restores its address and default route.
			Program.Shell("ip link set eth0 netns dv-gateway");
			try
			{
				MainForm form = Ui.Start(Ui.Account("plain01", "plainpw1"));
				Assert.Contains("This system does not have any network cards enabled.", Ui.Messages);
				Assert.Contains("Error[400]: No network cards detected.", Ui.Lines(form));
				Ui.Stop(form);
			}
			finally
			{
				Program.Shell("ip -n dv-gateway link set eth0 netns dv-client && ip addr add 10.77.0.2/24 dev eth0 && ip link set eth0 up && ip route replace default via 10.77.0.1");
			}
			// Deleting only the default route keeps the card, which gives the no-gateway case
			// instead.
			Program.Shell("ip route del default");
			try
			{
				MainForm form = Ui.Start(Ui.Account("plain01", "plainpw1"));
				Assert.Contains("This system does not have a gateway set in the network propreties.", Ui.Messages);
				Assert.Contains("Error[401]: No network gateway detected.", Ui.Lines(form));
				Ui.Stop(form);
			}
			finally
			{
				Program.Shell("ip route replace default via 10.77.0.1");
			}
		}

		[Fact]
		public void SecondStartSaysSoAndExits()
		{
			string folder = Program.Folder(Ui.Account("plain01", "plainpw1"));
			// The sleeps give the first instance time to start and the second time to show its
			// dialog. The second must wait for OK, then exit with code 255, while the first keeps
			// running.
			var first = Program.Run(folder);
			Thread.Sleep(6000);
			var second = Program.Run(folder);
			try
			{
				Thread.Sleep(6000);
				Assert.False(second.HasExited);
				// Clicks every visible window titled OK, which dismisses the second instance's
				// message.
				Program.Shell("for w in $(xdotool search --onlyvisible --name ^OK$); do xdotool mousemove --window $w 10 10 click 1; done");
				Assert.True(second.WaitForExit(10000));
				Assert.Equal(255, second.ExitCode);
				Assert.False(first.HasExited);
			}
			finally
			{
				first.Kill();
				if (!second.HasExited)
					second.Kill();
			}
		}

		[Fact]
		public void ServerPushesIpSettingsAlternateServerAndCardWatch()
		{
			MainForm form = Ui.Start(Ui.Account("pusher01", "pusherpw1"));
			var lines = Ui.Lines(form);
			Assert.Contains("Received new settings from server:", lines);
			Assert.Contains(" IP:10.77.0.20", lines);
			Assert.Contains("DNS:10.77.0.3", lines);
			Assert.Contains("New settings saved.", lines);
			// The alternate server pushed by the server must already be saved in settings when
			// startup ends.
			Assert.Equal("10.77.0.1", new XmlCom.SettingsFunctions().LoadSetings().AlternateAuthServer);

			Ui.Click(form, "enter_network");
			Ui.Idle(form, () => Ui.Get<bool>(form, "AuthEnabled"));
			// A second active interface added while connected must bring up the card message and
			// enable Enter network again.
			Program.Shell("ip link add dv-extra type veth peer name dv-extra-peer && ip addr add 10.78.0.2/24 dev dv-extra && ip link set dv-extra up");
			try
			{
				Ui.Idle(form, () => Ui.Messages.Count > 0, 10);
				Assert.Contains("Please disable all network cards other then the one facing your provider.", Ui.Messages);
				Assert.True(Ui.Get<Button>(form, "enter_network").Enabled);
			}
			finally
			{
				Program.Shell("ip link del dv-extra");
				Ui.Stop(form);
			}
		}

		[Fact]
		public void NewerVersionIsDownloadedStartedAndTheProgramExits()
		{
			// Started from another working directory, as the Run key's start would be.
			string folder = Program.Folder(Ui.Account("updater01", "updatepw1"));
			// The program must exit with code 1 after saving update.exe in its own folder.
			// updated.txt is then polled for in the other working directory, 100 times at 100 ms,
			// for up to ten seconds.
			string elsewhere = Directory.CreateDirectory(folder + "-elsewhere").FullName;
			using (var program = Program.Run(folder, elsewhere))
			{
				Assert.True(program.WaitForExit(30000));
				Assert.Equal(1, program.ExitCode);
			}
			Assert.True(File.Exists(Path.Combine(folder, "update.exe")));
			for (int i = 0; i < 100 && !File.Exists(Path.Combine(elsewhere, "updated.txt")); i++)
				Thread.Sleep(100);
			Assert.True(File.Exists(Path.Combine(elsewhere, "updated.txt")));
		}
	}
}
