/*
 * Shows a reusable, lazily created dialog that lists genera from the local database and loads each
 * genus's taxa into the tree the first time it is expanded. It runs in one of two modes chosen by
 * the caller. AddTaxonEntries sets m_CollEvent, so every picked taxon becomes a new entry on that
 * collecting event. SelectTaxon sets m_TaxonDetails, so the first pick fills it and closes the
 * dialog with OK. AddNodeToEntry picks the mode by which field is non-null, and both public
 * methods clear their field after the modal call returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renvaren.Controls.AdvancedTree;
using Renvaren.Controls.CommonControls;
using IrisPda.Data;
using Renvaren.Controls.ScrollBar;
using System.Data.SqlServerCe;
using IrisPda.Properties;
using IrisPda.UI.Extentions;

namespace IrisPda.UI
{
	public partial class dlgTaxon : Form
	{
		/// <summary>
		/// Set only while AddTaxonEntries is showing the dialog; it is checked before
		/// m_TaxonDetails, so add mode wins if both are set.
		/// </summary>
		private CollEvent m_CollEvent;
		private TaxonDetails m_TaxonDetails;

		/// <summary>
		/// Maps an uppercase first letter to the row index of the first genus starting with it;
		/// built by LoadGenusNodes and null until then.
		/// </summary>
		private Dictionary<char, int> letterbarDictionary;

		private StatusTooltip tpStatus;

		/// <summary> Class constructor </summary>
		public dlgTaxon()
		{
			InitializeComponent();

			tpStatus = new StatusTooltip();
			Controls.Add( tpStatus );

			ControlImageHelper.AssignImage( tbBack, "Toolbar.Back" );
			ControlImageHelper.AssignImage( tbKeyboard, "Toolbar.Keyboard" );

			tbKeyboard.Visible = false;
			mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;

			// Clears the sample nodes from the designer; without this, LoadGenusNodes would see
			// existing nodes and skip loading.
			atGenus.Nodes.Clear();

			// Add self to collection of disposable objects.
			components.Add( new Disposer( OnDispose ) );
		}

		/// <summary>
		/// Registered through the Disposer in components, so disposing the form also clears the
		/// cached static instance and the next Instance call builds a new one.
		/// </summary>
		protected void OnDispose( bool disposing )
		{
			if ( m_Instance == this )
			{
				m_Instance = null;
			}
		}

		private static dlgTaxon m_Instance;

		public static void DisposeInstance()
		{
			if ( m_Instance != null )
			{
				m_Instance.Dispose();
			}
		}

		/// <summary>
		/// Creates new of the dlgTaxon or returns an existing instance.
		/// </summary>
		public static dlgTaxon Instance( Form _owner )
		{
			// The form is reused across calls and only the owner changes, so loaded genus and
			// taxon nodes persist between showings.
			if ( m_Instance == null )
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				m_Instance = new dlgTaxon();
				m_Instance.Owner = _owner;
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
			else
			{
				m_Instance.Owner = _owner;
			}

			return m_Instance;
		}

		/// <summary>
		/// Release resources but only if in a state when we are not in the call stack.
		/// </summary>
		public static void ReleaseResources()
		{
			if ( !FormHelper.IsInCallStack( typeof( dlgTaxon ) ) )
			{
				DisposeInstance();
			}
		}

		/// <summary>
		/// Adds taxon entries
		/// </summary>
		public void AddTaxonEntries( Form sender, CollEvent _event )
		{
			m_CollEvent = _event;
			ControlImageHelper.AssignSmallImage( atbTaxonName, "Buttons.PlusSml" );
			FormHelper.ShowDialogEx( this, sender );

			// Cleared after the modal call returns, so a later SelectTaxon on the same instance is
			// not treated as add mode.
			m_CollEvent = null;
		}

		public DialogResult SelectTaxon( Form sender, out TaxonDetails _details )
		{
			// A fresh object marks select mode; DoClose maps its presence to Cancel, and
			// AddNodeToEntry fills it before closing with OK.
			m_TaxonDetails = new TaxonDetails();
			ControlImageHelper.AssignSmallImage( atbTaxonName, "Buttons.ConfirmSml" );
			DialogResult _result = FormHelper.ShowDialogEx( this, sender );

			_details = m_TaxonDetails;
			m_TaxonDetails = null;

			return _result;
		}

		private void LoadGenusNodes()
		{
            // Genera load once per instance; a reused dialog keeps its tree, including taxa
            // already expanded.
            if (atGenus.Nodes.Count > 0) return;

			for ( int i = 65; i <= 90; i++ )
			{
				ExplorerLetterBar.EnableLetter( i, false );
			}

			letterbarDictionary = new Dictionary<char, int>();

			// Holds the last first letter seen; a space starts it so the first genus always opens
			// a letter group.
			Char bak = ' ';

			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			atGenus.BeginUpdate();
			atGenus.Nodes.Clear();

			Genus_Resultset _resultset = CodeResultSets.Genus;
			Mapping _mapping = new Mapping( _resultset );
			object[] _current = new object[_resultset.FieldCount];
			bool start = _resultset.ReadFirst();

			int i2 = 0;
			while ( start )
			{
				_resultset.GetValues( _current );
				Node _node = new Node( 0, 0, _current, _mapping );
				atGenus.Nodes.Add( _node );

				// Takes the first character of column 1, the genus name that atcGenus shows, so
				// names must be non-empty. The map assumes rows arrive sorted by name: Acaena,
				// Aconitum, Bellis give A→0 and B→2, while a letter reappearing later would make
				// Dictionary.Add throw on the duplicate key.
				Char c = _current[1].ToString().Substring( 0, 1 ).ToUpper()[0];

				if ( c != bak )
				{
					bak = c;

					ExplorerLetterBar.EnableLetter( bak, true );
					letterbarDictionary.Add( bak, i2 );
				}

				i2++;

				start = _resultset.Read();
			}

			atGenus.EndUpdate();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Load all taxon for a selected genus from the database table.
		/// </summary>
		private void LoadTaxonNodes( Node parentnode )
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			atGenus.BeginUpdate();

			// Taxa are fetched by the genus node's GenusId column.
			Taxon_Resultset resultset = new Taxon_Resultset( Convert.ToInt32( parentnode[ "GenusId" ] ), Database.IrisPdaConnection );
			if ( resultset.HasRows )
			{
				Mapping _mapping = new Mapping( resultset );
				object[] _current = new object[resultset.FieldCount];
				while ( resultset.Read() )
				{
					resultset.GetValues( _current );
					// Taxon rows use template 1 normally and template 2, the one with the button
					// cell, when selected.
					Node _node = new Node( 1, 2, _current, _mapping );
					_node.HidePlusMinus = true;
					parentnode.Nodes.Add( _node );
				}
			}
			else
			{
				// A genus with no taxa loses its expander, so BeforeExpand never queries it again
				// and DoDefaultOperation treats it as a leaf.
				parentnode.HidePlusMinus = true;
			}

			atGenus.EndUpdate();

			resultset.Close();
			resultset.Dispose();
			resultset = null;

			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		private void DoClose()
		{
			// In select mode, leaving without a pick returns Cancel; in add mode it returns OK,
			// since entries were already added as they were picked.
			if ( m_TaxonDetails != null )
			{
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
			else
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}

			Close();
			KeyboardHelper.SetVisible( mainKeyboard, false );
		}

		#region Control Events

		private void mainToolbar_ItemEntered( object sender, EventArgs e )
		{
			if ( mainToolbar.Items[ mainToolbar.SelectedIndex ] == tbKeyboard )
			{
				KeyboardHelper.ToggleVisibility( mainKeyboard );
			}
			else if ( mainToolbar.Items[ mainToolbar.SelectedIndex ] == tbBack )
			{
				this.DoClose();
			}
		}

		private void mainKeyboard_VisibilityChanged( object sender, EventArgs e )
		{
			if ( mainKeyboard.Visible )
			{
				mainKeyboard.Language = Settings.Instance.KeyboardLanguage;
				// Pins the keyboard's bottom edge to the top of the toolbar so the toolbar stays
				// reachable.
				this.mainKeyboard.Bottom = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;
			}
		}

		private int ExplorerLetterBar_IndexToValue( object sender, ScrollBarExtensionBase.ValueIndexConversionEventArgs e )
		{
			// Null until genera have loaded, so taps before then do nothing.
			if ( letterbarDictionary != null )
			{
				char ch = this.ExplorerLetterBar.IndexToLetter( e.Parameter );

				if ( letterbarDictionary.ContainsKey( ch ) )
				{
					Node n = this.atGenus.Nodes[ letterbarDictionary[ ch ] ];
					// Scrolls the tree directly to the first genus of the tapped letter; letters
					// with no genus were disabled in LoadGenusNodes and have no key in the map.
					atGenus.EnsureVisible( n, true );
				}
			}

			return -1;
		}

		private bool DoDefaultOperation()
		{
			if ( atGenus.SelectedNode == null ) return false;

			// A node with children, or one still showing its expander (a genus not yet loaded),
			// toggles; expanding fires BeforeExpand, which loads its taxa.
			if ( atGenus.SelectedNode.Nodes.Count > 0 || !atGenus.SelectedNode.HidePlusMinus )
			{
				if ( atGenus.SelectedNode.IsExpanded )
				{
					atGenus.SelectedNode.Collapse();
				}
				else
				{
					atGenus.SelectedNode.Expand();
				}

				return true;
			}
			else
			{
				if ( atGenus.SelectedNode.Level == 1 )
				{
					AddNodeToEntry( atGenus.SelectedNode );

					return true;
				}

				return false;
			}
		}

		private int ExplorerLetterBar_ValueToIndex( object sender, ScrollBarExtensionBase.ValueIndexConversionEventArgs e )
		{
			if ( this.ExplorerScrollbar.Value == 0 )
			{
				return 0;
			}
			else
			{
				int d = Convert.ToInt32( this.ExplorerScrollbar.Value / this.ExplorerScrollbar.Maximum / this.atGenus.Nodes.Count );
				if ( d >= this.atGenus.Nodes.Count )
				{
					return this.atGenus.Nodes.Count - 1;
				}
				else
				{
					Node _node = this.atGenus.Nodes[ d ];
					string s = Convert.ToString( _node.StringData[ 1 ] );

					if ( s.Length > 0 )
					{
						char firstchar = s[ 0 ];
						return ExplorerLetterBar.LetterToIndex( firstchar );
					}
					else
					{
						return -1; //Do the default operation
					}
				}
			}
		}

		private void atGenus_ButtonClick( object sender, CellEventArgs e )
		{
			AddNodeToEntry( e.Node );
		}

		private void AddNodeToEntry( Node aNode )
		{
			if ( aNode == null ) return;

			if ( m_CollEvent != null )
			{
				int taxonId = (int)aNode[ "TaxonId" ];
				string taxonname = (string)aNode[ "TaxonName" ];

				// AddNewTaxon returns null when the taxon is already a task, which is reported as
				// an error instead of being added.
				CollEventEntry newEntry = m_CollEvent.EventEntries.AddNewTaxon( taxonId, taxonname );
				if ( newEntry == null )
				{
					tpStatus.ShowMessage( this, string.Format( Resources.DuplicateTaskExist, taxonname ), StatusType.Error );
				}
				else
				{
					tpStatus.ShowMessage( this, string.Format( Resources.AddedNewTask, newEntry.EntryName ), StatusType.Info );
				}
			}
			else if ( m_TaxonDetails != null )
			{
				m_TaxonDetails.TaxonID = (int)aNode[ "TaxonId" ];
				m_TaxonDetails.TaxonName = (string)aNode[ "TaxonName" ];

				Node genusNode = aNode.Parent;
				if ( genusNode != null )
				{
					// Reads genus columns by position: index 0 becomes GenusID and index 2
					// FamilyID, so this depends on the Genus_Resultset column order.
					m_TaxonDetails.GenusID = (int)genusNode[ 0 ];
					m_TaxonDetails.FamilyID = (int)genusNode[ 2 ];
				}

				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}

		private void atGenus_BeforeExpand( object sender, NodeCancelEventArgs e )
		{
			// Loads taxa only for top-level genus nodes that still show an expander and have no
			// children, so each genus queries the database once.
			if ( !e.Node.HidePlusMinus && e.Node.Nodes.Count == 0 )
			{
				if ( e.Node.Level != 0 ) return;
				LoadTaxonNodes( e.Node );
			}
		}

		private void atGenus_CellClick( object sender, CellEventArgs e )
		{
			if ( e.Node.Level < 2 )
			{
				if ( e.Node.IsExpanded )
				{
					e.Node.Collapse();
				}
				else
				{
					e.Node.Expand();
				}
			}
		}

		private void dlgTaxon_Load( object sender, EventArgs e )
		{
			this.LoadGenusNodes();
		}

		private void dlgTaxon_KeyDown( object sender, KeyEventArgs e )
		{
			// KeyPreview is on, so the form sees keys before the tree; for DefaultOperation,
			// Handled is set only when something happened, letting other keys pass on.
			switch ( Settings.Instance.KeyCodeOperation( e.KeyCode ) )
			{
				case CustomKeyOperation.Back:
					DoClose();
					e.Handled = true;
					break;

				case CustomKeyOperation.ScrollUp:
					AdvancedTreeControlHelper.NextPage( atGenus, false );

					e.Handled = true;
					break;

				case CustomKeyOperation.ScrollDown:
					AdvancedTreeControlHelper.NextPage( atGenus, true );

					e.Handled = true;
					break;

				case CustomKeyOperation.Ok:
					e.Handled = DoDefaultOperation();
					break;
			}
		}

		#endregion
	}
}
