/*
 * Hosts an embedded HWP automation instance in a dialog so the user can build or edit one table
 * and hand it back as HTML. The caller passes existing table HTML through ShowDialog. On Shown,
 * the instance is created and docked into panel2_auto. It is then either loaded with that HTML,
 * after getTable4Hwp converts it, or, when nothing was passed, seeded through the table-creation
 * dialog. The insert button exports the document as HTML, keeps only the first table and writes it
 * to the editer_tool's sTable before closing with OK, while cancel clears sTable. With
 * clsWin.hwpAutomation off, loading and insert do nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace AlveLix
{
    public partial class FrmHwpTable : Form
    {

        private clsWin.hwpAuto hwp1;
        /// <summary>
        /// SetParent replaces this default instance. The caller sees the result only if it called
        /// SetParent, because sTable is written to whichever instance this field holds when the
        /// dialog closes.
        /// </summary>
        private editer_tool _edit_tooTable = new editer_tool();
        private FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();

        public void SetParent(editer_tool edit)
        {
            this._edit_tooTable = edit;
        }

        clsCommon cComm = new clsCommon();

        private string _sTable = string.Empty;
        /// <summary>
        /// Set once input HTML has been loaded, so that Shown skips creating a blank table.
        /// </summary>
        private bool _bTableIn = false;

        public FrmHwpTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Use this overload instead of the base ShowDialog to pass input; otherwise _sTable stays
        /// empty and a new table is created. An empty string means starting a new table. A null
        /// string makes the Equals call in Shown throw, and the catch there reports it as a
        /// message.
        /// </summary>
        public DialogResult ShowDialog(string table, IWin32Window parent)
        {
            _sTable = table;
            return base.ShowDialog(parent);

        }

        private void FrmHwpTable_Load(object sender, EventArgs e)
        {

            // Puts the HWP host panel above textControl1, which the designer also places in the
            // client area.
            panel2_auto.BringToFront();

            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;



        }

        private void FrmHwpTable_Shown(object sender, EventArgs e)
        {
            // Drops the designer's TopMost once the form is visible, so it stops staying above
            // other windows.
            this.TopMost = false;
            try
            {
                // The instance must exist before the HWP calls below, which dereference hwp1.
                if (clsWin.hwpAutomation) { hwp_hwp1(); } else {  }

                if (!_sTable.Equals("")) {
                    _bTableIn = true;
                    // The incoming HTML is converted by getTable4Hwp and then inserted as an HTML
                    // file into the document.
                    _sTable = cComm.getTable4Hwp(_sTable);
                    if (clsWin.hwpAutomation)
                    {
                        hwp1.axHwpCtrl1_auto.SetTextFile(_sTable, "HTML", "insertfile");
                    }
                    else
                    {
                     
                    }
                }
                // The table-creation dialog appears only when no input table was given.
                if (!_bTableIn) createTable();
            }
            catch (Exception ex)
            {
                // Any failure while creating the instance or loading the document is shown as a
                // message, and the form stays open.
                clsCommon.WMsg(ex.ToString());
            }
        }



        private void createTable() {
            if (clsWin.hwpAutomation)
            {
                createTable(hwp1.axHwpCtrl1_auto);
            }

        }

        /// <summary>
        /// Fills a TableCreate parameter set with 2 rows and 2 columns as initial values, and shows
        /// the dialog so the user can change them before the table is made.
        /// </summary>
        private void createTable(HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            HwpObjectLib.IDHwpAction action = axHwpCtrl1.CreateAction("TableCreate");
            HwpObjectLib.IDHwpParameterSet set = action.CreateSet();
            HwpObjectLib.IDHwpParameterArray colWidths = set.CreateItemArray("Colwidth", 2);
            HwpObjectLib.IDHwpParameterArray rowHeights = set.CreateItemArray("RowHeight", 2);
            set.SetItem("Rows", 2);
            set.SetItem("Cols", 2);
            set.SetItem("WidthType", 2);
            set.SetItem("HeightType", 1);
            //첫 번째 셀의 폭 설정(HWPUNIT).
            colWidths.SetItem(0, 14400);
            //두 번째 셀의 폭 설정(HWPUNIT).
            colWidths.SetItem(1, 7200);
            //첫 번째 줄의 높이 설정(HWPUNIT).
            rowHeights.SetItem(0, 3600);
            //두 번째 줄의 높이 설정(HWPUNIT).
            rowHeights.SetItem(1, 7200);
            set.SetItem("PageBreak", 1);
            set.CreateItemSet("TableProperties", "Table");
            //액션을 실행 한다. 표 만들기 대화상자를 취소하면 표를 만들지 않는다.


            if (action.PopupDialog(set) != 1) return;

            action.Execute(set);
            // After the table is executed, the current cell field is named "f1cell".
            axHwpCtrl1.SetCurFieldName("f1cell", 1, "", "");


        }

        private void create_axHwpCtrl1() {

        }

        private void buttonItem1_Click(object sender, EventArgs e)
        {

            tableSave_한컴2018();
        }

        private void tableSave_아주전에거()
        {
            string sFileId = cComm.GetRandomId();
            string sTableFile = string.Format(@"{0}\{1}.html", cComm.getConfig("TmpPath"), sFileId);
            string sFolder = cComm.getConfig("TmpPath");
            if (!Directory.Exists(sFolder)) Directory.CreateDirectory(sFolder);
            Stream fs = System.IO.File.OpenRead(sTableFile);
            StreamReader fs2 = new StreamReader(fs, Encoding.Default);
            string s = fs2.ReadToEnd();
            if (s.IndexOf("<TABLE border=") < 0) _edit_tooTable.sTable = "";
            else {
                string s2 = s.Substring(s.IndexOf("<TABLE border="));
                s2 = s2.Remove(s2.IndexOf("</TABLE>") + "</TABLE>".Length);
                fs2.Close();
                fs.Close();
                s2 = s2.Replace("style='border", "style='word-wrap:break-word;word-break:break-all; border");
                _edit_tooTable.sTable = s2;
            }


            DialogResult = DialogResult.OK;
            Close();

        }

        private void tableSave_한컴2018_0()
        {
        }

        private void tableSave_한컴2018_2()
        {
        }

        private void tableSave_한컴2018_1() {
        }

        /// <summary>
        /// With automation off, nothing happens and the dialog stays open.
        /// </summary>
        private void tableSave_한컴2018()
        {
            try
            {
                if (clsWin.hwpAutomation)
                {
                    tableSave_한컴2018(hwp1.axHwpCtrl1_auto);
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "tableSave");
            }
        }

        private void tableSave_한컴2018(HwpObjectLib.IHwpObject axHwpCtrl1)
        {
        try
            {
                // Exports the whole document as HTML, including any text around the table.
                string _table = axHwpCtrl1.GetTextFile("HTML", "").ToString();
                string _tableTxt = string.Empty;

                // The lazy match runs from the first <TABLE to the first </TABLE> after it,
                // ignoring case. With two tables only the first is kept, and a nested table's
                // inner </TABLE> ends the match early.
                string _tablePattern = "<TABLE.*?[\\s\\S]*?</TABLE>";
                Match mc_table = Regex.Match(_table, _tablePattern, RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase);

                if (mc_table.Success)
                {
                    _tableTxt = mc_table.Value.Replace("&nbsp;", "&nbsp").Replace("table-layout:fixed;", "");
                }

                if (_tableTxt != string.Empty)
                {
                    // Strips every page-break span the export puts inside the table. The lazy
                    // match stops at the first </span>, and Replace removes every occurrence of
                    // each matched text.
                    string _pagebreakPattern = "<span class=\"hnc_page_break\".*?[\\s\\S]*?</span>";
                    MatchCollection mc_pagebreak = Regex.Matches(_tableTxt, _pagebreakPattern, RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase);

                    foreach (Match M in mc_pagebreak)
                    {
                        _tableTxt = _tableTxt.Replace(M.Value, "");
                    }

                }



                // When no table matched, sTable becomes empty yet the dialog still closes with OK,
                // so the caller has to check for an empty string.
                _edit_tooTable.sTable = _tableTxt;
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open and sTable keeps its earlier value.
                clsCommon.WMsg(ex.ToString(), "tableSave");
            }
        }
        /// <summary>
        /// Cancel clears sTable, so a caller reading it afterwards gets an empty string rather than
        /// an earlier table.
        /// </summary>
        private void buttonItem2_Click(object sender, EventArgs e)
        {
            _edit_tooTable.sTable = string.Empty;
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private string getHexaString(long lNumber)
        {
            byte[] bHexa = BitConverter.GetBytes(lNumber);
            string sHexa = string.Empty;
            for (int i = 0; i < bHexa.Length; i++)
            {
                sHexa += bHexa[i].ToString("X2");
            }
            return sHexa;
        }

        private void FrmHwpTable_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// hwp1 can still be null here, because Load maximizes the form, which resizes the panel,
        /// before Shown creates the instance.
        /// </summary>
        private void panel2_Resize(object sender, EventArgs e)
        {
            clsWin.reSize2(hwp1, panel2_auto);
        }

        private void FrmHwpTable_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Creates a new instance when none exists or when hwpAuto_isNull returns true for its
        /// processId, and docks it into panel2_auto. Otherwise the existing instance is reused.
        /// </summary>
        private void hwp_hwp1()
        {
            if (hwp1 == null || clsWin.hwpAuto_isNull(hwp1.processId))
            {
                hwp1 = clsWin.hwpAuto_make();
                clsWin.moveHwpToPanel(hwp1, panel2_auto, true);
            }
        }
    }
}
