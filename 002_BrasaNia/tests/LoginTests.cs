using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DraleVik.Tests
{
	public class LoginTests
	{
		[Fact]
		public void D3_RefreshKeepsSessionAndRefusedSessionReconnects()
		{
			var settings = Ui.Account("plain01", "plainpw1");
			settings.AutomaticReconnect = 1;
			MainForm form = Ui.Start(settings);
			Ui.Click(form, "enter_network");
			Timer refresh = Ui.Get<Timer>(form, "RefreshTimer");
			Assert.True(refresh.Enabled);
			Assert.Equal(1000, refresh.Interval);
			XmlCom.UserLogin first = Ui.Get<XmlCom.UserLogin>(form, "Login");
			Ui.Idle(form, () => Ui.Get<XmlCom.UserLogin>(form, "Login") != first, 5);
			Assert.Equal("Ok", Ui.Get<XmlCom.UserLogin>(form, "Login").AuthResult);
			Assert.True(Ui.Get<bool>(form, "AuthEnabled"));

			Ui.Get<XmlCom.UserLogin>(form, "Login").AuthSessionID = "unknown";
			Ui.Idle(form, () => Ui.Lines(form).Contains("You have been disconnected."), 5);
			Assert.True(Ui.Get<Timer>(form, "reconn").Enabled);
			Ui.Idle(form, () => Ui.Lines(form).Count(l => l.StartsWith("Connected from ip: ")) == 2, 15);
			Assert.True(refresh.Enabled);
			Ui.Stop(form);
		}
	}
}
