/*
 * Stand-in for GMap.NET.MapProviders.GMapProviders, the list of built-in map providers: each field
 * is its own provider with a fixed Id, DbId and Name (the field's name). The DbIds of the maps the
 * handheld's database names by number are those numbers (GoogleMap 1 ... ArcGIS_World_Terrain_Base_Map
 * 811); the others count from 10001.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace GMap.NET.MapProviders
{
    public class GMapProviders
    {
        internal static readonly List<GMapProvider> List = new List<GMapProvider>();

        public static readonly GMapProvider GoogleMap = Add("GoogleMap", 1);
        public static readonly GMapProvider GoogleSatelliteMap = Add("GoogleSatelliteMap", 4);
        public static readonly GMapProvider GoogleHybridMap = Add("GoogleHybridMap", 20);
        public static readonly GMapProvider GoogleTerrainMap = Add("GoogleTerrainMap", 16);
        public static readonly GMapProvider BingMap = Add("BingMap", 444);
        public static readonly GMapProvider BingSatelliteMap = Add("BingSatelliteMap", 555);
        public static readonly GMapProvider BingHybridMap = Add("BingHybridMap", 666);
        public static readonly GMapProvider YahooMap = Add("YahooMap", 64);
        public static readonly GMapProvider YahooSatelliteMap = Add("YahooSatelliteMap", 128);
        public static readonly GMapProvider YahooHybridMap = Add("YahooHybridMap", 333);
        public static readonly GMapProvider OviMap = Add("OviMap", 10001);
        public static readonly GMapProvider OviSatelliteMap = Add("OviSatelliteMap", 10002);
        public static readonly GMapProvider OviHybridMap = Add("OviHybridMap", 10003);
        public static readonly GMapProvider OviTerrainMap = Add("OviTerrainMap", 10004);
        public static readonly GMapProvider OpenStreetMap = Add("OpenStreetMap", 32);
        public static readonly GMapProvider OpenStreetMapQuest = Add("OpenStreetMapQuest", 10005);
        public static readonly GMapProvider OpenCycleLandscapeMap = Add("OpenCycleLandscapeMap", 10006);
        public static readonly GMapProvider ArcGIS_World_Physical_Map = Add("ArcGIS_World_Physical_Map", 777);
        public static readonly GMapProvider ArcGIS_World_Topo_Map = Add("ArcGIS_World_Topo_Map", 788);
        public static readonly GMapProvider ArcGIS_World_Shaded_Relief_Map = Add("ArcGIS_World_Shaded_Relief_Map", 799);
        public static readonly GMapProvider ArcGIS_World_Street_Map = Add("ArcGIS_World_Street_Map", 10007);
        public static readonly GMapProvider ArcGIS_World_Terrain_Base_Map = Add("ArcGIS_World_Terrain_Base_Map", 811);
        public static readonly GMapProvider ArcGIS_Imagery_World_2D_Map = Add("ArcGIS_Imagery_World_2D_Map", 10008);
        public static readonly GMapProvider ArcGIS_ShadedRelief_World_2D_Map = Add("ArcGIS_ShadedRelief_World_2D_Map", 10009);
        public static readonly GMapProvider ArcGIS_StreetMap_World_2D_Map = Add("ArcGIS_StreetMap_World_2D_Map", 10010);
        public static readonly GMapProvider CzechMap = Add("CzechMap", 10011);
        public static readonly GMapProvider CzechHybridMap = Add("CzechHybridMap", 10012);
        public static readonly GMapProvider CzechSatelliteMap = Add("CzechSatelliteMap", 10013);
        public static readonly GMapProvider LatviaMap = Add("LatviaMap", 10014);
        public static readonly GMapProvider LithuaniaMap = Add("LithuaniaMap", 10015);
        public static readonly GMapProvider SpainMap = Add("SpainMap", 10016);
        public static readonly GMapProvider TurkeyMap = Add("TurkeyMap", 10017);

        private static GMapProvider Add(string name, int dbId)
        {
            GMapProvider provider = new BuiltInProvider(name, dbId);
            List.Add(provider);
            return provider;
        }

        private class BuiltInProvider : GMapProvider
        {
            private readonly Guid m_Id;

            public BuiltInProvider(string name, int dbId)
            {
                Name = name;
                DbId = dbId;
                using (MD5 md5 = MD5.Create())
                {
                    // The Guid is the MD5 hash of the name's UTF-8 bytes, so a name always gives
                    // the same Id. GMap.NET's providers each declare a fixed Guid of their own
                    // instead.
                    m_Id = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
                }
            }

            public override Guid Id
            {
                get { return m_Id; }
            }
        }
    }
}
