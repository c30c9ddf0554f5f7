using System;
using System.IO;
using System.Xml.Serialization;

namespace XmlCom
{
	/// <summary>
	/// The user's settings, kept in the settings file. The flags are 1 when set, 0 when not.
	/// </summary>
	public class XmlSettings
	{
		public string username;
		public string password;
		public string AlternateAuthServer;
		public int ShowPopups;
		public int AutomaticReconnect;
		public int StartMinimized;
		public int ConnectOnStart;
	}

	/// <summary>
	/// Reads and writes the settings file, settings.xml in the program's folder.
	/// </summary>
	public class SettingsFunctions
	{
		private static string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.xml");

		public XmlSettings LoadSetings()
		{
			if(!File.Exists(SettingsFile))
				return new XmlSettings();
			using(FileStream file = File.OpenRead(SettingsFile))
				return (XmlSettings)new XmlSerializer(typeof(XmlSettings)).Deserialize(file);
		}

		public void SaveSettings(XmlSettings settings)
		{
			using(FileStream file = File.Create(SettingsFile))
				new XmlSerializer(typeof(XmlSettings)).Serialize(file, settings);
		}
	}
}
