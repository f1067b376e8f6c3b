/*
 * Adds editing of one planting's position and extra overlays to the shared map control. Edit, GPS
 * and in-area overlays are created on first use and after that are only shown or hidden. Their
 * markers are moved or reused by index rather than rebuilt. A new position comes from the map
 * centre when editing by panning, from the big cross moved in cursor steps, or from the GPS
 * marker. CommitLocation writes that position to the current planting marker and recentres the
 * map, and marker slots beyond what a load fills are hidden so stale plantings do not stay on
 * screen.
 */
using System;
using System.Windows.Forms;

using GMap.NET;
using GMap.NET.WindowsForms;

using IrisPda.Data;
using IrisPda.UI.Markers;
using GMap.NET.GPS;

namespace IrisPda.UI
{
	internal class IrisPlantMapControl : IrisMapControl
	{
		GMapMarker NewMarkerGps(PointLatLng _point)
		{
			return new MarkerPointGPS(_point);
		}

		GMapMarker NewMarkerEdit(PointLatLng _point)
		{
			return new MarkerBigCross(_point);
		}

		/// <summary>
		/// Reuses the marker in slot _index when one exists and otherwise appends a new one, so
		/// callers pass indices counting up from 0 for each load. A latitude or longitude of
		/// exactly 0.0 counts as no position: the method returns false and touches no marker.
		/// </summary>
		bool AddMarkerInArea(double coordLat, double coordLong, string _TooltipText, int cultid, int _index)
		{
			if (coordLong != 0.0D && coordLat != 0.0D)
			{
				GMapMarker _marker;
				if (m_LayerPlantingInArea.Markers.Count <= _index)
				{
					_marker = NewMarkerPlantingInArea(new PointLatLng(coordLat, coordLong));
					_marker.IsVisible = false;
					m_LayerPlantingInArea.Markers.Add(_marker);
				}
				else
				{
					_marker = m_LayerPlantingInArea.Markers[_index];
					_marker.Position = new PointLatLng(coordLat, coordLong);
				}

				_marker.ToolTipText = _TooltipText;
				_marker.Tag = cultid;
				_marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;

				_marker.IsVisible = true;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Drops the extra overlays and markers with the control; a screen shown again makes its
		/// handle again and keeps them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			m_EditLayer = null;
			m_GPSLayer = null;
			m_MarkerGPS = null;
			m_MarkerEdit = null;
			m_LayerPlantingInArea = null;

			base.Dispose(disposing);
		}

		private GMapOverlay m_EditLayer = null;
		private GMapOverlay m_GPSLayer = null;
		private GMapMarker m_MarkerGPS = null;

		private GMapOverlay m_LayerPlantingInArea = null; //< For Planting In Area

		private void InitEditLayer()
		{
			if (m_EditLayer == null)
			{
				m_EditLayer = new GMapOverlay("edit");
				this.Overlays.Add(m_EditLayer);
				m_EditLayer.IsVisibile = false;
				m_MarkerEdit = this.NewMarkerEdit(this.Position);
				m_EditLayer.Markers.Add(m_MarkerEdit);
			}
		}

		private void InitGPSLayer()
		{
			if (m_GPSLayer == null)
			{
				m_GPSLayer = new GMapOverlay("gps");
				this.Overlays.Add(m_GPSLayer);
				m_GPSLayer.IsVisibile = false;
				m_MarkerGPS = this.NewMarkerGps(this.Position);
				m_GPSLayer.Markers.Add(m_MarkerGPS);

				mnuGPSScrolltoLocation.Enabled = true;
			}
		}

		private void InitMarkersInAreaLayer()
		{
			if (m_LayerPlantingInArea == null) //< 1st time this function is called
			{
				m_LayerPlantingInArea = new GMapOverlay("area");
				this.Overlays.Add(m_LayerPlantingInArea);
				m_LayerPlantingInArea.IsVisibile = false;
			}
		}

		/// <summary>
		/// True in either edit style: while the cross layer is visible or while panning is under
		/// way.
		/// </summary>
		public bool EditMode
		{
			get { return (m_EditLayer != null && m_EditLayer.IsVisibile) || m_EditByPanning; }
		}

		/// <summary>
		/// The map centre becomes the edit position, so the map first jumps to the current marker
		/// and the centre mark is drawn.
		/// </summary>
		public void BeginEditByPanning()
		{
			m_EditByPanning = true;
			this.ShowCenter = true;
			if (this.MarkerCurrent != null)
				this.Position = MarkerCurrent.Position;
		}

		/// <summary>
		/// InitEditLayer must run first so that m_MarkerEdit exists.
		/// </summary>
		public void BeginEditMapLocation()
		{
			this.InitEditLayer();
			// If an edit is already under way, the cross stays where the user moved it and is not
			// reset.
			if (!EditMode)
			{
				if (this.MarkerCurrent != null)
					m_MarkerEdit.Position = MarkerCurrent.Position;
				else
					m_MarkerEdit.Position = this.Position;
				m_EditLayer.IsVisibile = true;
			}
		}

		public void CancelEditMapLocation()
		{
			m_EditLayer.IsVisibile = false;
		}

		public void CancelEditByPanning()
		{
			m_EditByPanning = false;
			this.ShowCenter = false;
		}

		public void UpdateCurrentMarker(Cultivation _source)
		{
			if (_source.CoordLatDD != null && _source.CoordLongDD != null)
				CommitLocation(_source, new PointLatLng(_source.CoordLatDD.Value, _source.CoordLongDD.Value));
		}

		/// <summary>
		/// Moves the current marker when it is a planting marker. Otherwise the old current marker,
		/// such as a location marker, is hidden and a new planting marker flagged as current
		/// replaces it. In both cases the map then centres on the marker.
		/// </summary>
		private void CommitLocation(Cultivation _source, PointLatLng _newPosition)
		{
			if (MarkerCurrent != null && IsPlantingMarker(MarkerCurrent))
				MarkerCurrent.Position = _newPosition;
			else
			{
				if (MarkerCurrent != null)
				{
					MarkerCurrent.ToolTipMode = MarkerTooltipMode.OnMouseOver;
					MarkerCurrent.IsVisible = false;
				}

				MarkerCurrent = AppendPlantingMarker(_source, _newPosition, true);
			}

			this.Position = MarkerCurrent.Position;
		}

		/// <summary>
		/// Returns false when neither edit style is active. Panning commits the map centre and
		/// passes _source's coordinates and CultId to _searchMap. The cross style commits the cross
		/// position and hides the edit layer.
		/// </summary>
		public bool CommitEditMapLocation(Cultivation _source, IrisSearchMapControl _searchMap)
		{
			if (m_EditByPanning)
			{
				CommitLocation(_source, this.Position);
				m_EditByPanning = false;
				ShowCenter = false;
				this.Refresh();

				if (_searchMap != null)
				{
					_searchMap.UpdateMarkerPosition(_source.CoordLatDD, _source.CoordLongDD, _source.CultId);
				}

				return true;
			}
			else if (EditMode)
			{
				CommitLocation(_source, new PointLatLng(m_MarkerEdit.Position.Lat, m_MarkerEdit.Position.Lng));
				m_EditLayer.IsVisibile = false;
				this.Refresh();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Works only while the GPS marker is visible. The fix becomes the planting position and
		/// the GPS layer is hidden.
		/// </summary>
		public bool CommitGpsMapLocation(Cultivation _source)
		{
			if (GPSMode)
			{
				CommitLocation(_source, new PointLatLng(m_MarkerGPS.Position.Lat, m_MarkerGPS.Position.Lng));
				m_GPSLayer.IsVisibile = false;
				this.Refresh();
				return true;
			}

			return false;
		}

		public bool GPSMode
		{
			get { return m_GPSLayer != null && m_GPSLayer.IsVisibile; }
		}

		/// <summary>
		/// Resetting m_AccessionId makes the next ShowPlantingMarkers call redraw, even for the
		/// same accession.
		/// </summary>
		public override void HideAllPlantMarkers()
		{
			m_AccessionId = 0;
			base.HideAllPlantMarkers();
		}

		protected override bool CenterToGps()
		{
			if (this.GPSMode)
			{
				this.Position = m_MarkerGPS.Position;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The position a commit would use now: the cross position in cross edit, otherwise the map
		/// centre.
		/// </summary>
		public PointLatLng EditPosition
		{
			get
			{
				if (this.m_EditByPanning)
					return this.Position;
				else if (EditMode)
					return m_MarkerEdit.Position;
				else
					return this.Position;
			}
		}

		public PointLatLng GpsPosition
		{
			get
			{
				if (this.GPSMode)
					return m_MarkerGPS.Position;
				else
					return this.Position;
			}
		}

		private int m_AccessionId = 0;

		private bool m_EditByPanning = false;
		private GMapMarker m_MarkerEdit = null;

		/// <summary>
		/// The first fix creates the GPS layer. Each fix enables the scroll-to-GPS menu item, moves
		/// the marker and shows the layer.
		/// </summary>
		public void UpdateGpsMarker(double _latitude, double _longitude)
		{
			InitGPSLayer();
			mnuGPSScrolltoLocation.Enabled = true;
			m_MarkerGPS.Position = new PointLatLng(_latitude, _longitude);
			if (!m_GPSLayer.IsVisibile)
				m_GPSLayer.IsVisibile = true;
			this.Refresh();
		}

		public void RemoveGpsMarker()
		{
			if (this.GPSMode)
				m_GPSLayer.IsVisibile = false;
			mnuGPSScrolltoLocation.Enabled = false;
		}

		/// <summary>
		/// Throws InvalidOperationException outside edit mode. Each step shifts only latitude or
		/// only longitude by (_millimeters / 1000) * 1E-5 degrees; for example, 500 gives 0.5 *
		/// 1E-5 = 5E-6. Any direction other than the four named ones sends the cross to the map
		/// centre.
		/// </summary>
		public void MoveEditMarker(CompassDirection _direction, double _millimeters)
		{
			if (!this.EditMode)
			{
				throw new InvalidOperationException("MoveEditMarker - EditMode == false");
			}
			PointLatLng _newpos;
			double _oneMilimeterInDegrees = (_millimeters / 1000) * 1E-5;
			switch (_direction)
			{
				case CompassDirection.North:
					_newpos = new PointLatLng(m_MarkerEdit.Position.Lat + _oneMilimeterInDegrees, m_MarkerEdit.Position.Lng);
					break;
				case CompassDirection.South:
					_newpos = new PointLatLng(m_MarkerEdit.Position.Lat - _oneMilimeterInDegrees, m_MarkerEdit.Position.Lng);
					break;
				case CompassDirection.West:
					_newpos = new PointLatLng(m_MarkerEdit.Position.Lat, m_MarkerEdit.Position.Lng - _oneMilimeterInDegrees);
					break;
				case CompassDirection.East:
					_newpos = new PointLatLng(m_MarkerEdit.Position.Lat, m_MarkerEdit.Position.Lng + _oneMilimeterInDegrees);
					break;
				default:
					_newpos = this.Position;
					break;
			}
			m_MarkerEdit.Position = _newpos;
			m_MarkerEdit.IsVisible = true;
		}

		/// <summary>
		/// Returns false without drawing before the map has loaded, or when _source is the
		/// accession already shown and _forceupdate is false.
		/// </summary>
		public bool ShowPlantingMarkers(Accession _source, Cultivation _current, bool _forceupdate, out int _failed)
		{
			_failed = 0;
			if (!m_hasloaded)
				return false;

			if (!_forceupdate && m_AccessionId == _source.AccId)
				return false;

			m_AccessionId = _source.AccId;

			int i = 0,
				j = 0;
			// An active cultivation gets a planting marker from its own coordinates, or else a
			// location marker, with i and j as the next slot in each layer. Inactive cultivations
			// and those with neither position add to _failed. For example, with 3 active
			// cultivations where two have coordinates and one has only a location, the loop ends
			// with i = 2, j = 1 and _failed = 0.
			foreach (Cultivation _cult in _source.Cultivations)
			{
				if (_cult.CultStatusIsActive)
				{
					if (AddPlantingMarker(_cult, _cult == _current, i))
						i++;
					else if (AddLocationMarker(_cult, _cult == _current, j))
						j++;
					else
						_failed++;
				}
				else
					_failed++;
			}

			// Slots left over from a larger earlier load are hidden rather than removed, so later
			// loads can reuse them.
			for (; m_LayerPlanting.Markers.Count > i; i++)
				m_LayerPlanting.Markers[i].IsVisible = false;

			for (; m_LayerLocations.Markers.Count > j; j++)
				m_LayerLocations.Markers[j].IsVisible = false;

			this.Refresh();

			return true;
		}

		/// <summary>
		/// Moves the marker only when it is the current one, matched by comparing CultId with its
		/// Tag, and both coordinates are set. If a search map is given, it is updated to match.
		/// </summary>
		public bool UpdateCurrentPlantingMarkerPosition(Accession _source, Cultivation _current, IrisMapControl _searchMap)
		{
			if (!m_hasloaded) return false;

			if (m_MarkerCurrent != null && _current.CultId.Equals(m_MarkerCurrent.Tag)
				&& _current.CoordLatDD != null && _current.CoordLongDD != null)
			{
				m_MarkerCurrent.Position = new PointLatLng(_current.CoordLatDD.Value, _current.CoordLongDD.Value);
				this.Refresh();

				if (_searchMap != null)
				{
					_searchMap.UpdateMarkerPosition(_current.CoordLatDD.Value, _current.CoordLongDD.Value, _current.CultId);
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// Skips rows without a latitude, rows from ignoreAccession and rows with a zero
		/// coordinate. The remaining rows fill slots from 0, and the method returns how many are
		/// shown; for example, 4 rows with one in the ignored accession give 3.
		/// </summary>
		public int LoadPlantingForArea(int placeID, int ignoreAccession)
		{
			CultivationSeekOptions m_Options = new CultivationSeekOptions();
			m_Options.PlaceId = placeID;

			int _count = 0;
			int totalMarkers = 0;

			this.InitMarkersInAreaLayer();
			SeekCultivation_Resultset rs = new SeekCultivation_Resultset(m_Options, Database.IrisPdaConnection);
			while (rs.Read())
			{
				if (!rs.IsCoordLatDDNull()
				&& rs.AccId != ignoreAccession
				&& this.AddMarkerInArea(rs.CoordLatDD, rs.CoordLongDD, rs.TaxonName, rs.CultId, _count))
				{
					_count++;
				}
			}

			// cache to know the total of markers we have for this area
			totalMarkers = _count;

			// hide the rest if any..
			for (; m_LayerPlantingInArea.Markers.Count > _count; _count++)
				m_LayerPlantingInArea.Markers[_count].IsVisible = false;

			// turn area layer on
			m_LayerPlantingInArea.IsVisibile = true;

			this.Refresh();

			return totalMarkers;
		}

		private bool InRange(int x, int fromRange, int toRange)
		{
			return (x >= fromRange
				&& x <= toRange);
		}

		/// <summary>
		/// Toggles the tooltip of the first in-area marker within 22 of (x, y) on both axes in
		/// local coordinates. A tooltip that is always shown becomes never shown; any other mode
		/// becomes always shown. Does nothing while the in-area layer is missing or hidden.
		/// </summary>
		public void ToogleMarkerLabelForPoint(int x, int y)
		{
			if (m_LayerPlantingInArea != null && m_LayerPlantingInArea.IsVisibile)
			{
				foreach (GMapMarker m in m_LayerPlantingInArea.Markers)
				{
					if (InRange(x, m.LocalPosition.X - 22, m.LocalPosition.X + 22)
					 && InRange(y, m.LocalPosition.Y - 22, m.LocalPosition.Y + 22))
					{
						if (m.ToolTipMode != MarkerTooltipMode.Always)
							m.ToolTipMode = MarkerTooltipMode.Always;
						else
							m.ToolTipMode = MarkerTooltipMode.Never;

						break;
					}
				}
			}
		}

		public void HideMapmarkersForArea()
		{
			if (m_LayerPlantingInArea != null)
				m_LayerPlantingInArea.IsVisibile = false;
		}
	}
}
