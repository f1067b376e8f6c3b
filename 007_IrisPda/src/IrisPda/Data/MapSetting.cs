/*
 * Holds one map provider's settings as a record: its id, name, file timestamp and zoom limits.
 * XmlSerializer writes every value as an XML attribute of a MapSetting element, and the two helper
 * methods format some of these values for display.
 */
using System;

namespace IrisPda.Data
{
	[System.Xml.Serialization.XmlType("MapSetting")]
	public class MapSetting
	{
		private int   _ProviderId;
		private string _ProviderName;
		private DateTime _FileDate;

		private int _MinZoom;
		private int _MaxZoom;
		private int _MapZoom;    

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to rebuild instances when
		/// reading.
		/// </summary>
		public MapSetting ()
		{		
		}		

		/// <summary>
		/// Values are stored as given; nothing checks that mapZoom lies between minZoom and
		/// maxZoom.
		/// </summary>
		public MapSetting ( int providerId, 
							string providerName,
							DateTime fileDate,

							int minZoom,
							int maxZoom,
							int mapZoom)
		{
			ProviderId = providerId;
			ProviderName = providerName;
			FileDate = fileDate;

			MinZoom = minZoom;
			MaxZoom = maxZoom;
			MapZoom = mapZoom;
		}

		[System.Xml.Serialization.XmlAttribute("ProviderId")]
		public int ProviderId
		{
			get{ return _ProviderId; }
			set{ _ProviderId = value; }
		}

		[System.Xml.Serialization.XmlAttribute("ProviderName")]
		public string ProviderName
		{
			get{ return _ProviderName; }
			set{ _ProviderName = value; }
		}

		[System.Xml.Serialization.XmlAttribute("FileDate")]
		public DateTime FileDate
		{
			get{ return _FileDate; }
			set{ _FileDate = value; }
		}

		[System.Xml.Serialization.XmlAttribute("MinZoom")]
		public int MinZoom
		{
			get{ return _MinZoom; }
			set{ _MinZoom = value; }
		}
		
		[System.Xml.Serialization.XmlAttribute("MaxZoom")]
		public int MaxZoom
		{
			get{ return _MaxZoom; }
			set{ _MaxZoom = value; }
		}

		[System.Xml.Serialization.XmlAttribute("MapZoom")]
		public int MapZoom
		{
			get{ return _MapZoom; }
			set{ _MapZoom = value; }
		}

		// helper info functions for convenience:

		public string ZoomInfo()
		{
			// With MinZoom 3 and MaxZoom 17 this returns "(3-17)"; MapZoom is not included.
			return String.Format("({0}-{1})", MinZoom, MaxZoom );
		}

		public string FileDateInfo()
		{
			// Both parts use the current culture's short formats, so the text differs between
			// locales.
			return String.Format("{0} {1}", FileDate.ToShortDateString(), FileDate.ToShortTimeString());
		}
	}
}
