using System;
using System.Collections.Generic;

namespace XmlCom
{
	/// <summary>
	/// The auth server's answer to a login (op=L0g1n) and to a refresh (op=R3fr3Sh).
	/// </summary>
	public class UserLogin
	{
		public string AuthResult;
		public string AuthSessionID;
		public string RemoteIp;
		public int RefreshDelay;
		public string ShowMessage;
		public string DisplayMessage;
		public string DisplayUrl;
		public int ForceMessage;
		public int ForceMessageUrl;
		public string TvListUrl;
	}

	/// <summary>
	/// The auth server's answer at startup (op=R3qu1r31nf0): a newer version, IP settings to apply,
	/// the alternate auth server and whether the card watch is wanted.
	/// </summary>
	public class XmlRequireInfo
	{
		public string RemoteIp;
		public string UpdateVersion;
		public string UpdateUrl;
		public string SetIp;
		public string SetNm;
		public string SetGw;
		public string SetDns;
		public string SetDnsAlt;
		public string AlternateAuthServer;
		public int MultipleNetCards;
	}

	/// <summary>
	/// The auth server's answer to a password change: 1 done, 2 failed.
	/// </summary>
	public class ChangePassReponse
	{
		public int Result;
	}

	/// <summary>
	/// The TV channels the server lists for the user.
	/// </summary>
	public class XmlTvList
	{
		public List<Channel> ChannelInfo = new List<Channel>();

		public class Channel
		{
			public string Name;
			public string Address;
		}
	}
}
