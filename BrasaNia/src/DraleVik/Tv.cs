/*
 * Form that shows one row per channel of the given XmlTvList, with the name in the first column
 * and the address in the second. The constructor must call InitializeComponent first, because that
 * creates the full-window details list the rows are added to.
 */
using System;
using System.Windows.Forms;
using XmlCom;

namespace DraleVik
{
	/// <summary>
	/// Lists the TV channels the auth server names for the user.
	/// </summary>
	public class Tv : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView channels;
		private System.Windows.Forms.ColumnHeader channelName;
		private System.Windows.Forms.ColumnHeader channelAddress;

		public Tv(XmlTvList TvList)
		{
			InitializeComponent();

			foreach(XmlTvList.Channel channel in TvList.ChannelInfo)
			{
				ListViewItem item = new ListViewItem(channel.Name);
				item.SubItems.Add(channel.Address);
				channels.Items.Add(item);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.channels = new System.Windows.Forms.ListView();
			this.channelName = new System.Windows.Forms.ColumnHeader();
			this.channelAddress = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// channels
			// 
			this.channels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.channelName,
            this.channelAddress});
			this.channels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.channels.FullRowSelect = true;
			this.channels.GridLines = true;
			this.channels.Name = "channels";
			this.channels.TabIndex = 0;
			this.channels.View = System.Windows.Forms.View.Details;
			// 
			// channelName
			// 
			this.channelName.Text = "Channel";
			this.channelName.Width = 120;
			// 
			// channelAddress
			// 
			this.channelAddress.Text = "Address";
			this.channelAddress.Width = 240;
			// 
			// Tv
			// 
			this.ClientSize = new System.Drawing.Size(380, 300);
			this.Controls.Add(this.channels);
			this.Name = "Tv";
			this.Text = "DraleVik TV";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
