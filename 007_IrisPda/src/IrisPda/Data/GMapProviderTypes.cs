/*
 * Turns rows of the shared MapProvider result set into GMap.NET map provider objects and builds
 * the provider lists that callers show or use. At type initialization allProviders is filled once,
 * in order, with custom WMS providers read from rows whose ProviderType is 0, then a fixed global
 * list and a fixed local list. DbIdToProvider resolves an id below 1000 through a fixed table and
 * any other id by searching allProviders. ActiveProviders, GetActiveProviders, GetAllProviders and
 * CustomProviders each rewind the same result set with ReadFirst and walk it to the end. A static
 * event lets code announce that the provider set changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GMap.NET;

using GMap.NET.MapProviders;
using System.Collections;
using Pellavo.Data.Rules;
using IrisPda.Data;

namespace IrisPda.Data
{
    public class GMapProviderTypes
    {
        /// <summary>
        /// collection of all avaible map providers
        /// </summary>
        private static List<GMapProvider> allProviders = InitProviders();
        /// <summary>
        /// This field has no initializer, so the list that CustomProviders creates while
        /// allProviders is being initialized is kept. Later calls return that cached list whenever
        /// it is nonempty.
        /// </summary>
        private static List<GMapProvider> customProviders;

        /// <summary>
        /// list of active map providers
        /// </summary>
        /// 
        public static List<GMap.NET.MapProviders.GMapProvider> ActiveProviders()
        {
            // ReadFirst rewinds the shared result set, so this loop starts from the first row
            // wherever an earlier caller left the cursor.
            MapProvider_Resultset MapProvResultSet = CodeResultSets.MapProvider;
            List<GMapProvider> result = new List<GMapProvider>();
            bool ok = MapProvResultSet.ReadFirst();
            while (ok)
            {
                GMapProvider gp = null;
                // An inactive row leaves gp null and is skipped.
                if (MapProvResultSet.Active)
                    gp = DbIdToProvider(MapProvResultSet.DbID);
                if (gp != null)
                {
                    // ProviderType 0 marks a WMS row. If DbID is below 1000, DbIdToProvider
                    // returns a built-in provider, the cast to WMSProviderBase yields null, and
                    // the row is dropped.
                    if (MapProvResultSet.ProviderType.Equals((short)0))
                    {
                        WMSProviderBase wms = gp as WMSProviderBase;
                        if (wms != null)
                        {
                            // This configures the shared instance held in allProviders from the
                            // row's columns, so every call re-initializes that same object. The
                            // provider is added only if it then reports IsValid.
                            wms.Init(MapProvResultSet.ProviderName, MapProvResultSet.ServiceUrl, MapProvResultSet.Layer, MapProvResultSet.Zoom, MapProvResultSet.Bounds, MapProvResultSet.Wkt, MapProvResultSet.TileFormat, null);
                            if (wms.IsValid)
                                result.Add(wms);
                        }
                    }
                    else
                    {
                        result.Add(gp);
                    }
                }
                ok = MapProvResultSet.Read();
            }
            // Providers come back in the result set's row order.
            return result;
        }
        /// <summary>
        /// Tries to convert the specified string representation of a number to its 32-bit signed integer equivalent.
        /// A return value indicates whether the conversion succeeded or failed.
        /// </summary>
        /// <param name="s">A string containing a number to convert.</param>
        /// <param name="result">When this method returns, contains the 32-bit signed integer value equivalent to the 
        ///     number contained in s if the conversion succeeded, or zero if the conversion failed. The conversion fails 
        ///     if the s parameter is null, is not a number in a valid format or represents a number less than System.Int32.MinValue or 
        ///     greater than System.Int32.MaxValue. This parameter is passed uninitialized.</param>
        /// <returns>true if s was converted successfully; otherwise, false.</returns>
        public static bool TryParse(string s, out Int32 result)
        {
            // Each of the three caught exceptions sets result to 0 and leaves ret false. For
            // example, "12a" gives a FormatException and "3000000000" gives an OverflowException.
            // Any other exception type propagates.
            bool ret = false;
            try 
            {
                result = Convert.ToInt32(s);
                ret = true;
            }
            catch (System.FormatException)
            {
                result = 0;
            }
            catch (System.InvalidCastException)
            {
                result = 0;
            }
            catch (System.OverflowException)
            {
                result = 0;
            }
            return ret;
        }

        /// <summary>
        /// Parses a comma-separated id list. For example, "1, 32,x" resolves " 32" because
        /// surrounding whitespace is accepted, so it gives GoogleMap and OpenStreetMap. "x" parses
        /// to 0, which resolves to null and is skipped.
        /// </summary>
        private static List<GMapProvider> GetBaseProviders(string baseproviders)
        {
            if (string.IsNullOrEmpty(baseproviders))
                return null;
            IEnumerable<string> bps = baseproviders.Split(',');
            if( bps==null || !bps.Any<string>())
                return null;

            List<GMapProvider> ths=new List<GMapProvider>();
            foreach (string bp in bps)
            {
                if(!string.IsNullOrEmpty(bp))
                {
                    int dbp=0;
                    TryParse(bp, out dbp);
                    GMapProvider g = DbIdToProvider(dbp);
                    if (g == null)
                        continue;
                    ths.Add(g);
                }
            }
            // Returns null instead of an empty list when no id resolves.
            if (ths.Count == 0)
                return null;
            else
                return ths;
        }
        
        /// <summary>
        /// Returns (DbID, ProviderName) pairs for active rows that resolve to a provider. Unlike
        /// ActiveProviders, WMS rows are neither initialized nor validated here. Any DbID from 1 to
        /// 999 always resolves because of the GoogleMap fallback.
        /// </summary>
        public static List<KeyValuePair<int, string>> GetActiveProviders()
        {
            List<KeyValuePair<int, string>> ret = new List<KeyValuePair<int, string>>();

            MapProvider_Resultset MapProvResultSet = CodeResultSets.MapProvider;
            bool ok = MapProvResultSet.ReadFirst();
            while (ok)
            {
                if(MapProvResultSet.Active)
                {
                    GMapProvider gp = DbIdToProvider(MapProvResultSet.DbID);
                    if (gp != null)
                    {
                        ret.Add(new KeyValuePair<int, string>(MapProvResultSet.DbID, MapProvResultSet.ProviderName));
                    }                    
                }
                ok = MapProvResultSet.Read();
            }
            return ret;
        }
        /// <summary>
        /// Lists as id/name pairs only the active rows whose ProviderType is not 0, so WMS rows are
        /// excluded.
        /// </summary>
        public static List<KeyValuePair<int, string>> GetAllProviders()
        {
            List<KeyValuePair<int, string>> ret = new List<KeyValuePair<int, string>>();
            MapProvider_Resultset MapProvResultSet = CodeResultSets.MapProvider;
            bool ok = MapProvResultSet.ReadFirst();
            while (ok)
            {
                if (MapProvResultSet.Active && !MapProvResultSet.ProviderType.Equals((short)0))
                {
                    GMapProvider gp = DbIdToProvider(MapProvResultSet.DbID);
                    if (gp != null)
                        ret.Add(new KeyValuePair<int, string>(MapProvResultSet.DbID, MapProvResultSet.ProviderName));
                }
                ok = MapProvResultSet.Read();
            }
            return ret;
        }

        /// <summary>
        /// The event is static, so subscribers stay referenced until they unsubscribe.
        /// </summary>
        public static event EventHandler<EventArgs> ProvidersChanged;
        public static void RaiseProvidersChanged()
        {
            // The sender is null because the event belongs to the type, not to an instance.
            if (ProvidersChanged != null)
                ProvidersChanged(null, new EventArgs());
        }
        /// <summary>
        /// customProviders is rebuilt by the next CustomProviders call. allProviders is not
        /// reassigned here.
        /// </summary>
        public static void ReleaseResources()
        {
            allProviders = null;
            customProviders = null;
        }
        /// <summary>
        /// returns all iris superposed maps providers avaible as list
        /// </summary>
        public static List<GMapProvider> GlobalProviders()
        {
            // Builds a new list on every call from the library's static GMapProviders instances,
            // in a fixed order.
            List<GMapProvider> ret = new List<GMapProvider>();

            ret.Add(GMapProviders.GoogleMap);
            ret.Add(GMapProviders.GoogleSatelliteMap);
            ret.Add(GMapProviders.GoogleHybridMap);
            ret.Add(GMapProviders.GoogleTerrainMap);

            ret.Add(GMapProviders.BingMap);
            ret.Add(GMapProviders.BingSatelliteMap);
            ret.Add(GMapProviders.BingHybridMap);

            ret.Add(GMapProviders.YahooMap);
            ret.Add(GMapProviders.YahooSatelliteMap);
            ret.Add(GMapProviders.YahooHybridMap);            

            ret.Add(GMapProviders.OviMap);
            ret.Add(GMapProviders.OviSatelliteMap);
            ret.Add(GMapProviders.OviHybridMap);
            ret.Add(GMapProviders.OviTerrainMap);

            ret.Add(GMapProviders.OpenStreetMap);
            ret.Add(GMapProviders.OpenStreetMapQuest); //TILE!!!!

            ret.Add(GMapProviders.OpenCycleLandscapeMap); 

            ret.Add(GMapProviders.ArcGIS_World_Physical_Map); //TILE
            ret.Add(GMapProviders.ArcGIS_World_Topo_Map); //TILE
            ret.Add(GMapProviders.ArcGIS_World_Shaded_Relief_Map); //TILE
            ret.Add(GMapProviders.ArcGIS_World_Street_Map);
            ret.Add(GMapProviders.ArcGIS_World_Terrain_Base_Map); //TILE
            ret.Add(GMapProviders.ArcGIS_Imagery_World_2D_Map);
            ret.Add(GMapProviders.ArcGIS_ShadedRelief_World_2D_Map);
            ret.Add(GMapProviders.ArcGIS_StreetMap_World_2D_Map);
            return ret;
        }
        /// <summary>
        /// Returns a new fixed list of national map providers on each call.
        /// </summary>
        public static List<GMapProvider> LocalProviders()
        {
            List<GMapProvider> ret = new List<GMapProvider>();
            ret.Add(GMapProviders.CzechMap);
            ret.Add(GMapProviders.CzechHybridMap);
            ret.Add(GMapProviders.CzechSatelliteMap);
            ret.Add(GMapProviders.LatviaMap);
            ret.Add(GMapProviders.LithuaniaMap);
            ret.Add(GMapProviders.SpainMap);
            ret.Add(GMapProviders.TurkeyMap);            
            return ret;
        }
        /// <summary>
        /// Lazily builds the WMS provider list from active rows with ProviderType 0.
        /// </summary>
        public static List<GMapProvider> CustomProviders()
        {
            if (customProviders == null)
                customProviders = new List<GMapProvider>();
            // A nonempty cache is returned without touching the database. If no row qualifies,
            // every call scans the result set again.
            if (customProviders.Count > 0)
                return customProviders;
            MapProvider_Resultset MapProvResultSet = CodeResultSets.MapProvider;
            bool ok = MapProvResultSet.ReadFirst();
            while (ok)
            {
                if (MapProvResultSet.Active && MapProvResultSet.ProviderType.Equals((short)0))
                {
                    // A Guid column that cannot be parsed throws inside the try, and the exception
                    // is swallowed. That leaves Guid.Empty, so the row is skipped.
                    Guid WMSDbId = Guid.Empty;
                    try { WMSDbId = new Guid(MapProvResultSet.Guid); }
                    catch { }
                    if (WMSDbId != Guid.Empty)
                    {
                        // The provider is created from the parsed Guid alone; none of the row's
                        // other columns are passed here.
                        WMSProvider wp = new WMSProvider(WMSDbId);
                        customProviders.Add((GMapProvider)wp);
                    }
                }
                ok = MapProvResultSet.Read();

            }
            return customProviders;
        }

        /// <summary>
        /// Ids of 0 or below give null. Ids 1 to 999 use the table, for example 20 gives
        /// GoogleHybridMap, and any id from 1 to 999 that is not listed, such as 500, falls back to
        /// GoogleMap. Ids of 1000 and above are looked up by DbId in allProviders.
        /// </summary>
        public static GMapProvider DbIdToProvider(int dbid)
        {
            if (dbid < 1000)
            {
                if (dbid <= 0) return null;
                if(dbid == 1) return GMap.NET.MapProviders.GMapProviders.GoogleMap;
                if(dbid == 4) return GMap.NET.MapProviders.GMapProviders.GoogleSatelliteMap;
                if(dbid == 16) return GMap.NET.MapProviders.GMapProviders.GoogleTerrainMap;
                if(dbid == 20) return GMap.NET.MapProviders.GMapProviders.GoogleHybridMap;
                if(dbid == 32) return GMap.NET.MapProviders.GMapProviders.OpenStreetMap;
                if(dbid == 64) return GMap.NET.MapProviders.GMapProviders.YahooMap;
                if(dbid == 128) return GMap.NET.MapProviders.GMapProviders.YahooSatelliteMap;
                if(dbid == 333) return GMap.NET.MapProviders.GMapProviders.YahooHybridMap;
                if(dbid == 444) return GMap.NET.MapProviders.GMapProviders.BingMap;
                if(dbid == 555) return GMap.NET.MapProviders.GMapProviders.BingSatelliteMap;
                if(dbid == 666) return GMap.NET.MapProviders.GMapProviders.BingHybridMap;
                if(dbid == 777) return GMap.NET.MapProviders.GMapProviders.ArcGIS_World_Physical_Map;
                if(dbid == 788) return GMap.NET.MapProviders.GMapProviders.ArcGIS_World_Topo_Map;
                if(dbid == 799) return GMap.NET.MapProviders.GMapProviders.ArcGIS_World_Shaded_Relief_Map;
                if(dbid == 811) return GMap.NET.MapProviders.GMapProviders.ArcGIS_World_Terrain_Base_Map;
                return GMap.NET.MapProviders.GMapProviders.GoogleMap;
            }
            // List.Find returns the first provider whose DbId matches, or null if none does.
            GMapProvider item = allProviders.Find(delegate(GMapProvider provider) { if (provider.DbId == dbid) return true; else return false; });
            return item;
        }

        /// <summary>
        /// Because custom providers are added first, Find in DbIdToProvider picks a custom provider
        /// over a later built-in one with the same DbId.
        /// </summary>
        private static List<GMapProvider> InitProviders()
        {
            List<GMapProvider> items = new List<GMapProvider>();
            // This runs during type initialization, so the MapProvider result set is read when the
            // class is first used.
            items.AddRange(CustomProviders());
            items.AddRange(GlobalProviders());
            items.AddRange(LocalProviders());
            return items;
        }
        /// <summary>
        /// Returns the shared list itself, which becomes null after ReleaseResources.
        /// </summary>
        public static List<GMapProvider> AllProviders()
        {
            return allProviders;
        }
    }
}
