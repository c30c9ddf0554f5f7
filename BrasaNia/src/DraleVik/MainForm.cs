/*
 * Runs a tray-resident login client for an authentication server reached over HTTPS on port 8445.
 * The constructor loads saved settings, picks the server address and starts a background query.
 * That query may download an updater and exit, or push new IP settings to the card; its completion
 * handler then fills the option controls and may log in at once. A successful login reply carries
 * a session ID and refresh delay that drive RefreshTimer, which keeps re-sending the session until
 * the server or a local check drops it, after which reconn can retry every 10 seconds.
 * AuthEnabled, Login, RequireInfo and Settings are shared by the background workers, the timers
 * and the button handlers.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Web;
using System.Xml.Serialization;
using System.Windows;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using BrasaNia;
using XmlCom;
using Microsoft.Win32;
namespace DraleVik
{
	/// <summary>
	/// Closing from the title bar only hides the window; only a confirmed exitProgram_Click sets
	/// closing and ends the message loop.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.StatusBarPanel statusBarPanel;

		/// <summary>
		/// Used here only for GetNetworkInfo, whose list of NetIFace entries feeds the gateway
		/// lookup, the startup checks, the card watch and the test report, and for SetIpSettings.
		/// </summary>
		BrasaNia.NetFunctions THN = new BrasaNia.NetFunctions();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.TabPage tabPage1;
		public System.Windows.Forms.ListBox ServerMsg;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.MaskedTextBox maskedTextBox1;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.CheckBox checkBox8;
		private System.Windows.Forms.CheckBox checkBox9;
		private System.Windows.Forms.CheckBox checkBox10;
		private System.Windows.Forms.NotifyIcon taskbar_ico;
		private System.Windows.Forms.ContextMenuStrip taskbar_menu;
		private System.Windows.Forms.ToolStripMenuItem showProgram;
		private System.Windows.Forms.ToolStripMenuItem exitProgram;

		/// <summary>
		/// Runs InitTest, the connection report, so the pings and name lookups do not block the
		/// window.
		/// </summary>
		private BackgroundWorker BgWk = new BackgroundWorker();
		/// <summary>
		/// Runs GateConnect; its completion handler decides whether RefreshTimer or reconn runs
		/// next. Started from login_Click, reconn_Tick and the connect-on-start path.
		/// </summary>
		private BackgroundWorker BgConnector = new BackgroundWorker();
		/// <summary>
		/// Runs DownloadUpdates exactly once, started at the end of the constructor.
		/// </summary>
		private BackgroundWorker BgUpdater = new BackgroundWorker();
		/// <summary>
		/// While enabled, fires every 3 seconds to count network cards; it is enabled only when the
		/// server reply sets MultipleNetCards to 1.
		/// </summary>
		private System.Windows.Forms.Timer check_network;
		/// <summary>
		/// Set only when the program really must end, so that MainForm_FormClosing does not turn
		/// that close into a hide.
		/// </summary>
		private bool closing = false;
		/// <summary>
		/// True only from an Ok login reply until a refresh fails, the card watch finds extra cards
		/// or a refresh throws; RefreshTimer_Tick stops itself when it finds this false.
		/// </summary>
		private bool AuthEnabled = true;
		/// <summary>
		/// Loads and saves the XmlSettings object; every settings change below is followed by
		/// SaveSettings with the whole object.
		/// </summary>
		private XmlCom.SettingsFunctions XCOMM = new XmlCom.SettingsFunctions();

		private XmlSettings Settings;
		/// <summary>
		/// Holds the most recent login or refresh reply; each reply replaces the object, so
		/// AuthSessionID, RefreshDelay and TvListUrl always come from the newest answer.
		/// </summary>
		private UserLogin Login = new XmlCom.UserLogin();
		/// <summary>
		/// Starts empty, so the constructor's call to SetAuthServer sees no server-sent alternate;
		/// DownloadUpdates replaces it with the server's reply.
		/// </summary>
		private XmlRequireInfo RequireInfo = new XmlRequireInfo();
		private System.Windows.Forms.ToolTip MessageSystem;
		public System.Windows.Forms.Timer RefreshTimer;
		private System.Windows.Forms.CheckBox checkBox11;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button enter_network;
		private System.Windows.Forms.TextBox password;
		private System.Windows.Forms.TextBox username;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button NetworkLogout;
		private System.Windows.Forms.TextBox AuthServer;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button test;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox AlternateAuth;
		private System.Windows.Forms.Button button2;
		private string TvListUrl = null;
		/// <summary>
		/// Fires 10 seconds after being enabled; reconn_Tick disables it before reconnecting, so
		/// each failure arms a single retry.
		/// </summary>
		public System.Windows.Forms.Timer reconn;
		/// <summary>
		/// At most one TV window is kept open; launch_tv closes and disposes the old one before
		/// creating another.
		/// </summary>
		private System.Windows.Forms.Form TvForm = null;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox vpass;
		private System.Windows.Forms.TextBox npass;
		private System.Windows.Forms.TextBox opass;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.ListBox listChange;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.ToolTip toolTip1;
		private ToolStripMenuItem taskbar_tv;
		/// <summary>
		/// Builds the form, wires the workers and starts the startup query; the rest of startup
		/// continues in DownloadUpdates_Complete once that query ends.
		/// </summary>
		public MainForm()
		{
			// Make sure the application is not started in 2 instances
			Process current = Process.GetCurrentProcess();
			string pn = current.ProcessName;
			// GetProcessesByName also returns this process, so a count above 1 means another
			// process with the same name is already running.
			bool app_running = (Process.GetProcessesByName(pn).Length > 1);
			
			if(app_running)
			{				
				closing = true;
				MessageBox.Show(this,"Apllication is already running.","DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				// The process ends here before InitializeComponent, so no controls or tray icon
				// are ever created for the second copy.
				System.Environment.Exit(-1);				
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Handlers are attached before any RunWorkerAsync call; the updater is started last
			// because DownloadUpdates reads Settings, which is loaded just below.
			BgWk.DoWork += new DoWorkEventHandler(InitTest);

			BgConnector.DoWork += new DoWorkEventHandler(GateConnect);
			BgConnector.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GateConnect_Complete);

			BgUpdater.DoWork += new DoWorkEventHandler(DownloadUpdates);
			BgUpdater.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DownloadUpdates_Complete);
			
			//Load settings from file and populate form.
      Settings = XCOMM.LoadSetings();

			// Runs before the server has answered, so the address comes from the saved alternate
			// or the first gateway; DownloadUpdates_Complete calls it again once RequireInfo is
			// filled.
			SetAuthServer();

      AlternateAuth.Text = Settings.AlternateAuthServer;
      // A saved alternate shorter than 7 characters counts as none: the box and its Save and
      // Remove buttons stay disabled until a failed startup query enables them.
      if((Settings.AlternateAuthServer == null) || (Settings.AlternateAuthServer.Length < 7))
      {
        AlternateAuth.Enabled = false;
        button1.Enabled = false;
		button2.Enabled = false;
      }

      // Login controls stay disabled while the startup query runs; DownloadUpdates or its
      // completion handler enables them again.
      AuthEnabled = false;
			enter_network.Enabled = false;
			NetworkLogout.Enabled = false;

      ServerMsg.Items.Add("Checking for updates...");
      ServerMsg.Items.Add("Please wait.");
      BgUpdater.RunWorkerAsync();
		}

		/// <summary>
		/// Saves the file at RequireInfo.UpdateUrl as update.exe next to the executable, starts it
		/// and ends this process with exit code 1. A failed download or start only logs the error,
		/// and startup carries on.
		/// </summary>
		private void DownloadUpd(string url)
		{
      ServerMsg.Items.Add("Downloading updates...");
      WebClient downloadClient = new WebClient();
      try
      {
        downloadClient.DownloadFile(RequireInfo.UpdateUrl,Application.StartupPath + "\\update.exe");

        Process updloader = new Process();
        updloader.StartInfo.FileName = Application.StartupPath + "\\update.exe";
        updloader.Start();
        updloader.Dispose();

        System.Environment.Exit(1);
      }
      catch(Exception err)
      {
        ServerMsg.Items.Add("Error[407]: Download failed.");
        ServerMsg.Items.Add(err.Message);
      }
		}

		private XmlTextReader getPage(string url)
		{
			System.Net.WebRequest myRequest =System.Net.WebRequest.Create(url);
			try
			{
				myRequest.Timeout = 10000; // 10 Seconds
				((System.Net.HttpWebRequest)myRequest).KeepAlive=false;

				System.Net.WebResponse serverResponse = myRequest.GetResponse();
				if(serverResponse != null)
				{
					try
					{
						// Get a stream object associated with the response object.
						Stream ReceiveStream = serverResponse.GetResponseStream();
                        XmlTextReader myPage = new XmlTextReader(ReceiveStream);
						myPage.DtdProcessing = DtdProcessing.Prohibit;
						return myPage;
					}
					catch(Exception err1)
					{
						ServerMsg.Items.Add("Error[501]: Stream create failed.");
						ServerMsg.Items.Add(err1.Message);
						return null;
					}
				}
			}
			catch(Exception err)
			{
				ServerMsg.Items.Add("Error[502]: WebRequest create failed.");
				ServerMsg.Items.Add(err.Message);
				return null;
			}
			return null;
		}

		/// <summary>
		/// Background half of startup. It runs only when a username and password were saved
		/// earlier; otherwise it returns at once and the completion handler continues with an empty
		/// RequireInfo. The reply is deserialized straight from the request URL into RequireInfo.
		/// </summary>
		private void DownloadUpdates(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			if((Settings.username != null) && (Settings.password != null))
			{
				System.Net.ServicePointManager.CertificatePolicy = new Policy();
                string RequireUrl = "https://" + AuthServer.Text + ":8445/userlogin.php?op=R3qu1r31nf0&username=" + Settings.username + "&password=" + Settings.password + "&version=" + Application.ProductVersion + "&AlternateAuthServer=" + Settings.AlternateAuthServer + "&WindowsVersion=Xp";

				try
				{
					
					XmlTextReader Xrt = new XmlTextReader(RequireUrl);					
					Xrt.DtdProcessing = DtdProcessing.Prohibit;
                    XmlSerializer serializer = new XmlSerializer(typeof(XmlRequireInfo));
                    RequireInfo = (XmlRequireInfo)serializer.Deserialize(Xrt);
                    Xrt.Close();

					if((RequireInfo.UpdateVersion != null) && (RequireInfo.UpdateVersion != Application.ProductVersion) && (RequireInfo.UpdateVersion.Trim() != ""))
					{
						if(RequireInfo.UpdateUrl != null)
							DownloadUpd(RequireInfo.UpdateUrl);
					}

					// New addresses are applied only when all five values arrived; if any one is
					// missing the card is left untouched and nothing is logged.
					if((RequireInfo.SetIp !=null) && (RequireInfo.SetGw !=null) && (RequireInfo.SetNm !=null) && (RequireInfo.SetDns !=null) && (RequireInfo.SetDnsAlt != null))
					{
						// RemoteIp from the same reply is passed first, alongside the new address,
						// mask, gateway and two DNS servers; the boolean result chooses which log
						// block is written.
						if(THN.SetIpSettings(RequireInfo.RemoteIp,RequireInfo.SetIp,RequireInfo.SetNm,RequireInfo.SetGw,RequireInfo.SetDns,RequireInfo.SetDnsAlt))
						{
							ServerMsg.Items.Add("Received new settings from server:");
							ServerMsg.Items.Add(" IP:"+RequireInfo.SetIp);
							ServerMsg.Items.Add(" NM:"+RequireInfo.SetNm);
							ServerMsg.Items.Add(" GW:"+RequireInfo.SetGw);
							ServerMsg.Items.Add("DNS:"+RequireInfo.SetDns);
							ServerMsg.Items.Add("DNS:"+RequireInfo.SetDnsAlt);
							ServerMsg.Items.Add("New settings saved.");
							AuthEnabled = false;
							enter_network.Enabled = true;
							NetworkLogout.Enabled = false;
						}
						else
						{
							ServerMsg.Items.Add("Error[404]: Unable to set new settings:");
							ServerMsg.Items.Add(" IP:"+RequireInfo.SetIp);
							ServerMsg.Items.Add(" NM:"+RequireInfo.SetNm);
							ServerMsg.Items.Add(" GW:"+RequireInfo.SetGw);
							ServerMsg.Items.Add("DNS:"+RequireInfo.SetDns);
							ServerMsg.Items.Add("DNS:"+RequireInfo.SetDnsAlt);
							AuthEnabled = false;
							enter_network.Enabled = true;
							NetworkLogout.Enabled = false;
							return;
						}
					}

				}
				catch(Exception err)
				{
					ServerMsg.Items.Add("Error[405]: downloading info.");
					ServerMsg.Items.Add(err.Message);
					ServerMsg.Items.Add(err.StackTrace);
					// A failed query enables the alternate-server controls, so the user can enter
					// another server even when none was saved before.
					AlternateAuth.Enabled = true;
					button1.Enabled = true;
					button2.Enabled = true;
					AuthEnabled = false;
					enter_network.Enabled = true;
					NetworkLogout.Enabled = false;
				}
			}

			return;
		}

		/// <summary>
		/// Runs on the window's thread after DownloadUpdates, whether it returned early, changed
		/// the card or failed. It picks the server again now that RequireInfo may carry an
		/// alternate, loads saved options into the controls, then runs ExecuteChecks. If the checks
		/// fail, Enter Network is enabled again so the user can correct the fields; if they pass,
		/// it either logs in at once or waits for a click.
		/// </summary>
		private void DownloadUpdates_Complete (object sender, RunWorkerCompletedEventArgs e)
		{
			SetAuthServer();

			// The card watch timer is started here, on the window's thread, where its ticks arrive.
			if(RequireInfo.MultipleNetCards == 1)
			{
				check_network.Enabled = true;
			}

      label5.Text = Application.ProductVersion;

			// Try to set username and password from settings file.
			if(Settings.username != null)
				username.Text = Settings.username;
			if(Settings.password != null)
				password.Text = Settings.password;

      // Load Gui with the settings from config file.
			if(Settings.ShowPopups == 1)
				checkBox4.Checked = true;
			if(Settings.AutomaticReconnect == 1)
				checkBox3.Checked = true;
      
      // The Run key is opened read-only just to see whether a DraleVik value exists; checkBox1
      // reacts to Click rather than CheckedChanged, so ticking it here does not write the
      // registry.
      RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run",false);
      if((string)rk.GetValue("DraleVik") != null)
          checkBox1.Checked = true;

      rk.Close();
			if(Settings.StartMinimized == 1)
				checkBox2.Checked = true;
      if(Settings.ConnectOnStart == 1)
        checkBox11.Checked = true;

			// Execute the network checks
			if (!ExecuteChecks())
        enter_network.Enabled = true;
      else
      {
        // Execute the login procedure directly if you have connect on start checked. 
        if(Settings.ConnectOnStart == 1)
        {
          // The button is disabled before the worker starts, so a click cannot try to start
          // BgConnector a second time while it is busy.
          enter_network.Enabled = false;
          ServerMsg.Items.Add("Connecting to: "+AuthServer.Text);
          BgConnector.RunWorkerAsync();
        }
        else
        {
          AuthEnabled = false;
          enter_network.Enabled = true;
          NetworkLogout.Enabled = false;
          ServerMsg.Items.Add("Click \"Enter network\" to connect to the server.");
        }
      }

      // Hide the window if start minimized is set.
      if(Settings.StartMinimized == 1)
      {
        showProgram.Text = "Show Program";
		this.Hide();
      }
		}

		private void SetAuthServer()
		{
			// Set the auth server 
			if( (Settings.AlternateAuthServer != null) && (Settings.AlternateAuthServer.Length >= 7) && (RequireInfo.AlternateAuthServer == null))
			{
				AuthServer.Text = Settings.AlternateAuthServer;
			}
			else
			{
				if((RequireInfo.AlternateAuthServer != null) && (RequireInfo.AlternateAuthServer.Length >= 7))
				{
					AuthServer.Text = RequireInfo.AlternateAuthServer;
					Settings.AlternateAuthServer = RequireInfo.AlternateAuthServer;
					XCOMM.SaveSettings(Settings);
				}
				else
					AuthServer.Text = FindGw();
			}			
		}

		/// <summary>
		/// Returns the first gateway string of at least 7 characters, scanning cards and their
		/// gateways in list order, or null when no card has one.
		/// </summary>
		private string FindGw()
		{
			ArrayList NetIfaces = THN.GetNetworkInfo();
			foreach(NetIFace NI in NetIfaces)
			{
				foreach(string gw in NI.Gateways)
				{
					if(gw.Length >= 7)
						return gw;
				}
			}
			return null;
		}

		/// <summary>
		/// Checks, in order, that a card exists, that a server address is set and that both
		/// credentials are non-blank. The first failure disables login, shows a box, logs a
		/// numbered error and returns false, so the later checks do not run.
		/// </summary>
		private bool ExecuteChecks()
		{
			ArrayList NetIfaces = THN.GetNetworkInfo();
			if(NetIfaces.Count == 0)
			{
				AuthEnabled = false;
				enter_network.Enabled = false;
				MessageBox.Show(this,"This system does not have any network cards enabled.","DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Stop);
        ServerMsg.Items.Add("Error[400]: No network cards detected.");
        return false;
			}

			// A length under 7 also covers the case where SetAuthServer found no gateway and the
			// box is empty.
			if(AuthServer.Text.Length < 7)
			{
				AuthEnabled = false;
				enter_network.Enabled = false;
				MessageBox.Show(this,"This system does not have a gateway set in the network propreties.","DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Stop);
        ServerMsg.Items.Add("Error[401]: No network gateway detected.");
        return false;
			}
      
      if(username.Text.Trim()=="" || password.Text.Trim()=="")
			{
				AuthEnabled = false;
				enter_network.Enabled = false;
				MessageBox.Show(this,"Please set your user and password.","DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Stop);
        ServerMsg.Items.Add("Error[402]: Please set user and password.");
        return false;
      }

      return true;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.ServerMsg = new System.Windows.Forms.ListBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button5 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.AlternateAuth = new System.Windows.Forms.TextBox();
			this.test = new System.Windows.Forms.Button();
			this.checkBox11 = new System.Windows.Forms.CheckBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.listChange = new System.Windows.Forms.ListBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.vpass = new System.Windows.Forms.TextBox();
			this.npass = new System.Windows.Forms.TextBox();
			this.opass = new System.Windows.Forms.TextBox();
			this.button4 = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.checkBox8 = new System.Windows.Forms.CheckBox();
			this.checkBox9 = new System.Windows.Forms.CheckBox();
			this.checkBox10 = new System.Windows.Forms.CheckBox();
			this.taskbar_ico = new System.Windows.Forms.NotifyIcon(this.components);
			this.taskbar_menu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.showProgram = new System.Windows.Forms.ToolStripMenuItem();
			this.taskbar_tv = new System.Windows.Forms.ToolStripMenuItem();
			this.exitProgram = new System.Windows.Forms.ToolStripMenuItem();
			this.check_network = new System.Windows.Forms.Timer(this.components);
			this.MessageSystem = new System.Windows.Forms.ToolTip(this.components);
			this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
			this.enter_network = new System.Windows.Forms.Button();
			this.password = new System.Windows.Forms.TextBox();
			this.username = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.NetworkLogout = new System.Windows.Forms.Button();
			this.AuthServer = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.reconn = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.taskbar_menu.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(304, 64);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 477);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(296, 24);
			this.statusBar.SizingGrip = false;
			this.statusBar.TabIndex = 2;
			// 
			// statusBarPanel
			// 
			this.statusBarPanel.Name = "statusBarPanel";
			this.statusBarPanel.Text = "http://www.provider.example";
			this.statusBarPanel.ToolTipText = "Gate Status";
			this.statusBarPanel.Width = 300;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(1, 60);
			this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(295, 255);
			this.tabControl1.TabIndex = 12;
			this.tabControl1.TabStop = false;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.ServerMsg);
			this.tabPage1.ForeColor = System.Drawing.SystemColors.Control;
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(287, 229);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Server Message";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// ServerMsg
			// 
			this.ServerMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.ServerMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ServerMsg.ForeColor = System.Drawing.Color.Black;
			this.ServerMsg.Location = new System.Drawing.Point(0, 3);
			this.ServerMsg.Name = "ServerMsg";
			this.ServerMsg.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.ServerMsg.Size = new System.Drawing.Size(285, 223);
			this.ServerMsg.TabIndex = 2;
			this.ServerMsg.TabStop = false;
			this.ServerMsg.Click += new System.EventHandler(this.ServerMsg_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.label5);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(287, 229);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Application Settings";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(232, 213);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "1.0.0.0";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(181, 213);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Version:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button5);
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.AlternateAuth);
			this.groupBox1.Controls.Add(this.test);
			this.groupBox1.Controls.Add(this.checkBox11);
			this.groupBox1.Controls.Add(this.checkBox4);
			this.groupBox1.Controls.Add(this.checkBox3);
			this.groupBox1.Controls.Add(this.checkBox2);
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Location = new System.Drawing.Point(5, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 210);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// button5
			// 
			this.button5.Enabled = false;
			this.button5.Image = global::DraleVik.Properties.Resources.icon_tv;
			this.button5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button5.Location = new System.Drawing.Point(151, 169);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(125, 24);
			this.button5.TabIndex = 20;
			this.button5.Text = "Launch TV";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(210, 135);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(57, 20);
			this.button2.TabIndex = 19;
			this.button2.Text = "Remove";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(151, 135);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(57, 20);
			this.button1.TabIndex = 18;
			this.button1.Text = "Save";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// AlternateAuth
			// 
			this.AlternateAuth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.AlternateAuth.Location = new System.Drawing.Point(9, 135);
			this.AlternateAuth.Name = "AlternateAuth";
			this.AlternateAuth.Size = new System.Drawing.Size(136, 20);
			this.AlternateAuth.TabIndex = 17;
			// 
			// test
			// 
			this.test.BackColor = System.Drawing.SystemColors.Control;
			this.test.Image = ((System.Drawing.Image)(resources.GetObject("test.Image")));
			this.test.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.test.Location = new System.Drawing.Point(9, 169);
			this.test.Name = "test";
			this.test.Size = new System.Drawing.Size(136, 24);
			this.test.TabIndex = 16;
			this.test.Text = "Test Connection";
			this.test.UseVisualStyleBackColor = false;
			this.test.Click += new System.EventHandler(this.test_Click);
			// 
			// checkBox11
			// 
			this.checkBox11.AutoSize = true;
			this.checkBox11.Location = new System.Drawing.Point(9, 65);
			this.checkBox11.Name = "checkBox11";
			this.checkBox11.Size = new System.Drawing.Size(116, 17);
			this.checkBox11.TabIndex = 7;
			this.checkBox11.Text = "Connect on startup";
			this.checkBox11.UseVisualStyleBackColor = true;
			this.checkBox11.CheckedChanged += new System.EventHandler(this.checkBox11_CheckedChanged);
			// 
			// checkBox4
			// 
			this.checkBox4.AutoSize = true;
			this.checkBox4.Location = new System.Drawing.Point(10, 111);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(136, 17);
			this.checkBox4.TabIndex = 3;
			this.checkBox4.Text = "Show popup messages";
			this.checkBox4.UseVisualStyleBackColor = true;
			this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
			// 
			// checkBox3
			// 
			this.checkBox3.AutoSize = true;
			this.checkBox3.Location = new System.Drawing.Point(10, 88);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(124, 17);
			this.checkBox3.TabIndex = 2;
			this.checkBox3.Text = "Automatic reconnect";
			this.checkBox3.UseVisualStyleBackColor = true;
			this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.Location = new System.Drawing.Point(10, 42);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(96, 17);
			this.checkBox2.TabIndex = 1;
			this.checkBox2.Text = "Start minimized";
			this.checkBox2.UseVisualStyleBackColor = true;
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(10, 19);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(114, 17);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Start with windows";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.Click += new System.EventHandler(this.checkBox1_Click);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox3);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(287, 229);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Change Password";
			this.MessageSystem.SetToolTip(this.tabPage3, "Change your password easy.");
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.listChange);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.vpass);
			this.groupBox3.Controls.Add(this.npass);
			this.groupBox3.Controls.Add(this.opass);
			this.groupBox3.Controls.Add(this.button4);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Location = new System.Drawing.Point(3, 3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(284, 223);
			this.groupBox3.TabIndex = 8;
			this.groupBox3.TabStop = false;
			// 
			// listChange
			// 
			this.listChange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.listChange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listChange.ForeColor = System.Drawing.Color.Black;
			this.listChange.Location = new System.Drawing.Point(3, 12);
			this.listChange.Name = "listChange";
			this.listChange.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.listChange.Size = new System.Drawing.Size(278, 93);
			this.listChange.TabIndex = 16;
			this.listChange.TabStop = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(17, 166);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(82, 13);
			this.label9.TabIndex = 15;
			this.label9.Text = "Verify Password";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(17, 140);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(78, 13);
			this.label7.TabIndex = 14;
			this.label7.Text = "New Password";
			// 
			// vpass
			// 
			this.vpass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.vpass.Location = new System.Drawing.Point(112, 163);
			this.vpass.Name = "vpass";
			this.vpass.PasswordChar = '*';
			this.vpass.Size = new System.Drawing.Size(152, 20);
			this.vpass.TabIndex = 13;
			// 
			// npass
			// 
			this.npass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.npass.Location = new System.Drawing.Point(112, 137);
			this.npass.Name = "npass";
			this.npass.PasswordChar = '*';
			this.npass.Size = new System.Drawing.Size(152, 20);
			this.npass.TabIndex = 12;
			// 
			// opass
			// 
			this.opass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.opass.Location = new System.Drawing.Point(112, 111);
			this.opass.Name = "opass";
			this.opass.PasswordChar = '*';
			this.opass.Size = new System.Drawing.Size(152, 20);
			this.opass.TabIndex = 11;
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(135, 194);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(129, 24);
			this.button4.TabIndex = 14;
			this.button4.Text = "Change Password";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(23, 114);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 13);
			this.label6.TabIndex = 9;
			this.label6.Text = "Old Password";
			// 
			// button3
			// 
			this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
			this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button3.Location = new System.Drawing.Point(10, 199);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(136, 24);
			this.button3.TabIndex = 14;
			this.button3.Text = "Test Connection";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(53, 137);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(99, 13);
			this.label8.TabIndex = 6;
			this.label8.Text = "Timeout in seconds";
			// 
			// maskedTextBox1
			// 
			this.maskedTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.maskedTextBox1.Location = new System.Drawing.Point(10, 134);
			this.maskedTextBox1.Mask = "00";
			this.maskedTextBox1.Name = "maskedTextBox1";
			this.maskedTextBox1.Size = new System.Drawing.Size(37, 20);
			this.maskedTextBox1.TabIndex = 5;
			this.maskedTextBox1.Text = "30";
			// 
			// checkBox6
			// 
			this.checkBox6.AutoSize = true;
			this.checkBox6.Location = new System.Drawing.Point(10, 111);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Size = new System.Drawing.Size(123, 17);
			this.checkBox6.TabIndex = 4;
			this.checkBox6.Text = "Notify me of updates";
			this.checkBox6.UseVisualStyleBackColor = true;
			// 
			// checkBox7
			// 
			this.checkBox7.AutoSize = true;
			this.checkBox7.Location = new System.Drawing.Point(10, 88);
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.Size = new System.Drawing.Size(136, 17);
			this.checkBox7.TabIndex = 3;
			this.checkBox7.Text = "Show popup messages";
			this.checkBox7.UseVisualStyleBackColor = true;
			// 
			// checkBox8
			// 
			this.checkBox8.AutoSize = true;
			this.checkBox8.Location = new System.Drawing.Point(10, 65);
			this.checkBox8.Name = "checkBox8";
			this.checkBox8.Size = new System.Drawing.Size(124, 17);
			this.checkBox8.TabIndex = 2;
			this.checkBox8.Text = "Automatic reconnect";
			this.checkBox8.UseVisualStyleBackColor = true;
			// 
			// checkBox9
			// 
			this.checkBox9.AutoSize = true;
			this.checkBox9.Location = new System.Drawing.Point(10, 42);
			this.checkBox9.Name = "checkBox9";
			this.checkBox9.Size = new System.Drawing.Size(96, 17);
			this.checkBox9.TabIndex = 1;
			this.checkBox9.Text = "Start minimized";
			this.checkBox9.UseVisualStyleBackColor = true;
			// 
			// checkBox10
			// 
			this.checkBox10.AutoSize = true;
			this.checkBox10.Location = new System.Drawing.Point(10, 19);
			this.checkBox10.Name = "checkBox10";
			this.checkBox10.Size = new System.Drawing.Size(114, 17);
			this.checkBox10.TabIndex = 0;
			this.checkBox10.Text = "Start with windows";
			this.checkBox10.UseVisualStyleBackColor = true;
			// 
			// taskbar_ico
			// 
			this.taskbar_ico.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.taskbar_ico.BalloonTipTitle = "DraleVik";
			this.taskbar_ico.ContextMenuStrip = this.taskbar_menu;
			this.taskbar_ico.Icon = ((System.Drawing.Icon)(resources.GetObject("taskbar_ico.Icon")));
			this.taskbar_ico.Text = "DraleVik";
			this.taskbar_ico.Visible = true;
			this.taskbar_ico.Click += new System.EventHandler(this.taskbar_ico_Click);
			this.taskbar_ico.DoubleClick += new System.EventHandler(this.taskbar_ico_DoubleClick);
			// 
			// taskbar_menu
			// 
			this.taskbar_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showProgram,
            this.taskbar_tv,
            this.exitProgram});
			this.taskbar_menu.Name = "taskbar_menu";
			this.taskbar_menu.Size = new System.Drawing.Size(155, 70);
			// 
			// showProgram
			// 
			this.showProgram.Name = "showProgram";
			this.showProgram.Size = new System.Drawing.Size(154, 22);
			this.showProgram.Text = "Show Program";
			this.showProgram.Click += new System.EventHandler(this.showProgram_Click);
			// 
			// taskbar_tv
			// 
			this.taskbar_tv.Enabled = false;
			this.taskbar_tv.Name = "taskbar_tv";
			this.taskbar_tv.Size = new System.Drawing.Size(154, 22);
			this.taskbar_tv.Text = "Launch Tv";
			this.taskbar_tv.Click += new System.EventHandler(this.taskbar_tv_Click);
			// 
			// exitProgram
			// 
			this.exitProgram.Name = "exitProgram";
			this.exitProgram.Size = new System.Drawing.Size(154, 22);
			this.exitProgram.Text = "Exit Program";
			this.exitProgram.Click += new System.EventHandler(this.exitProgram_Click);
			// 
			// check_network
			// 
			this.check_network.Interval = 3000;
			this.check_network.Tick += new System.EventHandler(this.check_network_Tick);
			// 
			// MessageSystem
			// 
			this.MessageSystem.IsBalloon = true;
			// 
			// RefreshTimer
			// 
			this.RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
			// 
			// enter_network
			// 
			this.enter_network.Image = ((System.Drawing.Image)(resources.GetObject("enter_network.Image")));
			this.enter_network.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.enter_network.Location = new System.Drawing.Point(7, 115);
			this.enter_network.Name = "enter_network";
			this.enter_network.Size = new System.Drawing.Size(136, 24);
			this.enter_network.TabIndex = 11;
			this.enter_network.Text = "Enter Network";
			this.enter_network.Click += new System.EventHandler(this.login_Click);
			// 
			// password
			// 
			this.password.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.password.Location = new System.Drawing.Point(77, 77);
			this.password.Name = "password";
			this.password.PasswordChar = '*';
			this.password.Size = new System.Drawing.Size(208, 20);
			this.password.TabIndex = 14;
			// 
			// username
			// 
			this.username.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.username.Location = new System.Drawing.Point(77, 53);
			this.username.Name = "username";
			this.username.Size = new System.Drawing.Size(208, 20);
			this.username.TabIndex = 15;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(10, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 16);
			this.label1.TabIndex = 16;
			this.label1.Text = "Username:";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(10, 79);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = "Password:";
			// 
			// NetworkLogout
			// 
			this.NetworkLogout.Enabled = false;
			this.NetworkLogout.Image = ((System.Drawing.Image)(resources.GetObject("NetworkLogout.Image")));
			this.NetworkLogout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.NetworkLogout.Location = new System.Drawing.Point(149, 115);
			this.NetworkLogout.Name = "NetworkLogout";
			this.NetworkLogout.Size = new System.Drawing.Size(136, 24);
			this.NetworkLogout.TabIndex = 18;
			this.NetworkLogout.Text = "Disconnect";
			this.NetworkLogout.Click += new System.EventHandler(this.NetworkLogout_Click);
			// 
			// AuthServer
			// 
			this.AuthServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.AuthServer.Enabled = false;
			this.AuthServer.Location = new System.Drawing.Point(77, 27);
			this.AuthServer.Name = "AuthServer";
			this.AuthServer.Size = new System.Drawing.Size(208, 20);
			this.AuthServer.TabIndex = 19;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(4, 31);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(73, 16);
			this.label4.TabIndex = 20;
			this.label4.Text = "AuthServer:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.AuthServer);
			this.groupBox2.Controls.Add(this.NetworkLogout);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.username);
			this.groupBox2.Controls.Add(this.password);
			this.groupBox2.Controls.Add(this.enter_network);
			this.groupBox2.Location = new System.Drawing.Point(1, 319);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(296, 155);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Login Area";
			// 
			// reconn
			// 
			this.reconn.Interval = 10000;
			this.reconn.Tick += new System.EventHandler(this.reconn_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 501);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.pictureBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(304, 528);
			this.MinimumSize = new System.Drawing.Size(304, 528);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DraleVik";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.taskbar_menu.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Control.CheckForIllegalCrossThreadCalls = false;
			Application.Run(new MainForm());
		}

		#region GUI App methods
		/// <summary>
		/// Validates the server, then the username, then the password, stopping at the first
		/// problem. Both credentials need at least 5 characters and are saved to the settings file
		/// before the request goes out, so the next startup query can use them.
		/// </summary>
		private void login_Click(object sender, System.EventArgs e)
		{
			if(AuthServer.Text.Length < 7)
			{
				MessageBox.Show("Error: You do not have a gateway set on your system." ,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}

			if(username.Text.Length >= 5)
				Settings.username = username.Text;
			else
			{
				MessageBox.Show("Error: Username must contain at least 5 charachters." ,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			if(password.Text.Length >= 5)
				Settings.password = password.Text;
			else
			{
				MessageBox.Show("Error: Password must contain at least 5 charachters." ,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}

			XCOMM.SaveSettings(Settings);
			ServerMsg.Items.Add("Connecting to: "+AuthServer.Text);
			BgConnector.RunWorkerAsync();
		}

		/// <summary>
		/// The button keeps its waiting text and stays disabled until InitTest restores it, just
		/// before the report is shown.
		/// </summary>
		private void test_Click(object sender, System.EventArgs e)
		{
			test.Text = "Please wait";
			test.Enabled = false;
			BgWk.RunWorkerAsync();
		}

		/// <summary>
		/// Test all network settings and try pinging for connection
		/// </summary>
		private void InitTest(object sender, DoWorkEventArgs e)
		{
			// Builds the support code shown in the last row. It starts with the card flag and a
			// dash, then one digit per gateway ping, the server ping when an address is set, and
			// the three host pings (1 reply, 0 timeout, 2 error). Each card then adds a dash, a
			// speed digit (1 for 100, 2 for 10, 0 otherwise), a gateway digit and a DNS digit. One
			// card with one gateway, every ping answered, speed 100 and a DNS server gives
			// 1-11111-111.
			string RetValues = "";

			Form testwin = new Form();
			testwin.Height = 400;
			ListView testview = new ListView();
			testview.Dock = DockStyle.Fill;
			testview.FullRowSelect = true;
			testview.View = View.Details;
			testview.GridLines = true;
			testview.HeaderStyle = ColumnHeaderStyle.Nonclickable;

			ColumnHeader mycolumn = new ColumnHeader();
			ColumnHeader mycolumn2 = new ColumnHeader();
			mycolumn.Text = "Ping Host";
			mycolumn2.Text = "Reply";
			mycolumn2.TextAlign = HorizontalAlignment.Right;
			mycolumn.Width = 120;
			mycolumn2.Width = 163;

			testview.Columns.Add(mycolumn);
			testview.Columns.Add(mycolumn2);

			testwin.Icon = this.Icon;
			testwin.Text = "Connection Report";
			testwin.StartPosition = FormStartPosition.CenterParent;
			
			testview.Items.Clear();

			// Initiate Ping Functions
			Ping myping = new Ping();
			ArrayList NetIfaces = THN.GetNetworkInfo();

			FindGw();
      		// Timeout in milliseconds for every Ping.Send call below.
      		int Timeout = 120;
			string url;

			ListViewItem Lreply = new ListViewItem("Card status");
			if(NetIfaces.Count == 0)
			{
				Lreply.SubItems.Add("Disabled");
				RetValues += "0-";
			}
			else
			{
				Lreply.SubItems.Add("Enabled");
				RetValues += "1-";
			}
			testview.Items.Add(Lreply);

			Lreply = new ListViewItem("----------------------");
			Lreply.SubItems.Add("--------------------------------------------------");
			Lreply.BackColor = Color.FromArgb(223,223,223);
			testview.Items.Add(Lreply);
			foreach(NetIFace NI in NetIfaces)
			{
				foreach(string gw in NI.Gateways)
				{
					Lreply = new ListViewItem("GwServer");
					try
					{
						PingReply myReply = myping.Send(gw,Timeout);
						// Any status other than these two, including other failure codes, counts
						// as a reply and shows the round-trip time.
						if(myReply.Status.ToString() != "TimedOut" && myReply.Status.ToString() != "DestinationHostUnreachable")
						{
							Lreply.SubItems.Add(myReply.RoundtripTime.ToString()+"ms");
							RetValues += "1";
						}
						else
						{
							Lreply.SubItems.Add("Timeout");
							RetValues += "0";
						}
					}
					catch(PingException myException)
					{
						Lreply.SubItems.Add(myException.Message);
						RetValues += "2";
					}
					testview.Items.Add(Lreply);
				}
			}
			
			//AuthServer
			if(AuthServer.Text.Length >= 7)
			{
				Lreply = new ListViewItem("AuthServer");
				url = AuthServer.Text;
				try
				{
					PingReply myReply = myping.Send(url,Timeout);
          Console.WriteLine(myReply.Status.ToString());
					if(myReply.Status.ToString() != "TimedOut" && myReply.Status.ToString() != "DestinationHostUnreachable")
					{
						Lreply.SubItems.Add(myReply.RoundtripTime.ToString()+"ms");
						RetValues += "1";
					}
					else
					{
						Lreply.SubItems.Add("Timeout");
						RetValues += "0";
					}
				}
				catch(Exception myException)
				{
					Lreply.SubItems.Add(myException.Message);
					RetValues += "2";
				}
				testview.Items.Add(Lreply);
			}

			// Ping Internet site 1
			Lreply = new ListViewItem("Yahoo.com");
			url = "www.yahoo.com";
			try
			{
				// The name is resolved first and only the first returned address is pinged; a
				// failed lookup lands in the catch and adds a 2.
				System.Net.IPHostEntry GetIP = Dns.GetHostEntry(url);
				PingReply myReply = myping.Send(GetIP.AddressList[0].ToString(),Timeout);
				if(myReply.Status.ToString() != "TimedOut" && myReply.Status.ToString() != "DestinationHostUnreachable")
				{
					Lreply.SubItems.Add(myReply.RoundtripTime.ToString()+"ms");
					RetValues += "1";
				}
				else
				{
					Lreply.SubItems.Add("Timeout");
					RetValues += "0";
				}
			}
			catch(Exception myException)
			{
				Lreply.SubItems.Add(myException.Message);
				RetValues += "2";
			}
			testview.Items.Add(Lreply);

			Lreply = new ListViewItem("Google.ro");
			url = "www.google.ro";
			try
			{
				System.Net.IPHostEntry GetIP = Dns.GetHostEntry(url);
				PingReply myReply = myping.Send(GetIP.AddressList[0].ToString(),Timeout);
				if(myReply.Status.ToString() != "TimedOut" && myReply.Status.ToString() != "DestinationHostUnreachable")
				{
					Lreply.SubItems.Add(myReply.RoundtripTime.ToString()+"ms");
					RetValues += "1";
				}
				else
				{
					Lreply.SubItems.Add("Timeout");
					RetValues += "0";
				}
			}
			catch(Exception myException)
			{
				Lreply.SubItems.Add(myException.Message);
				RetValues += "2";
			}
			testview.Items.Add(Lreply);

			Lreply = new ListViewItem("Ilink.ro");
			url = "www.ilink.ro";
			try
			{
				System.Net.IPHostEntry GetIP = Dns.GetHostEntry(url);
				PingReply myReply = myping.Send(GetIP.AddressList[0].ToString(),Timeout);
				if(myReply.Status.ToString() != "TimedOut" && myReply.Status.ToString() != "DestinationHostUnreachable")
				{
					Lreply.SubItems.Add(myReply.RoundtripTime.ToString()+"ms");
					RetValues += "1";
				}
				else
				{
					Lreply.SubItems.Add("Timeout");
					RetValues += "0";
				}
			}
			catch(Exception myException)
			{
				Lreply.SubItems.Add(myException.Message);
				RetValues += "2";
			}
			testview.Items.Add(Lreply);

			Lreply = new ListViewItem("----------------------");
			Lreply.SubItems.Add("--------------------------------------------------");
			Lreply.BackColor = Color.FromArgb(223,223,223);
			testview.Items.Add(Lreply);

			foreach(NetIFace NI in NetIfaces)
			{
				Lreply = new ListViewItem("Network Connection");
				Lreply.SubItems.Add(NI.InterfaceName);
				testview.Items.Add(Lreply);

				Lreply = new ListViewItem("Network Speed");
				Lreply.SubItems.Add(NI.InterfaceSpeed.ToString()+"Mbs");
				testview.Items.Add(Lreply);
				// Speed is compared as text, so only exactly 100 and 10 get their own digits;
				// every other value adds 0.
				if(NI.InterfaceSpeed.ToString() == "100")
					RetValues += "-1";
				else
					if(NI.InterfaceSpeed.ToString() == "10")
						RetValues += "-2";
					else
						RetValues += "-0";

				Lreply = new ListViewItem("Interface MacAddress");
				Lreply.SubItems.Add(NI.MacAddress);
				testview.Items.Add(Lreply);

				foreach(BrasaNia.NetIFace.IpInfo IPI in NI.Adresses)
				{
					Lreply = new ListViewItem("IpAddress");
					Lreply.SubItems.Add(IPI.ipAddress);
					testview.Items.Add(Lreply);

					Lreply = new ListViewItem("Netmask");
					Lreply.SubItems.Add(IPI.Netmask);
					testview.Items.Add(Lreply);
				}

				if(NI.Gateways.Count == 0)
					RetValues += "0";
				else
					RetValues += "1";
				
				foreach(string gw in NI.Gateways)
				{
					Lreply = new ListViewItem("Gateway");
					Lreply.SubItems.Add(gw);
					testview.Items.Add(Lreply);
				}

				if(NI.DnsServers.Count == 0)
					RetValues += "0";
				else
					RetValues += "1";
				
				foreach(string dns in NI.DnsServers)
				{
					Lreply = new ListViewItem("DnsServer");
					Lreply.SubItems.Add(dns);
					testview.Items.Add(Lreply);
				}
			}
			// The button is restored before the report opens, because ShowDialog blocks this
			// worker until the report is closed.
			test.Text = "Test Connection";
			test.Enabled = true;

			Lreply = new ListViewItem("----------------------");
			Lreply.SubItems.Add("--------------------------------------------------");
			Lreply.BackColor = Color.FromArgb(223,223,223);
			testview.Items.Add(Lreply);

			Lreply = new ListViewItem("SupportCode");
			Lreply.SubItems.Add(RetValues);
			Lreply.ToolTipText = "Give this code to the operator in order to speed up problem`s solving";
			Lreply.Font = new System.Drawing.Font("Microsoft Sans Serif",9.5f,System.Drawing.FontStyle.Bold);
			testview.Items.Add(Lreply);

			testwin.Controls.Add(testview);
			testwin.ShowDialog(this);
		}

		/// <summary>
		/// Only a confirmed exit sets closing, so MainForm_FormClosing lets Application.Exit close
		/// the form; the tray icon is disposed before the exit.
		/// </summary>
		private void exitProgram_Click(object sender, System.EventArgs e)
		{
			DialogResult Result = MessageBox.Show(this,"If you close this aplication you will loose internet conectivity.\nAre you sure?","DraleVik",MessageBoxButtons.YesNo,MessageBoxIcon.Information);

			if(Result.ToString() == "Yes")
			{
				closing = true;
				taskbar_ico.Dispose();
				Application.Exit();
			}
		}

		/// <summary>
		/// Toggles visibility and keeps the menu text naming the action the next click will
		/// perform.
		/// </summary>
		private void showProgram_Click(object sender, System.EventArgs e)
		{
			if(this.Visible)
			{
				showProgram.Text = "Show Program";
				this.Hide();	
			}
			else
			{
				showProgram.Text = "Hide Program";
				this.Show();
			}
		}

		/// <summary>
		/// A double-click only ever shows the window, never hides it.
		/// </summary>
		private void taskbar_ico_DoubleClick(object sender, System.EventArgs e)
		{
			this.Show();
			showProgram.Text = "Hide Program";
		}

		/// <summary>
		/// A single click only corrects the menu text when the window is already visible.
		/// </summary>
		private void taskbar_ico_Click(object sender, System.EventArgs e)
		{
			if(this.Visible)
				showProgram.Text = "Hide Program";
		}

		/// <summary>
		/// Unless closing is set, a close from the title bar is cancelled and the window is hidden
		/// to the tray; other close reasons are not cancelled, but the window is still hidden
		/// first.
		/// </summary>
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(!closing)
			{
				if(e.CloseReason.ToString() == "UserClosing")
					e.Cancel = true;
				showProgram.Text = "Show Program";
				this.Hide();
			}
		}

		/// <summary>
		/// Acts only while logged in and when more than one card is listed. Clearing AuthEnabled
		/// makes the next RefreshTimer tick stop refreshing, and it also keeps the box from
		/// appearing again on later ticks.
		/// </summary>
		private void check_network_Tick(object sender, System.EventArgs e)
		{
			ArrayList NetIfaces = THN.GetNetworkInfo();
			if((NetIfaces.Count > 1) && AuthEnabled)
			{
			  AuthEnabled = false;
				enter_network.Enabled = true;
				NetworkLogout.Enabled = false;
				MessageBox.Show(this,"Please disable all network cards other then the one facing your provider.","DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}

		}

    /// <summary>
    /// Runs on the window's thread after GateConnect. An Ok reply with a nonzero RefreshDelay
    /// starts RefreshTimer at RefreshDelay seconds (60 gives 60000 ms), and a delay of 0 leaves the
    /// timer as it was. Any other result stops it and, with automatic reconnect on, arms one retry
    /// after reconn's 10 seconds. A request that threw keeps the previous Login, so the old
    /// AuthResult decides.
    /// </summary>
    private void GateConnect_Complete (object sender, RunWorkerCompletedEventArgs e)
    {
      if(Login == null)
        return;
			if(Login.AuthResult == "Ok")
			{
				if(Login.RefreshDelay != 0)
				{
					RefreshTimer.Interval = Login.RefreshDelay * 1000;
					RefreshTimer.Enabled = true;
				}
			}
			else
			{
				RefreshTimer.Enabled = false;
				if(Settings.AutomaticReconnect == 1)
				{
					reconn.Enabled = true;
          reconn.Start();
					if(!this.Visible)
						taskbar_ico.ShowBalloonTip(1,"DraleVik","Reconnecting to "+AuthServer.Text,ToolTipIcon.Info);
					ServerMsg.Items.Add("Automatic reconnect is on.");
					ServerMsg.Items.Add("Retry in "+(reconn.Interval/1000)+"s...");
				}
			}
    }
        
		/// <summary>
		/// Sends the login query and replaces Login with the reply; only AuthResult Ok sets
		/// AuthEnabled and enables Disconnect. When ShowMessage is Yes, DisplayUrl opens in the
		/// browser whatever the popup option says, while DisplayMessage is URL-decoded and shown as
		/// a balloon only when popups are on.
		/// </summary>
		private void GateConnect(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			enter_network.Enabled = false;

			System.Net.ServicePointManager.CertificatePolicy = new Policy();

			string LoginUrl = "https://"+AuthServer.Text+":8445/userlogin.php?op=L0g1n&username="+username.Text+"&password="+password.Text+"&version="+Application.ProductVersion+"&AlternateAuthServer="+Settings.AlternateAuthServer;

			try
			{
        XmlTextReader myXpage = new XmlTextReader(LoginUrl);
        myXpage.DtdProcessing = DtdProcessing.Prohibit;

        XmlSerializer serializer = new XmlSerializer(typeof(UserLogin));
        Login = (UserLogin)serializer.Deserialize(myXpage);
        myXpage.Close();

	            
				if(Login.AuthResult == "Ok")
				{
					ServerMsg.Items.Add("Connected from ip: "+Login.RemoteIp);
					AuthEnabled = true;
					NetworkLogout.Enabled = true;
				}
				else
				{
					ServerMsg.Items.Add("Your username/password is invalid.");
					enter_network.Enabled = true;
					NetworkLogout.Enabled = false;
				}

				if(Login.ShowMessage == "Yes")
				{
					if((Login.DisplayUrl != null) && (Login.DisplayUrl != ""))
					{
						Process browser = new Process();
						browser.StartInfo.FileName = "iexplore.exe";
						browser.StartInfo.Arguments = Login.DisplayUrl;
						browser.Start();
						browser.Dispose();
					}

					if(checkBox4.Checked)
					{
						if(Login.DisplayMessage != null && Login.DisplayMessage != "")
							taskbar_ico.ShowBalloonTip(1,"DraleVik",HttpUtility.UrlDecode(Login.DisplayMessage),ToolTipIcon.Info);
					}
				}

				//Enable TV button...
				if(Login.TvListUrl != null)
				{
					// A TvListUrl in the reply turns on both TV entry points; nothing here turns
					// them off again.
					button5.Enabled = true;
					taskbar_tv.Enabled = true;
					TvListUrl = Login.TvListUrl;
				}
			}
			catch(Exception Err)
			{
				// An exception leaves Login unchanged, so GateConnect_Complete judges the attempt
				// by the previous reply.
				ServerMsg.Items.Add("Error[406]: connecting to auth server.");
				ServerMsg.Items.Add(Err.Message);
				enter_network.Enabled = true;
				NetworkLogout.Enabled = false;
			}
			return ;
		}

		/// <summary>
		/// Each tick sends only the session ID from the last reply and replaces Login with the
		/// answer, so a new session ID or delay takes effect from the next tick. It stops itself
		/// when AuthEnabled has been cleared by the card watch or by a failure.
		/// </summary>
		private void RefreshTimer_Tick(object sender, System.EventArgs e)
		{
			if(!AuthEnabled)
			{
				RefreshTimer.Enabled = false;
				RefreshTimer.Stop();
				ServerMsg.Items.Add("Auth system has stoped.");
				enter_network.Enabled = true;
				NetworkLogout.Enabled = false;			
				return;
			}		
			enter_network.Enabled = false;
			NetworkLogout.Enabled = true;

			System.Net.ServicePointManager.CertificatePolicy = new Policy();

			string LoginUrl = "https://"+AuthServer.Text+":8445/userlogin.php?op=R3fr3Sh&LoginSessionID="+Login.AuthSessionID;
			try
			{
        XmlTextReader myXpage = new XmlTextReader(LoginUrl);
        myXpage.DtdProcessing = DtdProcessing.Prohibit;

        XmlSerializer serializer = new XmlSerializer(typeof(UserLogin));
        Login = (UserLogin)serializer.Deserialize(myXpage);
        myXpage.Close();

				if(Login.AuthResult == "Ok")
				{
					// A nonzero delay resets the interval, for example 30 gives 30000 ms; a delay
					// of 0 keeps the current interval.
					if(Login.RefreshDelay != 0)
					{
						RefreshTimer.Interval = Login.RefreshDelay * 1000;
						RefreshTimer.Enabled = true;
					}
				}
				else
				{
					RefreshTimer.Enabled = false;
					RefreshTimer.Stop();
					AuthEnabled = false;
					ServerMsg.Items.Add("You have been disconnected.");
          
					if(!this.Visible)
						taskbar_ico.ShowBalloonTip(1,"DraleVik","You have been disconnected...",ToolTipIcon.Info);
					enter_network.Enabled = true;
					NetworkLogout.Enabled = false;

					// Here reconn is only enabled, without the retry messages that the exception
					// path below writes.
					if(Settings.AutomaticReconnect == 1)
						reconn.Enabled = true;
				}

				if(Login.ShowMessage == "Yes")
				{
					// During refreshes both the page and the balloon require popups to be on, and
					// each appears only when its own Force flag is 0.
					if((checkBox4.Checked) && (Login.ForceMessageUrl == 0))
					{
						if((Login.DisplayUrl != null) && (Login.DisplayUrl != ""))
						{
							Process browser = new Process();
							browser.StartInfo.FileName = "iexplore.exe";
							browser.StartInfo.Arguments = Login.DisplayUrl;
							browser.Start();
							browser.Dispose();
						}
					}

					if((checkBox4.Checked) && (Login.ForceMessage == 0))
					{
						if(Login.DisplayMessage != null && Login.DisplayMessage != "")
							taskbar_ico.ShowBalloonTip(1,"DraleVik",HttpUtility.UrlDecode(Login.DisplayMessage),ToolTipIcon.Info);
					}
				}

				//Enable TV button...
				if(Login.TvListUrl != null)
				{
					button5.Enabled = true;
					taskbar_tv.Enabled = true;
					TvListUrl = Login.TvListUrl;
				}
			}
			catch(Exception Err)
			{
				AuthEnabled = false;
				RefreshTimer.Enabled = false;
				RefreshTimer.Stop();
				ServerMsg.Items.Add("Error connecting to auth server."+Err.Message);
				enter_network.Enabled = true;
				NetworkLogout.Enabled = false;
				if(Settings.AutomaticReconnect == 1)
				{
					reconn.Enabled = true;
					reconn.Start();
					ServerMsg.Items.Add("Automatic reconnect is on.");
					ServerMsg.Items.Add("Retry in "+(reconn.Interval/1000)+"s...");
				}
			}
			return;
		}

		/// <summary>
		/// Stops refreshing and cancels any pending retry on this side; no request is sent to the
		/// server.
		/// </summary>
		private void NetworkLogout_Click(object sender, System.EventArgs e)
		{
			NetworkLogout.Enabled = false;
			RefreshTimer.Enabled = false;
			ServerMsg.Items.Add("Logout requested.");
			enter_network.Enabled = true;
			reconn.Enabled = false;
		}

		/// <summary>
		/// Each option box stores 1 or 0 in Settings and saves the whole object straight away.
		/// </summary>
		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox2.Checked)
				Settings.StartMinimized = 1;
			else
				Settings.StartMinimized = 0;
			
			XCOMM.SaveSettings(Settings);
		}

		private void checkBox4_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox4.Checked)
				Settings.ShowPopups = 1;
			else
				Settings.ShowPopups = 0;
			
			XCOMM.SaveSettings(Settings);
		}

		/// <summary>
		/// Reacts to Click, not CheckedChanged, so only a user click edits the Run key: ticked
		/// writes the DraleVik value with the executable path, and unticked deletes it. Any
		/// exception flips the box back and reports the error message.
		/// </summary>
		private void checkBox1_Click(object sender, System.EventArgs e)
		{
			try
			{
				RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run",true);
				if(checkBox1.Checked)
					rk.SetValue("DraleVik", Application.ExecutablePath);
				else
					rk.DeleteValue("DraleVik");

				Microsoft.Win32.Registry.LocalMachine.Flush();
				rk.Close();
			}
			catch(Exception Err)
			{
				checkBox1.Checked = !checkBox1.Checked;
				MessageBox.Show(this,"Start with windows could not be changed.\nError: "+Err.Message,"DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}

			XCOMM.SaveSettings(Settings);
		}

		private void checkBox11_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox11.Checked)
				Settings.ConnectOnStart = 1;
			else
				Settings.ConnectOnStart = 0;
			
			XCOMM.SaveSettings(Settings);
		}

		/// <summary>
		/// Unticking also cancels a retry already waiting in reconn.
		/// </summary>
		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox3.Checked)
				Settings.AutomaticReconnect = 1;
			else
			{
				Settings.AutomaticReconnect = 0;
				reconn.Enabled = false;
				reconn.Stop();
			}
			XCOMM.SaveSettings(Settings);
		}

		/// <summary>
		/// IPAddress.Parse throws on anything that is not a literal address, so host names are
		/// refused and the box is cleared. SetAuthServer then runs, but the saved value only
		/// appears in AuthServer while the server has sent no alternate of its own.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			try
			{
				IPAddress.Parse(AlternateAuth.Text);
			}
			catch(Exception Err)
			{
				MessageBox.Show(this,"This is not a valid ip address.\nError: "+Err.Message,"Dralevik",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				AlternateAuth.Text = "";
				return;
			}
			Settings.AlternateAuthServer = AlternateAuth.Text;
			SetAuthServer();
			XCOMM.SaveSettings(Settings);

			MessageBox.Show(this,"AlternateServer saved.","DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// With the saved alternate cleared, SetAuthServer falls back to a server-sent alternate or
		/// the first gateway; the box and its buttons stay disabled until a failed startup query
		/// enables them again.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			Settings.AlternateAuthServer = null;
			SetAuthServer();
			XCOMM.SaveSettings(Settings);
			AlternateAuth.Text = "";
			AlternateAuth.Enabled = false;
			button1.Enabled = false;
			button2.Enabled = false;
			MessageBox.Show(this,"AlternateServer removed.","DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// One retry per arming: the timer is stopped before BgConnector starts, and
		/// GateConnect_Complete arms it again if this attempt fails too.
		/// </summary>
		private void reconn_Tick(object sender, System.EventArgs e)
		{
			reconn.Enabled = false;
			reconn.Stop();
			enter_network.Enabled = false;
			ServerMsg.Items.Add("Connecting to: "+AuthServer.Text);
			BgConnector.RunWorkerAsync();
		}

		/// <summary>
		/// Clicking the message list empties it.
		/// </summary>
		private void ServerMsg_Click(object sender, System.EventArgs e)
		{
			ServerMsg.Items.Clear();
		}

		/// <summary>
		/// The old password must match the saved one, and the new one must have at least 5
		/// characters and equal the verify box, before anything is sent. Result 1 stores the new
		/// password in Settings and in the login box and clears the three fields; 2 logs a failure;
		/// any other value adds no message.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			listChange.Items.Clear();
			if((opass.TextLength > 0) && (opass.Text == Settings.password))
			{
				if((npass.TextLength >= 5) && (npass.Text == vpass.Text))
				{
					button4.Enabled = false;
					listChange.Items.Add("Sending new password....");
					System.Net.ServicePointManager.CertificatePolicy = new Policy();
					string passChangeUrl = "https://"+AuthServer.Text+":8445/userlogin.php?op=chang3Passw0rd&opass="+opass.Text+"&npass="+npass.Text+"&vpass="+vpass.Text+"&spass="+Settings.password+"&username="+Settings.username+"&version="+Application.ProductVersion;
					try
					{
            XmlTextReader xread = new XmlTextReader(passChangeUrl);
            xread.DtdProcessing = DtdProcessing.Prohibit;
						
            XmlSerializer serializer = new XmlSerializer(typeof(ChangePassReponse));
            ChangePassReponse PassChangeRes = (ChangePassReponse)serializer.Deserialize(xread);
            xread.Close();

						if((PassChangeRes != null) && (PassChangeRes.Result == 1))
						{
              Settings.password = npass.Text;
              password.Text = npass.Text;
              XCOMM.SaveSettings(Settings);
              npass.Text = "";
              vpass.Text = "";
              opass.Text = "";
							listChange.Items.Add("Password change successful.");
						}

						if(PassChangeRes.Result == 2)
							listChange.Items.Add("Password change failed.");
					}
					catch(Exception err)
					{
						listChange.Items.Add("Error[502]: "+err.Message);
						listChange.Items.Add("Error[502]: "+err.StackTrace);
					}					
				}
				else
				{
					npass.Text = "";
					vpass.Text = "";
					MessageBox.Show(this,"Passwords do not match or have less then 5 chars.","DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Information);				
				}
			}
			else
			{
				opass.Text = "";
				MessageBox.Show(this,"Password verification has failed.","DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Information);	
			}
			// Re-enabled on every path, including the validation failures that never disabled it.
			button4.Enabled = true;
		}

		/// <summary>
		/// Does nothing unless the last reply carried a TvListUrl. The channel list is fetched with
		/// the login fields appended; when it has channels, any open TV window is replaced by a new
		/// Tv built from it. Errors show their message and stack trace in a box.
		/// </summary>
		private void launch_tv()
		{
			try
			{

        if(Login.TvListUrl != null)
        {
          string loginurl = Login.TvListUrl+"?op=L0g1n&username="+username.Text+"&password="+password.Text+"&version="+Application.ProductVersion+"&AlternateAuthServer="+Settings.AlternateAuthServer;

          XmlTextReader xread = new XmlTextReader(loginurl);
          xread.DtdProcessing = DtdProcessing.Prohibit;
          XmlSerializer serializer = new XmlSerializer(typeof(XmlTvList));
          XmlTvList TvList = (XmlTvList)serializer.Deserialize(xread);
          xread.Close();

          if(TvList.ChannelInfo.Count > 0)
          {
            if(TvForm != null)
            {
              TvForm.Close();
              TvForm.Dispose();
              TvForm = null;
            }

            TvForm = new Tv(TvList);
            TvForm.Show();
          }
          else
            MessageBox.Show(this,"No tv programs could be found.","DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Information);
        }
			}
			catch(Exception err)
			{
				MessageBox.Show(this,err.Message+"\n"+err.StackTrace,"DraleVik",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// The window button and the tray menu item both go through launch_tv.
		/// </summary>
		private void button5_Click(object sender, System.EventArgs e)
		{
			launch_tv();
		}

		#endregion

		private void taskbar_tv_Click(object sender, System.EventArgs e)
		{
			launch_tv();
		}

		public class Policy : System.Net.ICertificatePolicy
		{
			public bool CheckValidationResult(System.Net.ServicePoint srvPoint, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Net.WebRequest request, int certificateProblem)
			{
				return true;
			}
		}
	}
}
