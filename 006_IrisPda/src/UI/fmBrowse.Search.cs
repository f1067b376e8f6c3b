/*
 * Drives the plant-record browse screen's searches and routes each result either to the record
 * dialog or into the current field event or inspection. Text lookup, advanced criteria, the
 * taxonomy tree, history rows and camera-scanned barcodes or QR codes all end up with an accession
 * id and an optional item id, which go to DoOpenCultivation. That method checks m_UserMode.
 * Default and ListByValue modes open the shared fmCultivation dialog, and every other mode calls
 * AddAccessionToEvent. Any search that finds several matches loads alSearch from a prepared
 * SqlCeCommand and switches to tab 1, hiding the criteria panel so the results show. The barcode
 * scanner is turned off around every modal dialog or event addition and turned back on afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.DetailView;
using Renvaren.Controls.Keyboard;
using Renvaren.Controls.SmartGrid;
using Renvaren.Controls.AdvancedTree;
using Renvaren.Controls.KeyboardPro;
using Renvaren.Controls.MessageBox;
using Renvaren.Controls.AdvancedComboBox;

using Microsoft.WindowsMobile;
using Microsoft.WindowsMobile.Status;
using Microsoft.WindowsMobile.Forms;
using IrisPda.Data;
using IrisPda.UI.Barcode;
using IrisPda.Properties;

namespace IrisPda.UI
{
    public partial class fmBrowse : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true when the search was fully handled here: a message was shown, a result list
        /// was loaded, or accid was set to one match. Returns false when the caller should fall
        /// back to the plain accession-number lookup. accid is reset first, so a true return with
        /// accid 0 means nothing should be opened.
        /// </summary>
        private bool DoExtendedLookup(bool SearchByCultno, string SearchFor, ref int accid, AccessionNumberingStyle numberingStyle)
        {
            accid = 0;

            CultivationSeekOptions options = new CultivationSeekOptions();

            if (SearchByCultno)
            {
                // When searching by item number, the number comes from the edit box text rather
                // than from SearchFor.
                int n;
                try
                {
                    // A value too large for Int32 is reported as "no records". Non-numeric text
                    // raises FormatException, which is not caught here and reaches DoLookup's
                    // general handler.
                    n = Convert.ToInt32(edtAccSearch.Text);
                }
                catch (OverflowException)
                {
                    tpStatus.ShowMessage(this, Resources.NoRecordsFound, StatusType.None);
                    return true;
                }
                options.CultNo = n;
            }
            else if (CultivationSeekOptions.StringHasWildCard(SearchFor) 
                     || m_UserMode == SearchBehaviour.AddAccessionItemEntries)
            {
                // The extended path is used only for wildcard text, or in AddAccessionItemEntries
                // mode where a list is always wanted. Plain text returns false so DoLookup uses
                // SeekAccessionId.Lookup instead.
                if (!options.SetAccIdent(SearchFor, Settings.Instance.NumberingStyle))
                    return false;
            }
            else
                return false;

            // SetAccIdent can succeed yet leave no usable criteria, so emptiness is checked
            // separately from its return value.
            if (options.IsEmpty)
            {
                AdvancedMessageBox.Show(Resources.NoSearchCriteriaMsgText, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1);
                return true;
            }
            
            
            SqlCeCommand cmd = SeekCultivation_Resultset.PrepareCommand(options, Database.IrisPdaConnection);
            // An insensitive result set is read only to count the matches. alSearch runs the same
            // command again to load its rows.
            SqlCeResultSet rs = cmd.ExecuteResultSet(ResultSetOptions.Insensitive);
            try
            {
                //if no results, exit
                if (!(rs.Read()))
                {
                    tpStatus.ShowMessage(this, Resources.NoRecordsFound, StatusType.None);
                    return true;
                }

                // Keeps the first match's id, which is the answer when only one row exists.
                accid = rs.GetInt32(rs.GetOrdinal("AccId"));
                
                //if more than one result
                if ((rs.Read()) || m_UserMode == SearchBehaviour.AddAccessionItemEntries)
                {
                    accid = 0;
                    alSearch.DataRows.Clear();
                    alSearch.DbConnector.Command = cmd;
                    alSearch.LoadData();
                    rtcMain.SelectedIndex = 1;
                    // Tab 1 holds both the criteria panel and the results list. Hiding the
                    // criteria makes the list visible.
                    AdvancedSearchVisible = false;

                    // In item-entry mode the list is the normal outcome, so no "many found"
                    // message is shown.
                    if (m_UserMode != SearchBehaviour.AddAccessionItemEntries)
                        tpStatus.ShowMessage(this, string.Format(Resources.ManyAccessionsFound, alSearch.DataRows.Count), StatusType.None);
                }
                return true;
            }
            finally
            {
                cmd.Dispose();
                rs.Dispose();
            }
        }

        /// <summary>
        /// True when nothing has been typed. The DefaultText hint set in ClearLookupSearch does not
        /// count as text.
        /// </summary>
        private bool LookupSearchIsEmpty
        {
            get
            {
                return edtAccSearch.Text.Length == 0;
            }
        }

        private void DoLookup()
        {
            DoLookup(0);
        }

        /// <summary>
        /// AccessionItemId is passed through to the opened record; 0 means no particular item.
        /// </summary>
        private void DoLookup(int AccessionItemId)
        {
            int accid = 0;
            
            // Stores the checkbox state in the settings, and fmBrowse_Load restores it on the next
            // start.
            if (cbSearchByItemNo.Checked)
            {
                Settings.Instance.SearchModeEnum = SearchMode.ItemNumber;
            }
            else
            {
                Settings.Instance.SearchModeEnum = SearchMode.Default;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // This return happens inside the try, so the finally block still restores the
                // cursor.
                if (LookupSearchIsEmpty)
                {
                    AdvancedMessageBox.Show(Resources.NoLookupCriteriaMsgText);
                    return;
                }
     
                // Example: with the item-number box cleared and plain text such as a whole
                // accession number, DoExtendedLookup returns false and SeekAccessionId.Lookup
                // resolves the number. A result of 0 from that call means no match.
                if (!DoExtendedLookup(cbSearchByItemNo.Checked, edtAccSearch.Text, ref accid, Settings.Instance.NumberingStyle))
                {
                    accid = SeekAccessionId.Lookup(edtAccSearch.Text, 
                                                   Settings.Instance.NumberingStyle, 
                                                   Database.IrisPdaConnection);
                    if (accid == 0)
                    {
                        tpStatus.ShowMessage(this, Resources.NoRecordsFound, StatusType.None);
                        return;
                    }
                }
                else if (accid == 0)
                    return;
            }
            catch (Exception ex)
            {
                AdvancedMessageBox.Show(Resources.SearchErrorMsg);
                Program.LoggException("Lookup", ex);
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Opening happens outside the try block, so errors raised inside the opened dialog are
            // not reported as search errors.
            if (cbStatusUpdateMode.Checked)
            {
                DoOpenCultivation(accid, AccessionItemId, AccessionLookupMode.StatusUpdate);
            }
            else
            {
                DoOpenCultivation(accid, AccessionItemId, AccessionLookupMode.Default);
            }

        }

        private void ClearExplorerSearch()
        {
            edtGenusSearch.Text = Resources.GenusSearchText;
        }

        /// <summary>
        /// Shows the criteria panel again, empties every field and resets the archive filter combo.
        /// </summary>
        private void ClearAdvancedSearch()
        {
            if(!AdvancedSearchVisible)
                AdvancedSearchVisible = true;
            
            dvSearch.ClearContents();
            // Items[5] is the active/archived filter that DoSearch() parses with Enum.Parse. Its
            // text must stay a name of ActiveSearch, so it is reset to Active rather than
            // left empty.
            ItemComboBox cb = dvSearch.Items[5] as ItemComboBox;
            cb.Text = ActiveSearch.Active.ToString();
        }

        private void ClearLookupSearch()
        {
            // The hint text and on-screen keyboard layout follow the search kind. Item-number
            // search and number-only accession numbering use layout 1, and the other numbering
            // styles use layout 0.
            if (cbSearchByItemNo.Checked)
            {
                edtAccSearch.DefaultText = Resources.CultivationSearchText;
                keybSearch.ActiveLayoutIndex = 1;
            }
            else
            {

                switch (Settings.Instance.NumberingStyle)
                {
                    case AccessionNumberingStyle.NumberYear:
                        edtAccSearch.DefaultText =  Resources.AccessionSearchTextNumberYear;
                        keybSearch.ActiveLayoutIndex = 0;
                        break;
                    case AccessionNumberingStyle.NumberOnly:
                        edtAccSearch.DefaultText = Resources.AccessionSearchTextNumberOnly;
                        keybSearch.ActiveLayoutIndex = 1;
                        break;
                    default:
                        edtAccSearch.DefaultText =  Resources.AccessionSearchTextYearNumber;
                        keybSearch.ActiveLayoutIndex = 0;
                        break;
                }
            }

            edtAccSearch.Text = string.Empty;
        }

        private void ClearHistory()
        {
            // History is cleared only after an explicit Yes, and the default button is No.
            if (AdvancedMessageBox.Show(Resources.ConfirmClearHistoryText, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                OpenedCultivations.Instance.Clear();
        }

        /// <summary>
        /// Scrolls the taxonomy tree so its first or last node is visible. The tree is expected to
        /// hold at least one node.
        /// </summary>
        private void NavigateExplorerToEnd(bool gototop)
        {
            if (gototop)
            {
                atGenus.EnsureVisible(atGenus.Nodes[0], true);
            }
            else
            {
                atGenus.EnsureVisible(atGenus.Nodes[atGenus.GetNodeCount(false) - 1], true);
            }
        }

        /// <summary>
        /// Pages the taxonomy tree by finding the first visible node among those counted by
        /// GetNodeCount(false), shifting that index by positions and clamping it to the valid
        /// range. Example: with nodes 0 to 9 and node 3 at the top, positions -5 gives -2, which
        /// clamps to 0. positions 20 gives 23, which clamps to 9. Nothing happens when no node is
        /// visible.
        /// </summary>
        private void NavigateExplorerTree(int positions)
        {
            int top_pos = -1;
            for (int i = 0; i < atGenus.GetNodeCount(false); i++)
            {
                if (atGenus.IsVisible(atGenus.Nodes[i]))
                {
                    top_pos = i;
                    break;
                }
            }

            if (top_pos != -1)
            {
                top_pos += positions;
                if (top_pos < 0)
                {
                    top_pos = 0;
                }
                if (top_pos > atGenus.GetNodeCount(false) - 1)
                {
                    top_pos = atGenus.GetNodeCount(false) - 1;
                }
                atGenus.EnsureVisible(atGenus.Nodes[top_pos], true);
            }
        }

        private void ClearAll()
        {
            // Before the form's first load the controls are not yet set up, so clearing does
            // nothing.
            if (!m_Isloaded)
                return;
            ClearLookupSearch();
            ClearAdvancedSearch();
            ClearExplorerSearch();
        }

        private void ClearActiveTab()
        {
            // Tab indices: 0 lookup, 1 advanced search and results, 2 taxonomy explorer, 3 has
            // nothing to clear, 4 and any other index is history.
            switch (this.rtcMain.SelectedIndex)
            {
                case 0:
                    ClearLookupSearch();
                    break;
                case 1:
                    ClearAdvancedSearch();
                    break;
                case 2:
                    ClearExplorerSearch();
                    break;
                case 3:
                    break;
                case 4:
                default:
                    ClearHistory();
                    break;
            }
        }

        /// <summary>
        /// Loads alSearch from the prepared command and reports the row count. Returns true only
        /// when at least one row was found, and only then hides the criteria panel so the results
        /// show. Any exception is shown, logged and returned as false.
        /// </summary>
        private bool DoSearch(CultivationSeekOptions options)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (options.IsEmpty)
                {
                    AdvancedMessageBox.Show(Resources.NoSearchCriteriaMsgText, MessageBoxButtons.OK, 
                                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // The old rows are cleared before loading, so a failed or empty search leaves an
                // empty list rather than stale results.
                alSearch.DataRows.Clear();
                
                SqlCeCommand cmd = SeekCultivation_Resultset.PrepareCommand(options, Database.IrisPdaConnection);
                alSearch.DbConnector.Command = cmd;

                alSearch.LoadData();
                if (alSearch.DataRows.Count == 0)
                {
                    tpStatus.ShowMessage(this, Resources.NoRecordsFound, StatusType.None);
                    return false;
                }

                tpStatus.ShowMessage(this, string.Format(Resources.AccessionsFound, alSearch.DataRows.Count), StatusType.Info);
                AdvancedSearchVisible = false;
                return true;
            }
            catch (Exception ex)
            {
                AdvancedMessageBox.Show(Resources.SearchErrorMsg);
                Program.LoggException("Search", ex);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds criteria from the detail view by fixed item positions: 0 accession number, 1
        /// taxon name, 2 family id, 3 genus id, 4 place id, 5 archive filter. Reordering the view's
        /// items breaks this mapping. Empty fields leave their criteria unset, so a form with no
        /// entries is caught by the IsEmpty check in DoSearch(options).
        /// </summary>
        private bool DoSearch()
        {
            CultivationSeekOptions options = new CultivationSeekOptions();
            
            if (dvSearch.Items[2].Value != null) options.FamilyId = Convert.ToInt32(dvSearch.Items[2].Value);
            if (dvSearch.Items[3].Value != null) options.GenusId = Convert.ToInt32(dvSearch.Items[3].Value);
            if (dvSearch.Items[4].Value != null) options.PlaceId = Convert.ToInt32(dvSearch.Items[4].Value); 
            if (dvSearch.Items[1].Value != null) options.TaxonName = dvSearch.Items[1].Value.ToString();
            if (dvSearch.Items[0].Value != null) options.AccNo = dvSearch.Items[0].Value.ToString();

            if(dvSearch.Items[5] == null) 
                options.SearchFor = ActiveSearch.Active;
            else
                options.SearchFor = (ActiveSearch)System.Enum.Parse(typeof(ActiveSearch), dvSearch.Items[5].Value.ToString(), true/*ignorecase*/);

            return DoSearch( options );

        }

        private void DoOpenFromExplorer()
        {
            // Only level-2 nodes carry AccId and CultId values. Selecting a higher taxonomy level
            // shows a "nothing selected" message.
            if ((atGenus.SelectedNode != null) && (atGenus.SelectedNode.Level == 2))
            {
                DoOpenCultivation(Convert.ToInt32(atGenus.SelectedNode["AccId"]),
                                  Convert.ToInt32(atGenus.SelectedNode["CultId"]));
                return;
            }

            AdvancedMessageBox.Show(Resources.NoCultivationSelectedText);
        }


        private void DoOpenCultivation(int Accid)
        {
            DoOpenCultivation(Accid, 0);
        }

        /// <summary>
        /// Picks the lookup mode from the status-update checkbox, which DoLookup and LookupBarCode
        /// also read before opening.
        /// </summary>
        private void DoOpenCultivation(int Accid, int AccessionItemId)
        {
            if (cbStatusUpdateMode.Checked)
            {
                DoOpenCultivation(Accid, AccessionItemId, AccessionLookupMode.StatusUpdate);
            }
            else
            {
                DoOpenCultivation(Accid, AccessionItemId, AccessionLookupMode.Default);
            }
        }

        private void DoOpenCultivation(int Accid, int AccessionItemId, AccessionLookupMode lookupMode)
        {
            //should I be here
            if ((m_UserMode == SearchBehaviour.Search) || (m_UserMode == SearchBehaviour.ListByValue))
            {
                // The dialog is shown only if OpenAccession reports that the record loaded. The
                // scanner stays off while the modal dialog is up so scans do not reach this form.
                if (fmCultivation.Instance(this).OpenAccession(Accid, AccessionItemId, lookupMode))
                {
                    EnableBarcodeScanner(false);
                    FormHelper.ShowDialogEx(fmCultivation.Instance(this), this);
                    EnableBarcodeScanner(true);
                }
            }
            else
            {
                EnableBarcodeScanner(false);
                AddAccessionToEvent(Accid, AccessionItemId);
                EnableBarcodeScanner(true);
            }
        }


        /// <summary>
        /// Classifies what was found into result and returns whether it meets the current mode.
        /// AddAccessionEntries needs only an accession, and every other mode needs a specific item.
        /// Example: in AddInspections mode with an accession but item id 0, result is Accession and
        /// the method returns false.
        /// </summary>
        private bool HasLocatedAccessionRecord(SearchBehaviour _mode, Accession _accession, 
                                               Cultivation _cultivation, 
                                               out AccessionSearchResult result)
        {
            //determine if retrieval of Accession or Accession Item
            if (_accession == null)
            {
                result = AccessionSearchResult.None;
            }
            else if (_cultivation == null)
            {
                result = AccessionSearchResult.Accession;
            }
            else
            {
                result = AccessionSearchResult.AccessionItem;
            }
            
            //determine if behaviour is correct
            switch (_mode)
            {
                case SearchBehaviour.AddAccessionEntries:
                    return (_accession != null);

                default:
                    return (result == AccessionSearchResult.AccessionItem);
            }
        }

        private void AddNewAccession()
        {
            EnableBarcodeScanner(false);
            fmCultivation.AddNewAccession(this, true);
            EnableBarcodeScanner(true);
        }

        /// <summary>
        /// Loads the accession and, when an item id is given, the matching item, then adds an entry
        /// or inspection to m_CollEvent according to m_UserMode. InvalidOperationException from
        /// loading is reported as "accession not available".
        /// </summary>
        private void AddAccessionToEvent(int Accid, int AccessionItemId)
        {
            Accession _accession;
            Cultivation _cultivation = null;

            try
            {
                _accession = Accession.GetAccession(Accid);

                //if accession item needed
                if (AccessionItemId != 0)
                {
                    _cultivation = _accession.Cultivations.ItemByCultId(AccessionItemId);
                }
            }
            catch (InvalidOperationException)
            {
                AdvancedMessageBox.Show(Resources.AccessionNotAvailable,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);
                return;
            }

            AccessionSearchResult result;

            // When an accession was found but not the item the mode needs, all of that accession's
            // items are listed (archived included, via ActiveSearch.All) so the user can pick one.
            // The status bar names the accession.
            if (!HasLocatedAccessionRecord(m_UserMode, _accession, _cultivation, out result))
            {
                if (result != AccessionSearchResult.None)
                {
                    CultivationSeekOptions options = new CultivationSeekOptions();
                    options.AccId = _accession.AccId;
                    options.SearchFor = ActiveSearch.All;

                    SqlCeCommand cmd = SeekCultivation_Resultset.PrepareCommand(options, Database.IrisPdaConnection);
                    try
                    {
                        alSearch.DataRows.Clear();
                        alSearch.DbConnector.Command = cmd;
                        alSearch.LoadData();

                        rtcMain.SelectedIndex = 1;
                        AdvancedSearchVisible = false;
                        if (alSearch.DataRows.Count == 0)
                        {
                            tpStatus.ShowMessage(this, Resources.NoRecordsFound, StatusType.None);
                        }
                        else
                        {
                            tpStatus.ShowMessage(this, string.Format(Resources.AccessionFoundByNotItem,
                                                  _accession.AccNoFull),
                                                  StatusType.Warning);
                        }
                    }
                    finally
                    {
                        cmd.Dispose();
                    }
                }
                else
                {
                    AdvancedMessageBox.Show(Resources.AccessionNotAvailable,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error,
                                                    MessageBoxDefaultButton.Button1);
                }
                return;
            }

            //hide infusible options
            if (_accession.UpdateKind == 1)
            {
                AdvancedMessageBox.Show(Resources.AddNewAccessionWarning,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);
                return;
            }
            else if ((m_UserMode != SearchBehaviour.AddAccessionEntries)
                     && (_cultivation.UpdateKind == 1))
            {
                AdvancedMessageBox.Show(Resources.AddNewCultivationWarning,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);
                return;
            }

            switch (m_UserMode)
            {
                case SearchBehaviour.AddAccessionEntries:
                    // A null return from AddNewAccession means the accession is already in the
                    // event, and this is reported as a duplicate.
                    CollEventEntry entry = m_CollEvent.EventEntries.AddNewAccession(_accession);
                    if (entry == null)
                    {
                        tpStatus.ShowMessage(this, string.Format(Resources.DuplicateTaskExist,
                                              _accession.AccNoFull), StatusType.Error);
                        return;
                    }

                    tpStatus.ShowMessage(this, string.Format(Resources.AddedNewTask, 
                                          entry.EntryName), StatusType.Info);
                    break;

                case SearchBehaviour.AddAccessionItemEntries:
                    // Item entries and inspections need _cultivation. HasLocatedAccessionRecord
                    // has already ensured it is set in these modes.
                    entry = m_CollEvent.EventEntries.AddNewAccessionItem(_accession, _cultivation);
                    if (entry == null)
                    {
                        tpStatus.ShowMessage(this, string.Format(Resources.DuplicateTaskExist,
                                              _cultivation.ItemAccNoFull), StatusType.Error);
                        return;
                    }

                    tpStatus.ShowMessage(this, string.Format(Resources.AddedNewTask,
                                          entry.EntryName), StatusType.Info);
                    break;

                case SearchBehaviour.AddInspections:
                    CollInspection inspection = m_CollEvent.Inspections.AddNewAccessionItem(_accession, _cultivation);
                    if (inspection == null)
                    {
                        tpStatus.ShowMessage(this, string.Format(Resources.DuplicateInspectionExists,
                                              _cultivation.ItemAccNoFull), StatusType.Error);
                        return;
                    }

                    tpStatus.ShowMessage(this, string.Format(Resources.AddedNewInspection,
                                          inspection.EntryName), StatusType.Info);

                    break;

                default:
                    AdvancedMessageBox.Show(Resources.AccessionNotAvailable,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error,
                                                    MessageBoxDefaultButton.Button1);
                    break;
            }

        }
        
        private void DoOpenAccession(Accession _accession)
        {
            //pass off graphical wrapper
            fmCultivation.Instance(this).SearchMap = gMap;

            // Like DoOpenCultivation, but for an Accession object that is already loaded. The map
            // wrapper is handed to the shared dialog before opening.
            if (fmCultivation.Instance(this).OpenAccession(_accession, 0, AccessionLookupMode.Default, false/*not gone to infusible mode*/))
            {
                EnableBarcodeScanner(false);
                FormHelper.ShowDialogEx(fmCultivation.Instance(this), this);
                EnableBarcodeScanner(true);
            }
        }

        
        private void DoOpenSelectedHistory()
        {
            // When the history has rows but none is selected, the first row is chosen so that
            // opening still works.
            if (alHistory.DataRows.Count > 0 && alHistory.SelectedRow == null)
            {
                alHistory.DataRows[0].Selected = true;
            }

            if ((alHistory.DataRows.Count == 0) || (alHistory.SelectedRow == null))
            {
                AdvancedMessageBox.Show(Resources.NoAvailableRecord, MessageBoxButtons.OK, MessageBoxIcon.Warning, 
                                        MessageBoxDefaultButton.Button1);
                return;
            }
            DoOpenCultivation(Convert.ToInt32(alHistory.SelectedRow["AccId"]),
                          Convert.ToInt32(alHistory.SelectedRow["CultId"]));
        }

        /// <summary>
        /// Takes a still photo with the device camera and returns the saved file path. Cancelling
        /// or any camera error ends with OperationCanceledException, after a warning for real
        /// errors, so the caller can stop silently.
        /// </summary>
        public string CaptureBarcodeImage()
        {
            string fname = string.Empty;
            
            //capture image using CameraCaptureDialog
            if (fname == string.Empty)
            {
                try
                {
                    using (CameraCaptureDialog dlg = new CameraCaptureDialog())
                    {
                        dlg.Owner = this;
                        dlg.Mode = CameraCaptureMode.Still;
                        dlg.StillQuality = CameraCaptureStillQuality.High;
                        dlg.DefaultFileName = "~irisbgbarcode.jpg";
                        dlg.InitialDirectory = Path.GetTempPath();
                        dlg.Title = "IrisBG Barcode scanning";

                        // Sets the capture resolution explicitly only for one device type in the
                        // settings.
                        if (Settings.Instance.DeviceType == OemDeviceType.HTC_HD2)
                            dlg.Resolution = Settings.Instance.HTCHD2CameraResolution(CameraResolution.High,
                                                                                      CameraAspectRatio.Traditional);
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            fname = dlg.FileName;
                        }
                        else
                            throw new OperationCanceledException();
                        
                    }
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    AdvancedMessageBox.Show(Resources.QRCodeCamerafail, MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // m_CameraExceptionCount is shared with DoScanBarcodeFromCamera, so only the
                    // first camera or scanning failure is logged, while every failure still shows
                    // the warning.
                    if (m_CameraExceptionCount == 0)
                    {
                        m_CameraExceptionCount++;
                        Program.LoggException("Barcode Camera", ex);
                    }
                    throw new OperationCanceledException();
                }
            }

            //clean up
            GC.Collect();
            // Forces a collection and processes pending window messages before the photo file is
            // decoded.
            Application.DoEvents();

            return fname;
        }


        /// <summary>
        /// Completion callback for the async decoder. It drops the reference so a new decode can be
        /// created.
        /// </summary>
        void DecodeAsyncBarcodeComplete(object sender, EventArgs e)
        {
            //decoding completed
            m_BarcodeDecoder = null;
        }

        /// <summary>
        /// Result callback for the async decoder. Absolute URIs are treated as QR links and any
        /// other text as a barcode number, the same as in the synchronous path.
        /// </summary>
        void DecodeAsyncBarcodeResult(string barcode, bool success)
        {
            m_BarcodeDecodeSuccess = success;

            if (success)
            {
                if (Uri.IsWellFormedUriString(barcode, UriKind.Absolute))
                {
                    NavigateByQRCode(barcode, true, true);
                }
                else
                {
                    LookupBarCode(barcode);
                }
            }
            
            m_BarcodeDecoder = null;
        }

        /// <summary>
        /// Captures a photo and decodes it either in the background, with results arriving in
        /// DecodeAsyncBarcodeResult, or inline. On an inline failure the user is asked Retry or
        /// Cancel, and Retry calls this method again recursively.
        /// </summary>
        private void DoScanBarcodeFromCamera(bool ScanAsync)
        {
            GC.Collect();
            Application.DoEvents();

            DialogResult dr = DialogResult.OK;
            string barcodetext = string.Empty;
            // Holds the inline decode outcome; it stays false in async mode, where the result
            // block below is skipped.
            bool m_Successful = false;

            //test if device has camera
            if (!System.Convert.ToBoolean(SystemProperty.CameraPresent))
            {
                AdvancedMessageBox.Show(Resources.CameraNotDetectedMsg);
                return;
            }

            try
            {
                // Cancelling here raises OperationCanceledException, which is caught below and
                // ends the scan quietly.
                string fname = CaptureBarcodeImage();

                try
                {
                    if (ScanAsync)
                    {
                        m_BarcodeDecoder = new BarcodeImageDecoder(fname, Settings.Instance,
                                                                   new BarcodeResultDelegate(DecodeAsyncBarcodeResult),
                                                                   new EventHandler(DecodeAsyncBarcodeComplete));
                        //fire and forget methods methods
                        m_BarcodeDecoder.DecodeImageAsync();

                        //lookup moved to event handler once processing complete
                    }
                    else
                    {
                        //decode image synchronously and lookup accession
                        Cursor.Current = Cursors.WaitCursor;
                        try
                        {
                            barcodetext = BarcodeImageDecoder.DecodeImage(fname, Settings.Instance, out m_Successful);
                        }
                        finally
                        {
                            Cursor.Current = Cursors.Default;
                        }
                    }
                }
                catch
                {
                    m_Successful = false;
                    m_BarcodeDecoder = null;
                }
            }
            catch (OperationCanceledException)
            {
                return;
            }
            catch (Exception ex)
            {
                AdvancedMessageBox.Show(Resources.QRCodeScanningFailed, MessageBoxButtons.OK, MessageBoxIcon.Warning, 
                                        MessageBoxDefaultButton.Button1);
                if (m_CameraExceptionCount == 0)
                {
                    m_CameraExceptionCount++;
                    Program.LoggException("QRCode scanning", ex);
                }
                return;
            }

            //handle synchronous result
            if (!ScanAsync)
            {
                // dr starts as OK, so a successful decode skips the prompt and goes on to the
                // lookup.
                if (!m_Successful)
                {
                    dr = AdvancedMessageBox.Show(Resources.QRCodeNotDetected, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }

                // handle QRcode capture results
                if (dr == DialogResult.Retry)
                {
                    DoScanBarcodeFromCamera(ScanAsync);
                    return;
                }
                else
                {
                    if (m_Successful /*successfully decoded barcode image*/)
                    {
                        //is this a valid url
                        if (Uri.IsWellFormedUriString(barcodetext, UriKind.Absolute))
                        {
                            //treat as uri and parse for QR code
                            NavigateByQRCode(barcodetext, true, true);
                        }
                        else
                        {
                            //treat as a standard barcode number
                            LookupBarCode(barcodetext);
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Reads the qr query value from a scanned URL as an accession id, then opens that record
        /// or sends the URL to the shell. Example: query "?a=1&amp;qr=42" splits on '&amp;' into
        /// "?a=1" and "qr=42". Removing '?' gives "a=1", whose key is not qr, then "qr=42", which
        /// gives 42. askForBrowser false opens the record with no prompt.
        /// </summary>
        private void NavigateByQRCode(string _qrCodeString, bool askForBrowser, bool retryOnFail)
        {
            Uri uri = new Uri(_qrCodeString);

            int qrcode_no = 0;
            int? retresult = null;

            string query = uri.Query;//IrisPda/IRIS/AccessionInfoCMF.aspx?qr=9252
            
            //decode query values for qr code
            String[] queryValues = query.Split('&');

            foreach (string parm in queryValues)
            {
                string[] parts = parm.Replace("?", "").Split('=');

                if (parts[0] == "qr")
                {
                    if (parts.Length > 1)
                    {
                        try
                        {
                            qrcode_no = System.Convert.ToInt32(parts[1]);
                        }
                        catch (FormatException)
                        {
                        }
                    }
                    break;
                }
            }

            //failed to find an accession number
            if (qrcode_no == 0)
            {
                // No qr value found: the list offers Retry (index 0) and Open in browser (index
                // 1). Retry rescans only when retryOnFail is set and then returns. Choosing the
                // browser falls through to case 1 below. A null result means the user cancelled.
                retresult = AdvancedMessageBox.ShowList(Resources.QRCodeNoAccession + "\n" + _qrCodeString,
                                                        Resources.MessageCancel,
                                                        new string[] { Resources.MessageRetry, Resources.QRCodeOpenBrowser});
                if (retresult.HasValue)
                {
                    switch (retresult.Value)
                    {
                        case 0:
                            if (retryOnFail)
                                DoScanBarcodeFromCamera(m_BarcodeScanAsync);
                            return;
                    }
                }
            }
            else if( ! askForBrowser )
            {
                retresult = 0;
            }
            else
            {
                // Here index 0 opens the accession and index 1 opens the URL in the browser,
                // matching the switch below.
                retresult = AdvancedMessageBox.ShowList(Resources.QRCodeOpenDialog,
                                                        Resources.MessageCancel,
                                                        new string[] { Resources.QRCodeOpenAccession, Resources.QRCodeOpenBrowser });
            }

            if (!retresult.HasValue)
                return;           
            
            switch (retresult.Value)
            {
                case 0:
                    DoOpenCultivation(qrcode_no);
                    break;

                case 1:
                    {
                        try
                        {
                            // Hands the URL to the shell to open. Any failure to launch is
                            // ignored.
                            System.Diagnostics.Process.Start(_qrCodeString, "");
                        }
                        catch
                        {
                        }
                    }
                    break;
            }
            
        }


        /// <summary>
        /// Resolves scanned barcode text to an accession id and an item id, then opens the record.
        /// It switches to the lookup tab and empties the search box so the screen does not show
        /// earlier input next to the scanned result.
        /// </summary>
        private void LookupBarCode(string barcodetext)
        {
            rtcMain.SelectedIndex = 0;
            edtAccSearch.Text = string.Empty;

            
            Cursor.Current = Cursors.WaitCursor;
            int accid;
            int accitemid;
            try
            {
                if (barcodetext.Length == 0)
                {
                    AdvancedMessageBox.Show(Resources.NoLookupCriteriaMsgText);
                    return;
                }

                // Returns 0 when no record matches. accitemid carries the matched item, if any,
                // through to the opened record.
                accid = SeekAccessionId.LookupBarcode(barcodetext,
                                                      Database.IrisPdaConnection,
                                                      out accitemid);

                if (accid == 0)
                {
                    tpStatus.ShowMessage(this, string.Format(Resources.NoRecordsFoundWithBarcode, barcodetext), StatusType.None);
                    // The scanner is reset after a miss so the next scan can be read.
                    this.ResetBarcodeScanner();
                    return;
                }
            }
            catch (Exception ex)
            {
                AdvancedMessageBox.Show(Resources.SearchErrorMsg);
                Program.LoggException("Lookup barcode", ex);
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (cbStatusUpdateMode.Checked)
            {
                DoOpenCultivation(accid, accitemid, AccessionLookupMode.StatusUpdate);
            }
            else
            {
                DoOpenCultivation(accid, accitemid, AccessionLookupMode.Default);
            }
        }

        /// <summary>
        /// Does nothing until code lists are loaded, since the searches depend on them.
        /// </summary>
        private void ExecuteSearch()
        {
            if (!m_CodelistsLoaded)
                return;

            KeyboardHelper.SetVisible(mainKeyboard, false);
            switch (rtcMain.SelectedIndex)
            {
                case 0:
                    DoLookup();
                    break;
                case 1:
                    // On tab 1 with results showing, the first press brings back the criteria
                    // panel and the second press runs the search.
                    if (!AdvancedSearchVisible)
                    {
                        AdvancedSearchVisible = true;
                        return;
                    }

                    DoSearch();
                    break;
            }
        }

        /// <summary>
        /// One-time setup is guarded by m_Isloaded, but the scanner is turned on at every load.
        /// </summary>
        private void fmBrowse_Load(object sender, EventArgs e)
        {
            if (!m_Isloaded)
            {
                m_Isloaded = true;
                edtAccSearch.DefaultText = Resources.AccessionSearchTextYearNumber;

                edtGenusSearch.Text = Resources.GenusSearchText;
                edtGenusSearch.Font = this.edtAccSearch.Font;


                // The checkbox must be restored before ClearLookupSearch, which reads it to pick
                // the hint text and keyboard layout.
                if (Settings.Instance.SearchModeEnum == SearchMode.ItemNumber)
                    cbSearchByItemNo.Checked = true;
                else
                    cbSearchByItemNo.Checked = false;

                ClearLookupSearch();
                // Code lists are loaded before CodeListLoaded runs.
                CodeResultSets.LoadBrowseCodeLists();
                CodeListLoaded();

                EnableToolbar();

            }
            EnableBarcodeScanner(true);
        }

        private void tcSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #region Navigation

        private void atGenus_NodeAdding(object sender, NodeAddingEventArgs e)
        {
        }

        #endregion
    }

}
