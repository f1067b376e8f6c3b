/*
 * Handles input and navigation for the browse form, which has five tabs: lookup, advanced search,
 * genus explorer, map and history. The selected tab decides which toolbar buttons show and what
 * the Enter, scroll and back keys do. Keystrokes from hardware keys, the on-screen keypad and the
 * soft keyboard all go through DoKeyPad. DoKeyPad builds the accession number in the lookup box
 * one character at a time and inserts the separator according to the numbering style.
 * EnableToolbar runs on every tab change and binds the search and explorer tabs the first time
 * they are shown. Search results are copied into the map list and markers and stepped through
 * there, and the opened-records history is saved when the form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET;
using GMap.Net.WindowsMobile;
using Renvaren.Controls;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.DetailView;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.AdvancedTree;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.AdvancedComboBox;
using IrisPda.Data;
using Symbol.Barcode2;
using CslaCE;
using Renvaren.Controls.ScrollBar;
using ZXing;
using IrisPda.UI.Extentions;


namespace IrisPda.UI
{
    public partial class fmBrowse : Form
    {
        /// <summary>
        /// Loads a tree level's children lazily, the first time a node is expanded. Genus nodes
        /// (level 0) get taxon children and taxon nodes (level 1) get cultivation children. Deeper
        /// nodes load nothing.
        /// </summary>
        private void atGenus_BeforeExpand(object sender, NodeCancelEventArgs e)
        {
            // Nodes that show no expander have nothing to load.
            if (e.Node.HidePlusMinus) return;
            // A node that already has children is not loaded again, so repeated expand and
            // collapse costs nothing after the first expand.
            if (e.Node.Nodes.Count == 0) 
            {
                switch (e.Node.Level)
                {
                    case 0:
                        this.LoadTaxonNodes(e.Node);
                        break;
                    case 1:
                        this.LoadCultivationNodes(e.Node);
                        break;
                    default :
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the prompt text when the box is entered, so typing starts on an empty box. It
        /// shows the soft keyboard only on devices without a hardware keyboard.
        /// </summary>
        private void edtGenusSearch_GotFocus(object sender, EventArgs e)
        {
            if (edtGenusSearch.Text == Properties.Resources.GenusSearchText)
                edtGenusSearch.Text = string.Empty;
            if ( ! ( IrisPda.Data.Settings.Instance.DeviceHasKeyboard()))
                KeyboardHelper.SetVisible(mainKeyboard, true);           
        }

        private void edtGenusSearch_TextChanged(object sender, EventArgs e)
        {
            // The prompt text itself is never searched for, because it would be written back
            // whenever the box is reset.
            if (edtGenusSearch.TextLength > 0 && edtGenusSearch.Text != Properties.Resources.GenusSearchText)
            {
                // Each change jumps to the first node that FindFirstNode matches against the typed
                // text, so the match is found incrementally as the user types. When nothing
                // matches, the current selection stays where it is.
                Node n = FindFirstNode(this.atGenus.Nodes, null, this.edtGenusSearch.Text);
                if (n != null)
                {
                    atGenus.EnsureVisible(n, true);
                    n.Selected = true;
                }
            }
        }
        /// <summary>
        /// Button tags arrive as strings; only their first character is used, and an empty tag is
        /// ignored.
        /// </summary>
        private void DoKeyPad(string keypressed)
        {
            if (keypressed.Length > 0)
                DoKeyPad(keypressed[0]);
        }

        /// <summary>
        /// Applies one key to the accession lookup box. It keeps the text to digits, wildcards and
        /// the separator, and caps it at the box's MaxLength. All keypad, keyboard and
        /// scanner-keyboard input ends up here.
        /// </summary>
        private void DoKeyPad(char keypressed)
        {
            // When the box still holds its empty-search state, it is cleared first so the key
            // starts fresh text.
            if (this.LookupSearchIsEmpty)
                this.edtAccSearch.Text = string.Empty;
            // keys coming from Moto keyboards need to be validated - actually Moto translates the numeric
            // keys pressed into other keys!.
            if (IrisPda.Data.Settings.Instance.DeviceIsMotoKeybrdAndBarcodeScanner())
            {
                // When the settings map the character, the mapped character is processed instead
                // by a recursive call, and the original character is dropped.
                char? mappedKey = IrisPda.Data.Settings.Instance.KeyboardCharToNumeric(keypressed);
                if (mappedKey.HasValue)
                {
                    DoKeyPad(mappedKey.Value);
                    return;
                }
            }

            // Both '!' (a keypad tag) and the Back key delete the last character, and the caret is
            // then put back at the end.
            if (keypressed == '!' || keypressed == (char)Keys.Back)
            {
                if (this.edtAccSearch.Text.Length == 0) return;
                // Deleting the last remaining character goes through ClearLookupSearch rather than
                // just leaving the text empty.
                if (this.edtAccSearch.Text.Length == 1)
                    this.ClearLookupSearch();
                else
                    this.edtAccSearch.Text = this.edtAccSearch.Text.Substring(0, this.edtAccSearch.Text.Length - 1);
                this.edtAccSearch.SelectionStart = this.edtAccSearch.Text.Length;
                return;
            }
            else if (keypressed == '-' && (!this.cbSearchByItemNo.Checked))
            { // Add - automatically
                // In the year-based numbering style, the dash completes the year part. Its result
                // depends on how many characters of the year have been typed.
                if (Data.Settings.Instance.NumberingStyle == AccessionNumberingStyle.YearNumber)
                {
                    switch (this.edtAccSearch.Text.Length)
                    {
                        case 0:
                            // With nothing typed, the dash inserts the current year followed by a
                            // dash.
                            this.edtAccSearch.Text = DateTime.Now.Year.ToString() + "-";
                            break;
                        case 1:
                        case 2:
                        case 3:
                            // A partial year that contains a wildcard is padded with '?' to four
                            // characters and '*' is turned into '?'. The padding goes at the
                            // wildcard's position. For example, "2?" becomes "2???-", "*5" becomes
                            // "???5-", and "2?5" becomes "2??5-".
                            if (CultivationSeekOptions.StringHasWildCard(this.edtAccSearch.Text))
                            {
                                string ds = this.edtAccSearch.Text.Replace('*', '?');
                                int n = ds.IndexOf('?');
                                if (n == 0)
                                    this.edtAccSearch.Text = "????".Substring(0, (4 - ds.Length)) +
                                        ds + "-";
                                else if (n == (ds.Length - 1))
                                    this.edtAccSearch.Text = ds +
                                        "????".Substring(0, (4 - ds.Length)) +
                                        "-";
                                else this.edtAccSearch.Text = ds.Substring(0, n) +
                                        "????".Substring(0, (4 - ds.Length)) + ds.Substring(n, (ds.Length - n)) + "-";
                            }
                            else 
                                this.edtAccSearch.Text = DayMonthOrYear.DeduceYear(this.edtAccSearch.Text) + "-";
                            break;
                        case 4:
                            // A full four-character year just gets the dash. Longer text already
                            // has its separator and is left alone.
                            this.edtAccSearch.Text = this.edtAccSearch.Text + "-";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // In other numbering styles, at most one dash is added, at the current end of
                    // the text.
                    if (this.edtAccSearch.Text.IndexOf("-") == -1)
                        this.edtAccSearch.Text = this.edtAccSearch.Text + "-";
                }
                this.edtAccSearch.SelectionStart = this.edtAccSearch.Text.Length;
                return;
            }
            else if ("*?".IndexOf(keypressed) > -1)
            {
                if (this.cbSearchByItemNo.Checked)
                    return;
            }
            else if ("0123456789".IndexOf(keypressed) < 0)
                return;
            // After a four-character year, the separator is inserted automatically before the next
            // character. For example, "1998" followed by '5' gives "1998-5".
            if (this.edtAccSearch.Text.Length == 4 && (!this.cbSearchByItemNo.Checked) 
                && (Data.Settings.Instance.NumberingStyle == AccessionNumberingStyle.YearNumber))
                this.edtAccSearch.Text = this.edtAccSearch.Text + "-";
            // Characters beyond MaxLength are ignored without notice.
            if (this.edtAccSearch.Text.Length < this.edtAccSearch.MaxLength)
            {
                this.edtAccSearch.Text = this.edtAccSearch.Text + keypressed;
                this.edtAccSearch.SelectionStart = this.edtAccSearch.Text.Length;
            }
            
        }

        private void kp_Click(object sender, EventArgs e)
        {
            // Each keypad button carries its key as its Tag, for example a digit, '-', '*' or '!'.
            DoKeyPad((sender as Renvaren.Controls.OutlookControls.ImageButton).Tag.ToString());
        }

        private void edtAccSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the key handled stops the text box from inserting it itself, so every edit
            // follows DoKeyPad's rules.
            e.Handled = true;
            DoKeyPad(e.KeyChar);
            this.edtAccSearch.SelectionStart = this.edtAccSearch.Text.Length;
        }

        private void edtAccSearch_GotFocus(object sender, EventArgs e)
        {
            // Entering the box clears its empty-search state, the same way DoKeyPad does on the
            // first key.
            if (this.LookupSearchIsEmpty)
                this.edtAccSearch.Text = string.Empty;
        }

        private void mnuReset_Click(object sender, EventArgs e)
        {
            this.ClearActiveTab();
        }

        private void edtGenusSearch_LostFocus(object sender, EventArgs e)
        {
            KeyboardHelper.SetVisible(mainKeyboard, false);
        }

        /// <summary>
        /// Items 0 and 1 of the search form show the soft keyboard when their editor gets focus,
        /// but only on devices without a hardware keyboard.
        /// </summary>
        private void dvSearch_ItemGotFocus(object sender, Renvaren.Controls.DetailView.ItemEventArgs e)
        {
            // NB SIP (keyboard) must be visible or hidden BEFORE setting focus for resizing the control list to work properly
            if (e.Index == 1 && ( ! ( IrisPda.Data.Settings.Instance.DeviceHasKeyboard())))
                KeyboardHelper.SetVisible(mainKeyboard, true);
            else if (e.Index == 0 && (!(IrisPda.Data.Settings.Instance.DeviceHasKeyboard())))
                KeyboardHelper.SetVisible(mainKeyboard, true);
        }

        private void dvSearch_ItemLostFocus(object sender, Renvaren.Controls.DetailView.ItemEventArgs e)
        {
            // Leaving item 0 or 1 always hides the soft keyboard, whether or not one was shown.
            if (e.Index == 1)
                KeyboardHelper.SetVisible(mainKeyboard, false);
            else if (e.Index == 0)
                KeyboardHelper.SetVisible(mainKeyboard, false);
        }

        private void fmBrowse_Resize(object sender, EventArgs e)
        {
        }

        private void fmBrowse_Closed(object sender, EventArgs e)
        {
            // Persists the opened-records history and turns off the scanner when the form closes.
            OpenedCultivations.Save();
            EnableBarcodeScanner(false);
        }

        private void alHistory_LinkClick(object sender, Renvaren.Controls.AdvancedList.LinkEventArgs e)
        {
            // History rows carry the accession and cultivation ids in the AccId and CultId
            // columns. The same pair opens a record from every list in this form.
            DoOpenCultivation(Convert.ToInt32(e.DataRow["AccId"]), Convert.ToInt32(e.DataRow["CultId"]));
        }

        private void keybSearch_KeyboardKeyUp(object sender, Renvaren.Controls.Keyboard.KeyPressedEventArgs e)
        {
            // CLR clears the lookup and BkSp deletes one character through DoKeyPad's Back
            // handling. Any other key adds its first character, except on devices where
            // DeviceIsMotoKeybrdAndBarcodeScanner is true, or while the lookup box has focus.
            if (e.Key.Text == "CLR")
                ClearLookupSearch();
            else if (e.Key.Text == "BkSp")
                DoKeyPad((char)Keys.Back);
            else if (!IrisPda.Data.Settings.Instance.DeviceIsMotoKeybrdAndBarcodeScanner() && (!edtAccSearch.Focused))
                // cos MC65 inputs numeric values from the Moto KEYBOARD not as numerics
                DoKeyPad(e.Key.KeyText[0]);
            e.Handled = true;
        }

        // toggle showing/hiding cult searchresults, lookupresults and keypad
        private void tbSplitter_Click(object sender, EventArgs e)
        {
            // The full height is captured the first time the splitter is used, before any
            // collapse.
            if (m_SearchPanelHeight == 0)
                // search result panel height not yet stored from original layout (is 0)
                m_SearchPanelHeight = this.dvSearch.Size.Height;
            // A height of exactly 1 marks the collapsed state, and any other height is treated as
            // expanded.
            int n = this.dvSearch.Size.Height;
            if (n == 1)
                // restore search result panel height from stored value
                this.dvSearch.Size = new Size(this.dvSearch.Size.Width, m_SearchPanelHeight);
            else
                // set search result panel height to minimal
                this.dvSearch.Size = new Size(this.dvSearch.Size.Width, 1);
        }

        private void mnuMainMenu_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DoShowHelp()
        {
            // Opens the help page at its search section; both the menu item and the form's help
            // request use this.
            Help.ShowHelp(this, @"IrisPda.htm#search");
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            DoShowHelp();
        }

        private void fmBrowse_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DoShowHelp();
        }

        /// <summary>
        /// Sets which tabs and toolbar buttons are visible for the current user mode and selected
        /// tab. Tab indices are 0 lookup, 1 search, 2 explorer, 3 map and 4 history. The map tab
        /// and its button appear only when a map control exists.
        /// </summary>
        private void EnableToolbar()
        {
            switch(this.UserMode)
            {
                // In list-by-value mode only the search tab, and the map tab when there is a map,
                // are offered. The advanced search form is hidden so results show directly.
                case fmBrowse.SearchBehaviour.ListByValue:
                    rtcMain.TabPages[0].Visible = false;
                    rtcMain.TabPages[1].Visible = true;
                    rtcMain.TabPages[2].Visible = false;
                    rtcMain.TabPages[3].Visible = (gMap != null);
                    rtcMain.TabPages[4].Visible = false;
                    this.AdvancedSearchVisible = false;

                    switch (rtcMain.SelectedIndex)
                    {
                        // On the map, only back, previous, next and zoom buttons are offered.
                        case 3:
                            tbBack.Visible = true;
                            tbKeyboard.Visible = false;
                            tbClear.Visible = false;
                            tbQrCode.Visible = false;
                            tbAdd.Visible = false;
                            tbSearch.Visible = false;
                            tbOpenmap.Visible = false;
                            tbPrev.Visible = true;
                            tbNext.Visible = true;
                            tbZoomin.Visible = true;
                            tbZoomout.Visible = true;
                            break;
                        default:
                            tbBack.Visible = true;
                            tbKeyboard.Visible = !IrisPda.Data.Settings.Instance.DeviceHasKeyboard();
                            tbClear.Visible = false;
                            tbQrCode.Visible = false;
                            tbSearch.Visible = false;
                            tbAdd.Visible = false;
                            tbOpenmap.Visible = (gMap != null);
                            tbPrev.Visible = false;
                            tbNext.Visible = false;
                            tbZoomin.Visible = false;
                            tbZoomout.Visible = false;
                            this.mainToolbar.ItemSpacing = 16;
                            break;
                    }
                    if (gMap == null)
                        rtcMain.TabPages[3].Visible = false;
                    break;
                default:
                    rtcMain.TabPages[0].Visible = true;
                    rtcMain.TabPages[1].Visible = true;
                    rtcMain.TabPages[2].Visible = true;
                    rtcMain.TabPages[3].Visible = (gMap != null);
                    rtcMain.TabPages[4].Visible = true;

                    switch (rtcMain.SelectedIndex)
                    {
                        case 0: /* Lookup */
                            tbBack.Visible = true;
                            tbKeyboard.Visible = !IrisPda.Data.Settings.Instance.DeviceHasKeyboard();
                            tbClear.Visible = true;
                            // The camera scan button is offered only on devices without a barcode
                            // scanner.
                            tbQrCode.Visible = !(Data.Settings.Instance.DeviceHasBarcodeScanner());
                            // The add button appears only in Search mode.
                            tbAdd.Visible = (this.UserMode == fmBrowse.SearchBehaviour.Search);
                            tbSearch.Visible = true;
                            tbOpenmap.Visible = false;
                            tbPrev.Visible = false;
                            tbNext.Visible = false;
                            tbZoomin.Visible = false;
                            tbZoomout.Visible = false;
                            this.mainToolbar.ItemSpacing = 16;
                            break;
                        case 1: /* Search */
                            tbBack.Visible = true;
                            tbKeyboard.Visible = !IrisPda.Data.Settings.Instance.DeviceHasKeyboard();
                            tbAdd.Visible = false;
                            tbClear.Visible = true;
                            tbQrCode.Visible = false;
                            tbSearch.Visible = true;
                            tbOpenmap.Visible = (gMap != null);
                            tbPrev.Visible = false;
                            tbNext.Visible = false;
                            tbZoomin.Visible = false;
                            tbZoomout.Visible = false;
                            this.mainToolbar.ItemSpacing = 16;
                            // The search tab is bound once, on its first visit. The flag keeps
                            // later visits from binding again.
                            if (!m_SearchTabIsBinded)
                            {
                                this.m_SearchTabIsBinded = true;
                                this.BindSearchTab();
                            }
                            break;
                        case 2: /* Explorer */
                            tbBack.Visible = true;
                            tbKeyboard.Visible = !IrisPda.Data.Settings.Instance.DeviceHasKeyboard();
                            tbClear.Visible = false;
                            tbQrCode.Visible = false;
                            tbAdd.Visible = false;
                            tbSearch.Visible = false;
                            tbOpenmap.Visible = false;
                            tbPrev.Visible = false;
                            tbNext.Visible = false;
                            tbZoomin.Visible = false;
                            tbZoomout.Visible = false;
                            this.mainToolbar.ItemSpacing = 16;
                            // The explorer tree is bound once, on its first visit.
                            if (!m_ExplorerTabIsBinded)
                            {
                                this.m_ExplorerTabIsBinded = true;
                                this.BindExplorerTab();
                            }
                            break;
                        case 3: /* Map */
                            tbBack.Visible = true;
                            tbKeyboard.Visible = false;
                            tbClear.Visible = false;
                            tbQrCode.Visible = false;
                            tbAdd.Visible = false;
                            tbSearch.Visible = false;
                            tbOpenmap.Visible = false;
                            tbPrev.Visible = true;
                            tbNext.Visible = true;
                            tbZoomin.Visible = true;
                            tbZoomout.Visible = true;
                            this.mainToolbar.ItemSpacing = 16;
                            break;
                        case 4: /* History */
                            tbBack.Visible = true;
                            tbKeyboard.Visible = !IrisPda.Data.Settings.Instance.DeviceHasKeyboard();
                            tbClear.Visible = false;
                            tbQrCode.Visible = false;
                            tbAdd.Visible = false;
                            tbSearch.Visible = false;
                            tbOpenmap.Visible = false;
                            tbPrev.Visible = false;
                            tbNext.Visible = false;
                            tbZoomin.Visible = false;
                            tbZoomout.Visible = false;
                            this.mainToolbar.ItemSpacing = 16;

                            // The history source is assigned again on every visit, so the list
                            // reflects records opened since it was last shown.
                            this.m_bsOpenedCultivations.DataSource = OpenedCultivations.Instance;
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }

        private void rtcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.EnableToolbar();
        }
   
        /// <summary>
        /// Converts a tapped letter into a jump in the genus tree. letterbarDictionary maps the
        /// letter to the index of its first top-level node. Letters that are not in the dictionary,
        /// and a missing dictionary, do nothing. The method returns -1 in every case.
        /// </summary>
        private int ExplorerLetterBar_IndexToValue(object sender, Renvaren.Controls.ScrollBar.ScrollBarExtensionBase.ValueIndexConversionEventArgs e)
        {
            if (this.letterbarDictionary != null)
            {
                char c = ExplorerLetterBar.IndexToLetter(e.Parameter);
                if (letterbarDictionary.ContainsKey(c))
                {
                    Node n = this.atGenus.Nodes[letterbarDictionary[c]];
                    this.atGenus.EnsureVisible(n, true);
                }
            }
            return -1;
        }

        /// <summary>
        /// Picks the letter for the current scrollbar position from a top-level node of the genus
        /// tree. The first character of that node's second string field gives the letter. A
        /// position of 0 gives index 0, and an empty field gives -1.
        /// </summary>
        private int ExplorerLetterBar_ValueToIndex(object sender, Renvaren.Controls.ScrollBar.ScrollBarExtensionBase.ValueIndexConversionEventArgs e)
        {
            if (this.ExplorerScrollbar.Value == 0) return 0;
            // value dragged to, as a percentage of the max
            int percent = Convert.ToInt32(this.ExplorerScrollbar.Value * this.atGenus.Nodes.Count / this.ExplorerScrollbar.Maximum);
            // A computed position past the last node is clamped to the last node's index.
            if (percent >= this.atGenus.Nodes.Count) 
                return this.atGenus.Nodes.Count - 1;
            else
            {
                Node n = atGenus.Nodes[percent];
                string s = Convert.ToString(n.StringData[1]);
                if (s.Length > 0) 
                    return ExplorerLetterBar.LetterToIndex(s[0]);
                else return -1;
            }
        }

        /// <summary>
        /// In Search mode, back steps through the tabs. From the results on the search tab it
        /// returns to the search form, and on the lookup tab it closes the form. From the map it
        /// returns to search, and from any other tab it returns to lookup. In every other mode,
        /// back closes the form.
        /// </summary>
        private void DoBack()
        {
            if ((m_UserMode == SearchBehaviour.Search))
            {
                if ((rtcMain.SelectedIndex == 1) && (!this.AdvancedSearchVisible))
                    this.AdvancedSearchVisible = true;
                else if (rtcMain.SelectedIndex == 0) 
                    Close();
                else if (rtcMain.SelectedIndex == 3)
                    rtcMain.SelectedIndex = 1;
                else
                    rtcMain.SelectedIndex = 0;
            }
            else
                Close();
        }
        /// <summary>
        /// Runs the Enter action for the selected tab: lookup, search or open the selected result,
        /// tap the selected map row, or open the selected history row. It always returns true, so
        /// callers mark the key as handled.
        /// </summary>
        private bool DoDefaultOperation() 
        {
            Row r = null;
            switch (rtcMain.SelectedIndex)
            {
                case 0:
                    this.DoLookup();
                    break;
                case 1:
                    if (this.AdvancedSearchVisible)
                        this.DoSearch();
                    else
                    {
                        r = this.alSearch.SelectedRow;
                        if (r != null)
                            this.DoOpenCultivation(Convert.ToInt32(r["AccId"]), Convert.ToInt32(r["CultId"]));
                    }
                    break;
                case 2 :
                    // dont do anything - triggers weird behaviour (naming and layout)
                    break;
                case 3:
                    // This goes through the same two-step handling as a tap on the map list, so it
                    // highlights first and opens on the next press.
                    r = this.alSearchMap.SelectedRow;
                    if (r != null)
                        alSearchMapClick(r);
                    break;
                default:
                    r = this.alHistory.SelectedRow;
                    if (r != null)
                        this.DoOpenCultivation(Convert.ToInt32(r["AccId"]), Convert.ToInt32(r["CultId"]));
                    break;
            }
            return true;
        }

        /// <summary>
        /// Moves through the selected tab's content. On the map tab it steps to the previous or
        /// next marker and returns. On the other tabs, after any tab-specific step, an Up or Down
        /// key is also sent to the form.
        /// </summary>
        private void DoScroll(bool scrolldown)
        {
            switch (rtcMain.SelectedIndex)
            {
                case 1: 
                    if (this.AdvancedSearchVisible)
                    {
                        // While the search form is showing, focus moves between its fields with
                        // Tab or Shift+Tab.
                        this.dvSearch.Focus();
                        FormHelper.SendKeys(this, scrolldown ? Keys.Tab : Keys.Tab | Keys.Shift);
                    }
                    else
                    {
                        this.alSearch.Focus();
                   }
                    break;
                // The explorer and history tabs page through their controls through helper
                // methods.
                case 2: AdvancedTreeControlHelper.NextPage(atGenus, scrolldown);
                    break;
                case 4: AdvancedListControlHelper.NextPage(alHistory, scrolldown);
                    break;
                case 3:
                    if (scrolldown) this.MoveToNextInMap(); else this.MoveToPrevInMap();
                    return;
                default:
                    break;            
            }
            if (scrolldown)
                FormHelper.SendKeys(this, Keys.Down);
            else 
                FormHelper.SendKeys(this, Keys.Up);
        }

        /// <summary>
        /// Runs the action of the tapped toolbar item. It compares the item with each known button,
        /// because a negative selected index means no item is selected.
        /// </summary>
        private void mainToolbar_ItemEntered(object sender, EventArgs e)
        {
            if (mainToolbar.SelectedIndex < 0) return;

            Renvaren.Controls.CommonControls.ToolbarItem ti = mainToolbar.Items[mainToolbar.SelectedIndex];
            if (ti == this.tbBack)
                DoBack();
            else if (ti == this.tbKeyboard)
                KeyboardHelper.ToggleVisibility(mainKeyboard);
            else if (ti == this.tbQrCode)
                DoScanBarcodeFromCamera(m_BarcodeScanAsync);
            else if (ti == this.tbSearch)
                ExecuteSearch();
            else if (ti == this.tbAdd)
                AddNewAccession();
            else if (ti == this.tbClear)
                ClearActiveTab();
            else if (ti == this.tbOpenmap)
            {
                // When the search form is showing, the search is run first so the map gets a
                // current result set. If it fails, no map is loaded.
                if (AdvancedSearchVisible && !DoSearch()) // Execute search to be sure that any resultset is loaded
                    return;
                LoadSearchResultAsMap();
            }
            else if (ti == this.tbPrev)
                MoveToPrevInMap();
            else if (ti == this.tbNext)
                MoveToNextInMap();
            else if (ti == tbZoomin)
                gMap.Zoom += 1;
            else if (ti == tbZoomout)
                gMap.Zoom -= 1;
        }

        /// <summary>
        /// Will populate the search records with map information
        /// </summary>
        private void LoadSearchResultAsMap()
        {
            // Copies the search results into the map list and adds a marker for each row. It then
            // switches to the map tab. An empty result, or more than 1000 rows, only shows a
            // status message and leaves the map as it was.
            if (this.alSearch.DataRows.Count == 0)
            {
                this.tpStatus.ShowMessage(this, Properties.Resources.NoRecordsFound, StatusType.None);
                return;
            }
            if (this.alSearch.DataRows.Count > 1000)
            {
                this.tpStatus.ShowMessage(this, string.Format(Properties.Resources.MaxMapMarkersReached, 1000), StatusType.Warning);
                return;
            }
            // Resetting the last tapped row means the first tap after a reload highlights a record
            // instead of opening it.
            this.m_lastMapClickItem = -1;
            int markersAdded = 0;
            // The list and marker updates are batched and always ended in the finally block, even
            // if adding a row throws.
            this.alSearchMap.BeginUpdate();
            this.gMap.BeginUpdatePlantMarkers();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.alSearchMap.DataRows.Clear();
                foreach (Row current in this.alSearch.DataRows)
                {
                    this.alSearchMap.DataRows.Add(new Row(current));
                    // Columns 5, 0, 3 and 6 to 9 of each row are passed to the marker. A false
                    // result means no marker was added for that row.
                    if (this.gMap.AddPlantMarker(current[5], current[0], current[3], 
                                                    current[6], current[7], current[8], current[9]))
                        markersAdded++;
                }
                this.rtcMain.SelectedTab = this.rtpMap;
            }
            finally
            {
                this.alSearchMap.EndUpdate();
                this.gMap.EndUpdatePlantMarkers();
                Cursor.Current = Cursors.Default;
                // Rows without a marker are counted and reported. For example, 40 rows with 37
                // markers gives a warning about 3 rows.
                if (this.alSearchMap.DataRows.Count != markersAdded)
                    this.tpStatus.ShowMessage(this, string.Format(Properties.Resources.MapCoordMissing, this.alSearchMap.DataRows.Count - markersAdded), StatusType.Warning);
            }
        }

        /// <summary>
        /// Steps to the previous map row, wrapping from the first row, or from no row, to the last.
        /// With 5 rows, index 0 moves to 4. It then scrolls that row into view and highlights its
        /// marker, or shows a warning when it has no coordinates.
        /// </summary>
        private void MoveToPrevInMap()
        {
            if (this.alSearchMap.DataRows == null) return;
            if (this.alSearchMap.DataRows.Count == 0) return;
            if (this.alSearchMap.ActiveRowIndex <= 0)
                this.alSearchMap.ActiveRowIndex = this.alSearchMap.DataRows.Count - 1;
            else if (this.alSearchMap.ActiveRowIndex > 0)
                this.alSearchMap.ActiveRowIndex--;

            this.alSearchMap.EnsureVisible(this.alSearchMap.ActiveRowIndex);
            // Column 5 of the row is the key that HighlightCultivation uses to find the marker,
            // the same value that was passed when the marker was added.
            if ( ! this.gMap.HighlightCultivation(this.alSearchMap.DataRows[this.alSearchMap.ActiveRowIndex][5]))
                this.tpStatus.ShowMessage(this, string.Format(Properties.Resources.AccessionItemNoMapCoord, this.alSearchMap.DataRows[this.alSearchMap.ActiveRowIndex][0]), StatusType.Warning);
        }

        /// <summary>
        /// Steps to the next map row, wrapping from the last row back to the first. With 5 rows,
        /// index 4 moves to 0. It then highlights the marker in the same way as MoveToPrevInMap.
        /// </summary>
        private void MoveToNextInMap()
        {
            if (this.alSearchMap.DataRows == null) return;
            if (this.alSearchMap.DataRows.Count == 0) return;
 
            if (this.alSearchMap.ActiveRowIndex == (this.alSearchMap.DataRows.Count - 1))
                this.alSearchMap.ActiveRowIndex = 0;
            else if (this.alSearchMap.ActiveRowIndex < (this.alSearchMap.DataRows.Count - 1))
                this.alSearchMap.ActiveRowIndex++;

            this.alSearchMap.EnsureVisible(this.alSearchMap.ActiveRowIndex);
            if ( ! this.gMap.HighlightCultivation(this.alSearchMap.DataRows[this.alSearchMap.ActiveRowIndex][5]))
                this.tpStatus.ShowMessage(this, string.Format(Properties.Resources.AccessionItemNoMapCoord, this.alSearchMap.DataRows[this.alSearchMap.ActiveRowIndex][0]), StatusType.Warning);

        }

        /// <summary>
        /// When the soft keyboard appears, it takes the configured language and is placed just
        /// above the toolbar. The panel behind it is sized to match, so the layout makes room for
        /// it. The panel's visibility always follows the keyboard's.
        /// </summary>
        private void mainKeyboard_VisibilityChanged(object sender, EventArgs e)
        {
            if (mainKeyboard.Visible)
            {
                mainKeyboard.Language = IrisPda.Data.Settings.Instance.KeyboardLanguage;
                mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;
                pnlKeyboard.Size = mainKeyboard.Size;
            }
            pnlKeyboard.Visible = mainKeyboard.Visible;
        }

        private void mainToolbar_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Closes the dropdown of whichever of the family, genus and place combo boxes is currently
        /// open. Each editor is type-checked first, because the item's Control may be null or
        /// another type.
        /// </summary>
        private void mnuAdvComboCancel_Click(object sender, EventArgs e)
        {
            // Find the AdvancedComboBox owning the contextmenu and close its dropdown
            if (dvsaFamily.Control != null && dvsaFamily.Control is AdvancedComboBox)
                (dvsaFamily.Control as AdvancedComboBox).Close();
            if (dvsaGenus.Control != null && dvsaGenus.Control is AdvancedComboBox)
                (dvsaGenus.Control as AdvancedComboBox).Close();
            if (dvsaCultPlace.Control != null && dvsaCultPlace.Control is AdvancedComboBox)
                (dvsaCultPlace.Control as AdvancedComboBox).Close();
        }

        private void mnuContext_Popup_1(object sender, EventArgs e)
        {
        }

        private void alHistory_ButtonClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
        {
            DoOpenCultivation(Convert.ToInt32(e.DataRow["AccId"]), Convert.ToInt32(e.DataRow["CultId"]));
        }

        private void alSearch_ButtonClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
        {
            DoOpenCultivation(Convert.ToInt32(e.DataRow["AccId"]), Convert.ToInt32(e.DataRow["CultId"]));
        }

        private void atGenus_ButtonClick(object sender, Renvaren.Controls.AdvancedTree.CellEventArgs e)
        {
            DoOpenCultivation(Convert.ToInt32(e.Node["AccId"]), Convert.ToInt32(e.Node["CultId"]));
        }

        private void atGenus_CellClick(object sender, Renvaren.Controls.AdvancedTree.CellEventArgs e)
        {
            // Toggle expanded/collapsed state of genus-level and taxon-level nodes.
            if (e.Node.Level < 2)
            {
                if (e.Node.IsExpanded)
                    e.Node.Collapse();
                else
                    e.Node.Expand();
            }
        }

        /// <summary>
        /// Handles a tap on a map result in two steps. A row whose marker is already highlighted,
        /// or the same row tapped twice in a row, opens the record. Any other row only has its
        /// marker highlighted, with a warning when it has no coordinates.
        /// </summary>
        private void alSearchMapClick(Row datarow)
        {
            object cultId = datarow["CultId"];
            if (gMap.IsHighlighted(cultId) || this.m_lastMapClickItem == datarow.Index)
                DoOpenCultivation(Convert.ToInt32(datarow["AccId"]), Convert.ToInt32(datarow["CultId"]));
            else
            {
                if ( ! gMap.HighlightCultivation(datarow["CultId"]))
                    tpStatus.ShowMessage(this, string.Format("{0}/{1} have no map coordinates!", datarow[0], datarow[3]), StatusType.Warning);
            }
            // The tapped row is remembered after either branch, so the next tap on it opens the
            // record.
            this.m_lastMapClickItem = datarow.Index;
        }

        private void alSearchMap_ButtonClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
        {
            alSearchMapClick(e.DataRow);
        }

        /// <summary>
        /// Runs only when DeviceIsMotoKeybrdAndBarcodeScanner is true. Enter runs the tab's default
        /// action. On the lookup tab, characters typed while the lookup box does not have focus are
        /// fed to DoKeyPad, so numbers can be entered from anywhere on the form.
        /// </summary>
        private void fmBrowse_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (IrisPda.Data.Settings.Instance.DeviceIsMotoKeybrdAndBarcodeScanner())
            {
                tpStatus.HideNow();
                if (e.KeyChar == (char)Keys.Enter)
                {
                    e.Handled = DoDefaultOperation();
                    return;
                }
                else if (!this.edtAccSearch.Focused)
                {
                     if (rtcMain.SelectedIndex == 0)
                    {
                        DoKeyPad(e.KeyChar);
                        e.Handled = true;
                    }
                }
            }
        }

        private void fmBrowse_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key press dismisses the status message first. The key code is then mapped to an
            // operation through the settings, and keys without an operation pass through
            // unhandled.
            tpStatus.HideNow();
            CustomKeyOperation keyOp = IrisPda.Data.Settings.Instance.KeyCodeOperation(e.KeyCode);
            switch (keyOp)
            {
                case CustomKeyOperation.Ok: 
                    e.Handled = DoDefaultOperation();
                    break;
                case CustomKeyOperation.ScrollDown :
                    this.DoScroll(true);
                    e.Handled = true;
                    break;
                case CustomKeyOperation.ScrollUp :
                    this.DoScroll(false);
                    e.Handled = true;
                    break;
                case CustomKeyOperation.Back:
                    this.DoBack();
                    e.Handled = true;
                    break;
                default :
                    break;
            }
        }


        private void cbSearchByItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Switching between accession and item number search clears the lookup, because the
            // two use different input rules.
            this.ClearLookupSearch();
        }

        private void label1_ParentChanged(object sender, EventArgs e)
        {

        }

        private void cbSearchByItemNo_Click(object sender, EventArgs e)
        {
        }
    }
}
