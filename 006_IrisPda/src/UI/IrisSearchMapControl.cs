/*
 * Fills the shared planting and location layers from search results in one batch.
 * BeginUpdatePlantMarkers resets the slot counters, each AddPlantMarker call fills the next slot
 * for its row, and EndUpdatePlantMarkers hides slots left over from an earlier, larger result.
 */
using System;
using System.Windows.Forms;
using System.Data;
using GMap.NET;
using GMap.NET.WindowsForms;


namespace IrisPda.UI
{
	public class IrisSearchMapControl : IrisMapControl
	{
		int m_PlantCount = 0;
		int m_LocationCount = 0;

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// Rejects a null or DBNull key. The planting's own coordinates are used before its place
		/// coordinates, and either marker is labelled "_AccIdent/_CultNo". A row with neither
		/// returns false and uses no slot.
		/// </summary>
		public bool AddPlantMarker(
			object _MarkerKey, // AccId
			object _AccIdent, // accession lot number
			object _CultNo, // Planting Number
			object _CoordLatDD,
			object _CoordLongDD,
			object _PlaceCoordLatDD,
			object _PlaceCoordLongDD)
		{
			if (Convert.IsDBNull(_MarkerKey) || _MarkerKey == null)
				return false;

			if (!Convert.IsDBNull(_CoordLatDD) && !Convert.IsDBNull(_CoordLongDD))
			{
				AddPlantingMarker(
					Convert.ToDouble(_CoordLatDD),
					Convert.ToDouble(_CoordLongDD),
					String.Format("{0}/{1}", Convert.ToString(_AccIdent), _CultNo),
					_MarkerKey, false, m_PlantCount);
				m_PlantCount++;
				return true;
			}
			else if (!Convert.IsDBNull(_PlaceCoordLatDD) && !Convert.IsDBNull(_PlaceCoordLongDD))
			{
				AddLocationMarker(
					Convert.ToDouble(_PlaceCoordLatDD),
					Convert.ToDouble(_PlaceCoordLongDD),
					String.Format("{0}/{1}", Convert.ToString(_AccIdent), _CultNo),
					_MarkerKey, false, m_LocationCount);
				m_LocationCount++;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Layout stays suspended until EndUpdatePlantMarkers runs, so every call must be paired
		/// with one.
		/// </summary>
		public void BeginUpdatePlantMarkers()
		{
			this.MarkerCurrent = null;
			m_PlantCount = 0;
			m_LocationCount = 0;
			this.SuspendLayout();
		}

		public void EndUpdatePlantMarkers()
		{
			int i = m_PlantCount,
				j = m_LocationCount;
			for (; m_LayerPlanting.Markers.Count > i; i++)
				m_LayerPlanting.Markers[i].IsVisible = false;

			for (; m_LayerLocations.Markers.Count > j; j++)
				m_LayerLocations.Markers[j].IsVisible = false;

			this.ResumeLayout();
		}
	}
}
