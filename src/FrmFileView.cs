/*
 * Shows one legal document in one of three viewers: an HWP automation window hosted in
 * panelEx_hwp, a TX Text Control editor for .doc/.docx, or a WebBrowser for PDF. Load checks the
 * global document code clsDef.filecd against the site and the law data, decides which toolbar
 * groups appear and fills the document-type combo. Shown then starts the HWP instance and either
 * opens a file stored on the server or builds the document from the law data through createHwp.
 * Most state is shared through static clsDef fields (filecd, fileview, BookInfo, site), and
 * ButtonCtrl rewrites filecd whenever the combo changes. BFirstCall separates the initial load
 * from later user actions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using DevComponents.AdvTree;
using DevComponents.Editors;
using HwpObjectLib;
using DevComponents.DotNetBar;
using TXTextControl;
using ComboItem = DevComponents.Editors.ComboItem;
using Image = System.Drawing.Image;

namespace AlveLix
{
    /// <summary>
    /// The form takes no constructor arguments and reads everything it shows from clsDef. Load must
    /// finish before Shown, and Shown does the actual loading.
    /// </summary>
    public class FrmFileView : Form
    {
        /// <summary>
        /// Automation wrapper that owns the visible HWP object (axHwpCtrl1_auto) and its processId.
        /// hwp_hwp1 creates it when it is null, and creates it again when clsWin.hwpAuto_isNull
        /// reports that the process is gone.
        /// </summary>
        private clsWin.hwpAuto hwp1;
        /// <summary>
        /// Stays true until the finally block of Frm_Shown. While it is true, callServerReport
        /// closes the form when no server file exists, and ButtonCtrl does not reload from the
        /// server.
        /// </summary>
        private bool BFirstCall = true;
        private bool BClosing = false;

        /// <summary>
        /// Second HWP object from clsWin.initHwp(0), made once by hwp_hwp1. The jun, sin, gae and
        /// Raltatix builders receive it as a scratch document and clear it before each build.
        /// </summary>
        private IHwpObject axHwpCtrl_temp_auto;
        private FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();
        private FrmTXTFunc _fTXTfunc = new FrmTXTFunc();
        private clsTXT cTXT = new clsTXT();
        private clsCommon cComm = new clsCommon();
        private clsLaw _cLaw;
        /// <summary>
        /// One check item per state-history row, filled by historySelectButtonItemAdd; the last
        /// entry is locked on and drawn in red. It is null until that method runs, and the
        /// select-all handler and the history comparison read it.
        /// </summary>
        private DevComponents.DotNetBar.CheckBoxItem[] _cBoxSin;
        /// <summary>
        /// Extension of the content currently shown (".hwp", ".hwpx", ".docx" or ".pdf"). It gates
        /// zoom and print and decides whether save and print are hidden. It stays empty until a
        /// document is opened or built.
        /// </summary>
        private string _sFileExtension = string.Empty;
        private System.Diagnostics.Process axHwpCtrl1_auto_process = null;
        private IntPtr axHwpCtrl1_auto_IntPtr = IntPtr.Zero;

        /// <summary>
        /// When true, the close and finish paths in Load, Frm_Shown, sinHwp and gaeHwp hide
        /// Program._fProc first, so the progress form does not stay over a message box or outlive
        /// the view.
        /// </summary>
        public bool progExit = true;

        private System.ComponentModel.IContainer components = null;
        private Bar bar1;
        private ButtonItem buttonItem1;
        private LabelItem labelItem2;
        private LabelItem labelItem3_rpt;
        private Bar bar2;
        private LabelItem labelItem3;
        private StyleManager styleManager1;
        private PanelEx panelEx_word;
        private TextControl textControl1;
        private TXTextControl.StatusBar statusBar1;
        private PanelEx panelEx_hwp;
        private ButtonItem buttonItem_save;
        private ButtonItem buttonItem_prt;
        private WebBrowser webBrowser1;
        private TextControl textControl2;
        private ItemContainer itemContainer4JUN;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_HideTag;
        private ButtonItem buttonItem_jun;
        private SliderItem sliderItem1;
        private ItemContainer itemContainer4sin;
        private ButtonItem buttonItem_sin;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_비고보이기;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_별표포함4jun;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_별표포함;
        private ButtonItem buttonItem_이력보기;
        private ButtonItem buttonItem_서버로저장;
        private ItemContainer itemContainer1;
        private ButtonItem buttonItem_새로고침;
        private ButtonItem buttonItem_불러오기;
        private ButtonItem buttonItem_삭제;
        private ItemContainer itemContainer_문서종류;
        private LabelItem labelItem1;
        private ComboBoxItem comboBoxItem1;
        private ComboItem comboItem_JUN;
        private ComboItem comboItem_SIN;
        private ComboItem comboItem_GAE;
        private ComboItem comboItem_AN;
        private ComboItem comboItem_BANGCHIMAN;
        private ComboItem comboItem_IBBUBYEGOAN;
        private ComboItem comboItem_LASTAN;
        private ComboItem comboItem_GONGPOMUN;
        private ComboItem comboItem_HUNBALREONGMUN;
        private ComboItem comboItem_DOSAJUNBOGO;

        public FrmFileView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs before Shown while the form is minimized. It may close the form and end the whole
        /// application, for REA without a server file or when canSinGu refuses GAE or SIN. Each of
        /// those exits returns at once, so no toolbar setup runs after it.
        /// </summary>
        private void FrmFileView_Load(object sender, EventArgs e)
        {
            // Starts minimized so the checks run out of sight; FrmFileView_Shown maximizes the
            // window once content is loaded.
            WindowState = FormWindowState.Minimized;
            // REA never builds _cLaw because its stored reason file is the only content, and BYUL
            // skips it because its file comes from clsDef.ByulUrl. Every other code gets a clsLaw,
            // which the builders read through dcLawToStr and dcGLawToStr.
            if (clsDef.filecd == "REA")
            {
                string fileName =
                    cComm.getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId, clsDef.filecd);
                // An empty name means no reason file is registered for this state history. The
                // progress form is hidden first so the message box is not covered, and then the
                // process exits.
                if (clsDef.filecd == "REA" && fileName.Equals(""))
                {
                    if (progExit) Program._fProc.HideForm();
                    MessageBox.Show("서버에 등록된 제·개정 이유 등록파일이 없습니다.");
                    Close();
                    Application.Exit();
                    return;
                }
            }
            else if (clsDef.filecd != "BYUL")
            {
                _cLaw = new clsLaw("FrmFileView");
            }

            if (clsDef.filecd == "GAE")
            {
                // When canSinGu returns false for the law dictionary and revision number, the form
                // closes and Application.Exit ends the process. The string argument only supplies
                // the wording for the refused document type.
                if (!cComm.canSinGu(clsLaw.dcLaw, clsDef.BookInfo.revCha, true, "개정문이"))
                {
                    if (progExit) Program._fProc.HideForm();
                    Close();
                    Application.Exit();
                    return;
                }
            }
            else if (clsDef.filecd == "SIN")
            {
                if (!cComm.canSinGu(clsLaw.dcLaw, clsDef.BookInfo.revCha, true, "신구조문대비표가"))
                {
                    if (progExit) Program._fProc.HideForm();
                    Close();
                    Application.Exit();
                    return;
                }
            }

            // In automation mode local save, zoom and print start hidden. Frm_Shown later disables
            // the slider for non-HWP content and hides save and print again for PRIDENIX or PDF.
            if (clsWin.hwpAutomation)
            {
                buttonItem_save.Visible = false;
                sliderItem1.Visible = false;
                buttonItem_prt.Visible = false;
            }


            // A set CONTRACT flag forces clsDef.BOIGI to true; when CONTRACT is clear, BOIGI keeps
            // its value.
            if (clsDef.CONTRACT) clsDef.BOIGI = true;

            // For RALTATIX, or any of its stage codes, the fileview flag is taken from the first
            // filecd element in the meta XML. When none is found the previous value is kept.
            if (clsDef.site == clsDef.SiteList.RALTATIX
                || clsDef.filecd.Equals(clsDef.RaltatixProcList.BangChimAn)
                || clsDef.filecd.Equals(clsDef.RaltatixProcList.IbBubYegoAn)
                || clsDef.filecd.Equals(clsDef.RaltatixProcList.GongPoMun)
                || clsDef.filecd.Equals(clsDef.RaltatixProcList.DoSajunBogo)
                || clsDef.filecd.Equals(clsDef.RaltatixProcList.LastAn))
            {
                // Both branches hide the server save and delete group. Only the PELLARIX AN check
                // at the end of Load makes it visible again.
                itemContainer1.Visible = false;

                clsCommon.doc_root ret = cComm.getDocRoot(clsDef.metaXml);
                string qPath = "descendant::filecd";
                XmlNode nl = ret.root.SelectSingleNode(qPath);
                if (nl != null)
                {
                    clsDef.fileview = nl.GetAttVal("fileview", "");
                }
            }
            else
            {
                itemContainer1.Visible = false;
            }
            // Only these ten codes get the document-type combo. Any other code (REA, BYUL, BUSIN,
            // BURES and so on) hides the combo and calls ButtonCtrl directly to set the toolbar.
            if (clsDef.filecd == "JUN"
                ||
                clsDef.filecd == "SIN"
                ||
                clsDef.filecd == "GAE"
                ||
                clsDef.filecd == "AN"
                ||
                clsDef.filecd == "BANGCHIMAN"
                ||
                clsDef.filecd == "IBBUBYEGOAN"
                ||
                clsDef.filecd == "LASTAN"
                ||
                clsDef.filecd == "GONGPOMUN"
                ||
                clsDef.filecd == "HUNBALREONGMUN"
                ||
                clsDef.filecd == "DOSAJUNBOGO"
            )
            {
                itemContainer_문서종류.Visible = true;
                // The selection made inside FillcomboBoxItem1 does not run ButtonCtrl, because
                // SelectedIndexChanged is attached only at the end of Frm_Shown.
                FillcomboBoxItem1();
            }
            else
            {
                itemContainer_문서종류.Visible = false;
                ButtonCtrl();
            }

            // This comes after the branches above, so for PELLARIX amendment drafts the server
            // save/delete group is shown again.
            if (clsDef.site == clsDef.SiteList.PELLARIX && clsDef.filecd == "AN")
            {
                itemContainer1.Visible = true;
            }
        }

        /// <summary>
        /// Clears the ten items the designer created and rebuilds the list for the site. JUN and
        /// SIN are always added, and GAE is added except on EVVITRO. RALTATIX adds BANGCHIMAN,
        /// IBBUBYEGOAN and LASTAN, then either HUNBALREONGMUN or GONGPOMUN, then DOSAJUNBOGO. Every
        /// other site adds AN instead. The item whose value equals clsDef.filecd is then selected.
        /// </summary>
        private void FillcomboBoxItem1()
        {
            comboBoxItem1.Items.Clear();
            ComboItem itemTunbmun = new ComboItem();

            itemTunbmun.Text = "전문";
            itemTunbmun.Value = "JUN";
            comboBoxItem1.Items.Add(itemTunbmun);

            ComboItem itemShinKu = new ComboItem();
            itemShinKu.Text = "신구조문";
            itemShinKu.Value = "SIN";
            comboBoxItem1.Items.Add(itemShinKu);

            // EVVITRO has no amendment-text entry. Selecting GAE there finds no matching item and
            // leaves nothing selected.
            if (clsDef.site != clsDef.SiteList.EVVITRO)
            {
                ComboItem itemGaeJung = new ComboItem();
                itemGaeJung.Text = "개정문";
                itemGaeJung.Value = "GAE";
                comboBoxItem1.Items.Add(itemGaeJung);
            }

            if (clsDef.site == clsDef.SiteList.RALTATIX)
            {
                ComboItem itemBChM = new ComboItem();
                itemBChM.Text = "방침안";
                itemBChM.Value = "BANGCHIMAN";
                comboBoxItem1.Items.Add(itemBChM);

                ComboItem itemIbBb = new ComboItem();
                itemIbBb.Text = "입법예고안";
                itemIbBb.Value = "IBBUBYEGOAN";
                comboBoxItem1.Items.Add(itemIbBb);

                ComboItem itemLAST = new ComboItem();
                itemLAST.Text = "최종안";
                itemLAST.Value = "LASTAN";
                comboBoxItem1.Items.Add(itemLAST);

                // A bookcd containing 훈령, or equal to 규정 or 예규, gets the 훈령발령문 entry instead of
                // 공포문. On such a book a GONGPOMUN code therefore finds no item to select.
                if (clsDef.BookInfo.bookcd.Contains("훈령") || clsDef.BookInfo.bookcd == "규정" || clsDef.BookInfo.bookcd == "예규")
                {
                    ComboItem itemHunBReongMun = new ComboItem();
                    itemHunBReongMun.Text = "훈령발령문";
                    itemHunBReongMun.Value = "HUNBALREONGMUN";
                    comboBoxItem1.Items.Add(itemHunBReongMun);
                }
                else
                {
                    ComboItem itemEGongPoMun = new ComboItem();
                    itemEGongPoMun.Text = "공포문";
                    itemEGongPoMun.Value = "GONGPOMUN";
                    comboBoxItem1.Items.Add(itemEGongPoMun);
                }
                
                ComboItem itDosajunbogo = new ComboItem();
                itDosajunbogo.Text = "도사전보고";
                itDosajunbogo.Value = "DOSAJUNBOGO";
                comboBoxItem1.Items.Add(itDosajunbogo);
            }
            else
            {
                ComboItem itemGae = new ComboItem();
                itemGae.Text = "개정안";
                itemGae.Value = "AN";
                comboBoxItem1.Items.Add(itemGae);
            }

            // Each Value is compared as a string with clsDef.filecd, and the first match is
            // selected. If nothing matches, no item is selected, and ButtonCtrl then keeps the
            // current clsDef.filecd because it only copies a non-null selection.
            foreach (ComboItem itemTemp in comboBoxItem1.Items)
            {
                if (((object)itemTemp.Value).ToString() == clsDef.filecd)
                {
                    comboBoxItem1.SelectedItem = itemTemp;
                    break;
                }
            }
        }

        /// <summary>
        /// Builds the visible state in order: the progress form is hidden, the title is set, the
        /// HWP instance is ensured, the content is loaded, and then the window is maximized.
        /// Setting TopMost true and then false brings the window to the front without pinning it
        /// above other windows.
        /// </summary>
        private void FrmFileView_Shown(object sender, EventArgs e)
        {
            Program._fProc.HideForm();
            labelItem3_rpt.Text = cComm.findFilecdHname(clsDef.filecd);

            // The title is the document-type name from findFilecdHname plus a fixed suffix.
            // Frm_Shown appends the HWP version and, when SetProcessDpiAwareness is set, a DPI
            // marker.
            Text = labelItem3_rpt.Text + "(0924)";


            // labelItem3_rpt served only to hold the name for the title. Both labels are blanked,
            // so the top and bottom bars show no text.
            labelItem3.Text = "";
            labelItem3_rpt.Text = "";


            // hwp_hwp1 has to run first because hwp1.axHwpCtrl1_auto is passed on the next line.
            hwp_hwp1();
            Frm_Shown(hwp1.axHwpCtrl1_auto);

            TopMost = true;
            WindowState = FormWindowState.Maximized;
            TopMost = false;
        }

        /// <summary>
        /// Chooses where the content comes from. BYUL downloads a file, opens it and returns; BUSIN
        /// and BURES return with nothing loaded. Every other code looks up a server file name by
        /// site and code: an empty name makes createHwp build the document, and otherwise the
        /// extension picks the viewer. The finally block always runs, even after the early returns,
        /// so the progress form is hidden and BFirstCall is cleared. The early returns skip
        /// attaching the combo handler.
        /// </summary>
        private void Frm_Shown(IHwpObject axHwpCtrl1)
        {
            try
            {
                if (!clsDef.debug) TopMost = true;

                if (clsDef.filecd == "BYUL")
                {
                    string sFile = string.Empty;
                    // A ByulUrl that contains "http" anywhere, in any case, goes through the URL
                    // downloader; any other value goes through fileDownLoadToPc. Both return a
                    // local path that Open receives.
                    if (clsDef.ByulUrl.ToLower().Contains("http"))
                        sFile = cComm.fileDownLoadToPc4includeUrl(clsDef.ByulUrl);
                    else
                        sFile = cComm.fileDownLoadToPc(clsDef.ByulUrl);
                    itemContainer4JUN.Visible = false;
                    itemContainer4sin.Visible = false;
                    // The extension becomes .hwpx only when HWPX is on and the detected version is
                    // at least V2010; otherwise it stays .hwp. The end of createHwp applies the
                    // same rule.
                    _sFileExtension = ".hwp";

                    if (clsDef.HWPX && clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010)
                    {
                        _sFileExtension = ".hwpx";
                    }

                    panelEx_hwp.BringToFront();
                    axHwpCtrl1.Open(sFile, sFile.saveExtension(), clsWin.versionwarning);
                    _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl1);
                    return;
                }
                if (clsDef.filecd == "BUSIN" || clsDef.filecd == "BURES")
                {
                    return;
                }

                string fileName = string.Empty;
                try
                {
                    // PRIDENIX asks for the PDF file first and falls back to the general
                    // state-history lookup when that returns "". Any exception from these lookups
                    // is swallowed and leaves the name empty, which leads to createHwp, or for REA
                    // to closing.
                    if (clsDef.site == clsDef.SiteList.PRIDENIX)
                    {
                        fileName = cComm.getServerFileName4Pdf(clsDef.BookInfo.stateHistoryId, clsDef.filecd);
                        if (fileName.Equals("")) fileName = cComm.getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId, clsDef.filecd);
                    }
                    else
                    {
                        // Outside PRIDENIX, only these filecd and site pairs look up a stored
                        // server file. Everything else falls through with an empty name and is
                        // built by createHwp.
                        if (clsDef.filecd == "REA")
                            fileName = cComm.getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId,
                                clsDef.filecd);
                        else if (clsDef.site == clsDef.SiteList.IXVITEC && clsDef.filecd == "GAE")
                        {
                            fileName = cComm.getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId, clsDef.filecd);
                        }
                        else if (clsDef.site == clsDef.SiteList.GALNENO)
                        {
                            fileName = cComm.getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId, clsDef.filecd);
                        }
                    }
                }
                catch
                {
                    fileName = string.Empty;
                }


                // Unlike the REA check in Load, a missing file here shows a message with the
                // revision code and closes only this form, without ending the application.
                if (clsDef.filecd == "REA" && fileName.Equals(""))
                {
                    if (progExit) Program._fProc.HideForm();
                    string note = string.Empty;
                    note = string.Format("{0} 이유 등록파일이 없습니다.", clsDef.BookInfo.revCd);
                    clsCommon.WMsg(note);
                    Close();
                    return;
                }
                // ButtonCtrl runs while BFirstCall is still true, so it sets toolbar visibility
                // without calling callServerReport. It also copies the combo selection into
                // clsDef.filecd.
                ButtonCtrl();
                if (fileName != "")
                {
                    // The Contains check below matches ".docx" as well as ".doc", so a stored Word
                    // file of either kind is set aside for JUN.
                    FileInfo fi = new FileInfo(fileName);
                    if (clsDef.site != clsDef.SiteList.PRIDENIX)
                    {
                        // Outside PRIDENIX a .doc file stored for the full text is ignored. The
                        // file name is cleared so the full text is rebuilt through createHwp
                        // instead.
                        if (fi.Extension.ToLower().Contains(".doc") && clsDef.filecd == "JUN") fileName = string.Empty;
                    }

                }
                // An empty name shows the toolbar, brings the Word panel forward and builds the
                // document. The builders bring panelEx_hwp forward when they produce HWP content.
                if (fileName.Equals(""))
                {
                    bar1.Visible = true;
                    panelEx_word.BringToFront();
                    createHwp();
                }
                else if (!fileName.Equals(""))
                {
                    FileInfo fi = new FileInfo(fileName);
                    // The extension is lower-cased to choose the viewer, but _sFileExtension keeps
                    // the file's own casing, for example ".HWP". The slider check and the check
                    // after this block lower-case it before comparing.
                    if (fi.Extension.ToLower() == ".hwp" || fi.Extension.ToLower() == ".hwpx")
                    {
                        _sFileExtension = fi.Extension;

                        _frmHwpFunc.openServerHwp(fileName, axHwpCtrl1);
                        // For RALTATIX REA with a cutstart field, the position is read at that
                        // field, the cursor moves to the last page, and the position is read again
                        // with the flag false into the same pos. hwpSelectText then selects the
                        // span and the Delete action removes it, cutting the text from cutstart
                        // onward.
                        if (clsDef.site == clsDef.SiteList.RALTATIX && clsDef.filecd == "REA")
                        {
                            if (axHwpCtrl1.MoveToFieldExM("cutstart", false, true, false))
                            {
                                clsCommon.pos selPos = default(clsCommon.pos);
                                axHwpCtrl1.GetPosEx(ref selPos, true);
                                _frmHwpFunc.hwpMoveLastPage(axHwpCtrl1);

                                axHwpCtrl1.GetPosEx(ref selPos, false);
                                _frmHwpFunc.hwpSelectText(axHwpCtrl1, selPos);
                                axHwpCtrl1.Run("Delete");
                            }
                        }
                        _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl1);
                    }
                    else if (fi.Extension.ToLower() == ".doc")
                    {
                        // A .doc file is recorded as ".docx", so printing treats both Word formats
                        // the same way.
                        _sFileExtension = ".docx";
                        panelEx_word.BringToFront();
                        _fTXTfunc.lodaServerTxT(fileName, textControl1);
                    }
                    else if (fi.Extension.ToLower() == ".docx")
                    {

                        _sFileExtension = ".docx";
                        panelEx_word.BringToFront();
                        _fTXTfunc.lodaServerTxT(fileName, textControl1);
                    }
                    else if (fi.Extension.ToLower() == ".pdf")
                    {
                        // PDF hides the whole top toolbar. The path is the pdfFilePath config
                        // value joined directly to the server file name with no separator added.
                        _sFileExtension = ".pdf";
                        bar1.Visible = false;
                        string webBrowserFile = cComm.getConfig("pdfFilePath") + fileName;
                        webBrowser1.BringToFront();
                        webBrowser1.Navigate(webBrowserFile);
                    }
                }

                // Zoom applies only to HWP content, so Word and PDF views get a disabled slider.
                // After createHwp the extension is .hwp or .hwpx, so the slider stays enabled.
                if (!(_sFileExtension.ToLower() == ".hwp" || _sFileExtension.ToLower() == ".hwpx"))
                {
                    sliderItem1.Enabled = false;
                }
                // For PDF content, and on PRIDENIX, local save and print are hidden.
                if (clsDef.site == clsDef.SiteList.PRIDENIX || _sFileExtension == ".pdf")
                {
                    buttonItem_save.Visible = false;
                    buttonItem_prt.Visible = false;
                }

                if (progExit) Program._fProc.HideForm();
                if (!clsDef.debug) TopMost = true;

                // This size is set before FrmFileView_Shown maximizes the window after this method
                // returns.
                if (clsDef.site == clsDef.SiteList.ZENTENIA || clsDef.site == clsDef.SiteList.BUD)
                {
                    Size = new Size(750, 600);
                    StartPosition = FormStartPosition.CenterScreen;

                }
                // Assigning the slider raises ValueChanged, which applies clsDef.viewSize as the
                // zoom when the content is HWP.
                sliderItem1.Value = clsDef.viewSize;
                if (!clsDef.debug) TopMost = true;
                Text = Text + " " + clsWin.hwpCurVersion4auto;
                if (clsDef.SetProcessDpiAwareness)
                {
                    Text = Text + " DpiAwareness";
                }
                clsDef.winTitle = Text;
                Application.DoEvents();

                // The handler is attached only after the initial selection, so later user changes
                // run ButtonCtrl. Frm_Shown is called once, so the handler is added only once.
                comboBoxItem1.SelectedIndexChanged += comboBoxItem1_SelectedIndexChanged;

            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString());
            }
            finally
            {
                Program._fProc.HideForm();
                BFirstCall = false;
            }
        }

        /// <summary>
        /// Shows the progress form with clsDef.ProgDocu and builds only in automation mode. The
        /// finally block of Frm_Shown hides the progress form again.
        /// </summary>
        private void createHwp()
        {
            Program._fProc.ShowForm(clsDef.ProgDocu);

            if (clsWin.hwpAutomation)
            {
                createHwp(hwp1.axHwpCtrl1_auto);
            }
        }

        /// <summary>
        /// Passes the book parameters to both helpers, sets the Word editor's edit mode and builds
        /// the history menu, then dispatches on filecd. For Raltatix stage codes a stored server
        /// file makes fileview "1" and loads that file with the reload button; without one a new
        /// draft is built. RALTATIX then strips headers, footers and page numbers from the result.
        /// _sFileExtension is set only when no exception occurred.
        /// </summary>
        private void createHwp(IHwpObject axHwpCtrl1)
        {
            bool hwpAutomation = false;
            try
            {
                string sFile = string.Empty;
                _fTXTfunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);
                _frmHwpFunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);

                textControl1.EditMode = EditMode.UsePassword;
                create_axHwpCtrl1();
                create_axHwpCtrl_temp();
                // historySelectButtonItemAdd appends to the menu without clearing it. createHwp is
                // reached only from Frm_Shown, so the menu is filled once.
                historySelectButtonItemAdd();
                // Resetting fileview to "0" discards the value Load read from the meta XML. Only
                // the stage-code branch below sets it back to "1".
                clsDef.fileview = "0";
                if (clsDef.filecd.Equals("GAE"))
                {
                    gaeHwp(true);
                }
                else if (clsDef.filecd.Equals("SIN"))
                {
                    sinHwp(true);
                }
                else if (clsDef.filecd.Equals("JUN"))
                {
                    junHwp();
                }
                else if (clsDef.filecd.Equals("AN"))
                {
                    if (_frmHwpFunc.anHwp(axHwpCtrl1,
                        _cLaw.dcLawToStr(),
                        _cLaw.dcGLawToStr()))
                    {
                        _frmHwpFunc.hangNoReplace(axHwpCtrl1);
                        _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl1);
                        panelEx_hwp.BringToFront();
                    }
                }
                else if (clsDef.filecd.Equals(clsDef.RaltatixProcList.BangChimAn)
                    || clsDef.filecd.Equals(clsDef.RaltatixProcList.IbBubYegoAn)
                    || clsDef.filecd.Equals(clsDef.RaltatixProcList.GongPoMun)
                    || clsDef.filecd.Equals(clsDef.RaltatixProcList.DoSajunBogo)
                    || clsDef.filecd.Equals(clsDef.RaltatixProcList.LastAn))
                {
                    // A non-empty stored file name sets fileview to "1". RaltatixProc4an records
                    // the current stage code for the builders.
                    if (cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, "", clsDef.filecd, false) != string.Empty) clsDef.fileview = "1";
                    clsDef.RaltatixProc4an = clsDef.filecd;
                    panelEx_hwp.BringToFront();
                    if (clsDef.fileview == "1")
                    {
                        callServerReport();
                        axHwpCtrl1.EditMode = 0;
                        buttonItem_불러오기.Visible = true;
                        buttonItem_새로고침.Visible = false;
                    }
                    else
                    {
                        CreateRaltatixHwp(axHwpCtrl1, axHwpCtrl_temp_auto);
                    }
                }

                // This runs for every code on RALTATIX, including a stored report that was just
                // loaded.
                if (clsDef.site == clsDef.SiteList.RALTATIX)
                {
                    _frmHwpFunc.DeleteHeaderFooter(axHwpCtrl1);
                    _frmHwpFunc.DeletePageNumber(axHwpCtrl1);
                }
                _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl1);

                _fTXTfunc.moveFirstPage(textControl1);

                _sFileExtension = ".hwp";
                if (clsDef.HWPX && clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010)
                {
                    _sFileExtension = ".hwpx";
                }
            }
            catch (Exception e)
            {
                clsCommon.WMsg(e);
            }

        }

        /// <summary>
        /// Ensures the HWP objects exist before building, because the overload reads hwp1 and
        /// axHwpCtrl_temp_auto directly.
        /// </summary>
        private void junHwp()
        {
            if (clsWin.hwpAutomation)
            {
                hwp_hwp1();
                junHwp(hwp1.axHwpCtrl1_auto, axHwpCtrl_temp_auto);
            }
        }

        /// <summary>
        /// Saves USEGLAW and restores it in finally, so a change made to the flag during the build
        /// does not outlast the call. RALTATIX and JALDETRO first try the stored file. When none
        /// exists or openServerHwp returns false, the full text is built from the general-law
        /// string (USEGLAW) or the law string. Every exception is swallowed, leaving whatever was
        /// built so far.
        /// </summary>
        private void junHwp(IHwpObject axHwpCtrl1, IHwpObject axHwpCtrl_temp)
        {
            bool env = clsDef.USEGLAW;
            try
            {
                bool includeByul = checkBoxItem_별표포함4jun.Checked;

                axHwpCtrl1.Clear("1");
                axHwpCtrl_temp.Clear("1");
                Application.DoEvents();


                string strData = string.Empty;
                bool BSome = false;

                string filePath = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, "", clsDef.filecd, false);
                if ((clsDef.site == clsDef.SiteList.RALTATIX || clsDef.site == clsDef.SiteList.JALDETRO) && filePath != string.Empty)
                {
                    BSome = _frmHwpFunc.openServerHwp(filePath, axHwpCtrl1);
                }
                if (!BSome)
                {
                    if (clsDef.USEGLAW)
                    {
                        strData = _cLaw.dcGLawToStr();
                    }
                    else
                    {
                        strData = _cLaw.dcLawToStr();
                    }
                    // includeByul comes from the full-text 별표포함 box, which ButtonCtrl presets by
                    // site.
                    BSome = _frmHwpFunc.junHwp(axHwpCtrl1, strData, includeByul, (AdvTree)null);
                }


                if (clsDef.site == clsDef.SiteList.BRIDERIO) _frmHwpFunc.TableResizeRight(axHwpCtrl1);

                // Outside PRIDENIX and LANVITOR the header is the book code and title from
                // TB_LM_RULEHISTORY, added after moving to the first page. The SQL concatenates
                // with || by default and with concat() on MYSQL. MIVAFEN comes after the MYSQL
                // check and overrides it, casting BOOKID through DECIMAL(20) to VARCHAR(20) so the
                // ID column is text.
                if (clsDef.site != clsDef.SiteList.PRIDENIX && clsDef.site != clsDef.SiteList.LANVITOR)
                {
                    // SqlNumber throws FormatException for a non-numeric bookId before any SQL is
                    // built; the catch below swallows it and the header is skipped.
                    string bookIdSql = SqlNumber(clsDef.BookInfo.bookId);
                    string sqlQuery = string.Format("select BOOKID as ID,BOOKCODE||' '||TITLE as BOOKCODE from TB_LM_RULEHISTORY where BOOKID={0} ", bookIdSql);
                    if (cComm.getConfig("dbms") == "MYSQL")
                    {
                        sqlQuery = string.Format("select BOOKID as ID,concat(BOOKCODE,' ',TITLE) as BOOKCODE from TB_LM_RULEHISTORY where BOOKID={0} ", bookIdSql);
                    }
                    if (clsDef.site == clsDef.SiteList.MIVAFEN)
                    {
                        sqlQuery = string.Format("select CAST(CAST(BOOKID  AS DECIMAL(20)) AS VARCHAR(20)) as ID,BOOKCODE||' '||TITLE as BOOKCODE from TB_LM_RULEHISTORY where BOOKID={0} ", bookIdSql);
                    }
                    _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl1);
                    string headerStr = cComm.getDataFromDB(sqlQuery, clsDef.BookInfo.bookId, "BOOKCODE");
                    _frmHwpFunc.header(axHwpCtrl1, headerStr);
                    _frmHwpFunc.pageNumPos(axHwpCtrl1, true);
                }
                else _frmHwpFunc.prtHeaderFooter(axHwpCtrl1, clsDef.BookInfo.bookId);

                panelEx_hwp.BringToFront();
                _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl1);
            }
            catch
            {
                // ignored
            }
            finally
            {
                clsDef.USEGLAW = env;
            }
        }

        /// <summary>
        /// BFirst is true on the initial build, and then a refusal from canSinGu closes the form.
        /// From the refresh button it is false, so the form stays open with its current content.
        /// </summary>
        private void sinHwp(bool BFirst)
        {
            if (!cComm.canSinGu(clsLaw.dcLaw, clsDef.BookInfo.revCha, true, "신구조문대비표가"))
            {
                if (BFirst)
                {
                    if (progExit) Program._fProc.HideForm();
                    Close();
                }
            }
            else if (clsWin.hwpAutomation)
            {
                hwp_hwp1();
                sinHwp(BFirst, hwp1.axHwpCtrl1_auto, axHwpCtrl_temp_auto);
            }
        }
        /// <summary>
        /// The saved SINP file is considered only on the first call, when sinpdt and the stored
        /// path are both non-empty. Refresh calls always set createYn and rebuild.
        /// </summary>
        private void sinHwp(bool BFirst, IHwpObject axHwpCtrl1, IHwpObject axHwpCtrl_temp)
        {
            bool _includeByul = checkBoxItem_별표포함.Checked;

            axHwpCtrl1.Clear("1");
            axHwpCtrl_temp.Clear("1");

            //-- 서버로 저장된 신구 파일과 최종안 개정일시를 체크해서
            //      서버로 저장된 신구가 최종안 개정일시보다 이전 파일이면 서버에서 다시 한번 읽을수 있도록 해줌       
            bool createYn = false;
            bool BSome = false;

            string filePath = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, "", "SINP", false);
            if (BFirst && clsDef.sinpdt != string.Empty && filePath != string.Empty)
            {
                // Single quotes in the state-history id are doubled before the id is embedded in
                // the SQL literal.
                string query = string.Format("select UPDT,statehistoryid as ID from tb_lm_rulefile where statehistoryid ='{0}' and filecd='SINP'", (Convert.ToString(clsDef.BookInfo.stateHistoryId) ?? string.Empty).Replace("'", "''"));
                // Dashes are removed from UPDT so it compares character by character with sinpdt.
                // For example "12-34" becomes "1234", and if sinpdt is "1240" then "1234" sorts
                // lower, so the document is rebuilt. An empty UPDT also forces a rebuild.
                string sinupDt = cComm.getDataFromDB(query, clsDef.BookInfo.stateHistoryId, "UPDT").Replace("-", "");
                if (sinupDt == "" || sinupDt.CompareTo(clsDef.sinpdt) < 0)
                {
                    createYn = true;
                }
            }
            else
            {
                createYn = true;
            }

            if (!createYn)
            {
                // If opening the stored file fails, BSome stays false and control falls through to
                // the rebuild below.
                BSome = _frmHwpFunc.openServerHwp(filePath, axHwpCtrl1);
                Text = Text + " saved";
            }
            if (!BSome)
            {
                // A successful build has its page numbers replaced. On the first call with sinpdt
                // set it is saved back to the server as SINP, so the next first call can reuse it
                // until sinpdt moves past its UPDT.
                if (_frmHwpFunc.sinHwp(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), _includeByul, true))
                {
                    Text = Text + " created";
                    _frmHwpFunc.DeletePageNumber(axHwpCtrl1);
                    _frmHwpFunc.pageNumPos(axHwpCtrl1, 5);

                    if (BFirst && clsDef.sinpdt != string.Empty)
                    {
                        _frmHwpFunc.SaveFileToServer(clsDef.BookInfo.stateCd, "SINP", axHwpCtrl1, false);
                    }
                }
            }

            panelEx_hwp.BringToFront();
            _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl1);
        }

        /// <summary>
        /// Same shape as sinHwp: a refusal from canSinGu closes the form only on the first build.
        /// </summary>
        private void gaeHwp(bool bFirst)
        {
            if (!cComm.canSinGu(clsLaw.dcLaw, clsDef.BookInfo.revCha, true, "개정문이"))
            {
                if (bFirst)
                {
                    if (progExit) Program._fProc.HideForm();
                    Close();
                }
            }
            else if (clsWin.hwpAutomation)
            {
                hwp_hwp1();
                gaeHwp(bFirst, hwp1.axHwpCtrl1_auto, axHwpCtrl_temp_auto);
            }
        }
        /// <summary>
        /// Follows junHwp's stored-file rule for RALTATIX and JALDETRO and adds page numbers after
        /// a successful build. It has no catch, so exceptions reach createHwp's handler or the 새로고침
        /// handler.
        /// </summary>
        private void gaeHwp(bool bFirst, IHwpObject axHwpCtrl1, IHwpObject axHwpCtrl_temp)
        {
            axHwpCtrl1.Clear("1");
            axHwpCtrl_temp.Clear("1");
            Application.DoEvents();
            bool BSome = false;
            string filePath = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, "", clsDef.filecd, false);
            if ((clsDef.site == clsDef.SiteList.RALTATIX || clsDef.site == clsDef.SiteList.JALDETRO) && filePath != string.Empty)
            {
                BSome = _frmHwpFunc.openServerHwp(filePath, axHwpCtrl1);
            }
            if (!BSome)
            {
                if (_frmHwpFunc.gaeHwp(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), false))
                {
                    _frmHwpFunc.prtPageNumber(axHwpCtrl1);
                   
                }
            }

            panelEx_hwp.BringToFront();
            _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl1);
        }

        private void create_axHwpCtrl1()
        {
            if (clsWin.hwpAutomation)
            {
            }
        }

        private void create_axHwpCtrl_temp()
        {
            if (clsWin.hwpAutomation)
            {

            }
        }

        private void buttonItem1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonItem_save_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// TopMost is lowered so the confirmation dialog is not kept behind the form. It is
        /// restored afterwards unless debug is on.
        /// </summary>
        private void buttonItem_서버로저장_Click(object sender, EventArgs e)
        {
            TopMost = false;
            if (clsWin.hwpAutomation) SaveFile(hwp1.axHwpCtrl1_auto, clsDef.filecd);
            if (!clsDef.debug) TopMost = true;
        }

        /// <summary>
        /// The designer wires the 새로고침 button here. On RALTATIX a stage code first reopens its
        /// stored file in the visible control; then GAE regenerates through gaeHwp and AN is
        /// rebuilt through anHwp. The progress form is always hidden in finally.
        /// </summary>
        private void buttonItem_새로만들기_Click(object sender, EventArgs e)
        {
            try
            {
                Program._fProc.ShowForm(clsDef.ProgDocu);
                if (clsDef.site == clsDef.SiteList.RALTATIX)
                {
                    if (clsDef.filecd == "BANGCHIMAN" || clsDef.filecd == "IBBUBYEGOAN"
                        || clsDef.filecd == "GONGPOMUN" || clsDef.filecd == "HUNBALREONGMUN"
                        || clsDef.filecd == "DOSAJUNBOGO" || clsDef.filecd == "LASTAN")
                    {
                        string filePath = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, "", clsDef.filecd, true);
                        if (filePath != string.Empty)
                        {
                            if (clsWin.hwpAutomation) _frmHwpFunc.openServerHwp(filePath, hwp1.axHwpCtrl1_auto);
                        }
                    }
                }


                if (clsDef.filecd == "GAE")
                {
                    gaeHwp(false);
                }
                else if (clsDef.filecd.Equals("AN"))
                {
                    if (clsWin.hwpAutomation)
                    {
                        hwp_hwp1();
                        if (_frmHwpFunc.anHwp(hwp1.axHwpCtrl1_auto, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr()))
                        {
                            _frmHwpFunc.hangNoReplace(hwp1.axHwpCtrl1_auto);
                            _frmHwpFunc.hwpMoveFirstPage(hwp1.axHwpCtrl1_auto);
                            panelEx_hwp.BringToFront();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
            finally
            {
                Program._fProc.HideForm();
            }
        }



        private void CreateRaltatixHwp()
        {
        }
        /// <summary>
        /// Hiding and then showing the progress form resets it without a caption. For stage codes
        /// the draft is built with anHwp, and hangNoReplace runs only when the build succeeds.
        /// Exceptions are swallowed, and finally hides the progress form that createHwp showed.
        /// </summary>
        private void CreateRaltatixHwp(IHwpObject axHwpCtrl1, IHwpObject axHwpCtrl_temp)
        {
            Program._fProc.HideForm();
            Program._fProc.ShowForm();

            try
            {
                if (clsDef.filecd.Equals(clsDef.RaltatixProcList.BangChimAn)
                    || clsDef.filecd.Equals(clsDef.RaltatixProcList.IbBubYegoAn)
                    || clsDef.filecd.Equals(clsDef.RaltatixProcList.GongPoMun)
                    || clsDef.filecd.Equals(clsDef.RaltatixProcList.DoSajunBogo)
                    || clsDef.filecd.Equals(clsDef.RaltatixProcList.LastAn))
                {
                    clsDef.RaltatixProc4an = clsDef.filecd;
                    create_axHwpCtrl1();
                    create_axHwpCtrl_temp();
                    axHwpCtrl1.Clear("1");
                    axHwpCtrl_temp.Clear("1");
                    Application.DoEvents();

                    if (_frmHwpFunc.anHwp(axHwpCtrl1,
                        _cLaw.dcLawToStr(),
                        _cLaw.dcGLawToStr()))
                    {
                        _frmHwpFunc.hangNoReplace(axHwpCtrl1);
                    }
                }
                _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl1);
            }
            catch
            {
            }
            finally
            {
                Program._fProc.HideForm();
            }
        }

        private void buttonItem_불러오기_Click(object sender, EventArgs e)
        {
            callServerReport();
        }

        private void callServerReport()
        {
            if (clsWin.hwpAutomation)
            {
                hwp_hwp1();
                callServerReport(hwp1.axHwpCtrl1_auto);
            }
        }
        /// <summary>
        /// The visible document is cleared before the lookup, so with no stored file the view is
        /// left empty. During the first call the form closes instead. ViewZoomNormal is applied
        /// after a successful open.
        /// </summary>
        private void callServerReport(IHwpObject axHwpCtrl1)
        {
            if (clsDef.filecd == "BYUL") return;
            string note = string.Empty;
            try
            {
                axHwpCtrl1.Clear("1");
                string filePath = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, "", clsDef.filecd, true);

                if (filePath == string.Empty)
                {
                    if (BFirstCall)
                    {
                        Close();
                    }
                    return;
                }
                _frmHwpFunc.openServerHwp(filePath, axHwpCtrl1);

                cComm.ViewProperties(axHwpCtrl1, "ViewZoomNormal");
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString() + "\r" + ex.StackTrace, ex.TargetSite.ToString());
            }
        }

        private void buttonItem_삭제_Click(object sender, EventArgs e)
        {
            fileDelete(clsDef.filecd);
        }

        /// <summary>
        /// An empty code shows an error and a declined confirmation returns early. Only a
        /// successful server delete clears the visible HWP document; a failure leaves the document
        /// in place and reports it. The method reads hwp1 directly, so it relies on Shown having
        /// created hwp1.
        /// </summary>
        private void fileDelete(string filecd)
        {
            try
            {
                if (filecd == "")
                {
                    clsCommon.WMsg("파일 종류가 선택 되지 않았습니다.", "파일종류 오류");
                    return;
                }

                string whatFile = cComm.findFilecdHname(filecd);

                if (!cComm.ynMsg("서버에 저장된 " + whatFile + " 을 삭제하시겠습니까?", whatFile + "삭제")) return;

                if (cComm.fileDelete(clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, filecd, true))
                {
                    clsCommon.WMsg(cComm.findFilecdHname(filecd) + " 파일삭제 완료", cComm.findFilecdHname(filecd));
                    hwp1.axHwpCtrl1_auto.Clear("1");
                }
                else
                {
                    clsCommon.WMsg(cComm.findFilecdHname(filecd) + " 파일삭제 실패", cComm.findFilecdHname(filecd));
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// The confirmation names the document type, and its caption shows clsDef.HwpExt. Declining
        /// returns without contacting the server.
        /// </summary>
        private void SaveFile(IHwpObject axHwpCtrl_0, string reportcd)
        {
            try
            {
                if (!cComm.ynMsg(cComm.findFilecdHname(reportcd) + " 을 서버에 저장 하시겠습니까?", "서버로 저장 ext = " + clsDef.HwpExt))
                {
                    return;
                }
                _frmHwpFunc.SaveFileToServer(clsDef.BookInfo.stateCd, reportcd, axHwpCtrl_0, true);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// For Word content the header is rebuilt, the document is printed without a preview, and
        /// the editor is left read-only. HWP and PDF content only get TopMost restored here.
        /// </summary>
        private void buttonItem_prt_Click(object sender, EventArgs e)
        {
            TopMost = false;

            if (_sFileExtension == ".hwp" || _sFileExtension == ".hwpx")
            {
                if (!clsDef.debug) TopMost = true;
            }
            else
            {
                if (_sFileExtension == ".doc" || _sFileExtension == ".docx")
                {
                    cTXT.removeHeader(textControl1);
                    cTXT.addHeader(textControl1);
                    cTXT.printNoPreview(textControl1);
                    textControl1.EditMode = EditMode.ReadOnly;
                }
                if (!clsDef.debug) TopMost = true;
            }
        }


        /// <summary>
        /// Copies the box into the static clsDef.HIDETAG, which later builds read; ButtonCtrl
        /// unchecking the box reaches this handler too.
        /// </summary>
        private void checkBoxItem_HideTag_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            clsDef.HIDETAG = checkBoxItem_HideTag.Checked;
        }

        private void checkBoxItem_별표포함4jun_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
        }

        private void buttonItem_jun_Click(object sender, EventArgs e)
        {
            refreshJun();
        }

        /// <summary>
        /// The progress form is shown unless debug is on and is always hidden in finally.
        /// Exceptions are shown as a message rather than closing the form.
        /// </summary>
        private void refreshJun()
        {
            TopMost = false;
            if (!clsDef.debug) Program._fProc.ShowForm();
            try
            {
                junHwp();
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
            finally
            {
                Program._fProc.HideForm();
            }
        }
        /// <summary>
        /// The slider value is passed as the zoom only for HWP content in automation mode. The
        /// initial assignment in Frm_Shown also reaches this handler.
        /// </summary>
        private void sliderItem1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (_sFileExtension.ToLower() == ".hwp" || _sFileExtension.ToLower() == ".hwpx")
                {
                    if (clsWin.hwpAutomation) _frmHwpFunc.hwpViewProperties(hwp1.axHwpCtrl1_auto, sliderItem1.Value);
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void checkBoxItem_비고보이기_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            // Stores the remarks option in clsDef.BIGO for the next comparison-table build.
            clsDef.BIGO = checkBoxItem_비고보이기.Checked;
        }

        private void checkBoxItem_별표포함_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
        }

        private void buttonItem_sin_Click(object sender, EventArgs e)
        {
            refreshSin();
        }

        /// <summary>
        /// sinHwp(false) skips the stored-file check, so this always rebuilds and never saves the
        /// result to the server.
        /// </summary>
        private void refreshSin()
        {
            TopMost = false;
            if (!clsDef.debug) Program._fProc.ShowForm();
            try
            {
                sinHwp(false);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
            finally
            {
                Program._fProc.HideForm();
            }
        }

        private void FrmFileView_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// The embedded HWP control is released through clsCommon.DisposeHwpCtrl only when
        /// automation mode is off.
        /// </summary>
        private void FrmFileView_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (clsWin.hwpAutomation)
            {
            }
            else if (!clsWin.hwpAutomation) clsCommon.DisposeHwpCtrl(this);
            Application.DoEvents();
        }


        /// <summary>
        /// Loads every state-history row for the book, joined to its state and ordered by
        /// statehistoryid, so the last item has the highest id. bookId goes through SqlNumber
        /// before it is placed in the SQL.
        /// </summary>
        private void historySelectButtonItemAdd()
        {
            string sqlQuery = string.Format("select bookid AS ID, statehistoryid, updt,statecd from tb_lm_statehistory a,tb_lm_state b where a.bookid={0} and a.stateid = b.stateid order by statehistoryid", SqlNumber(clsDef.BookInfo.bookId));
            string xml = cComm.getXmlDataFromDB(sqlQuery);
            historySelectButtonItemAdd(ref _cBoxSin, buttonItem_이력보기, "SIN", xml);
        }

        /// <summary>
        /// Converts with the invariant culture, trims, and accepts only an optional leading sign
        /// and a decimal point. It returns the trimmed text, not the parsed value, so " 42 "
        /// becomes "42" and "12.50" stays "12.50". Null becomes "" and, like "1,000" or "1e3",
        /// throws FormatException.
        /// </summary>
        private static string SqlNumber(object value)
        {
            string s = (Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty).Trim();
            decimal d;
            if (!decimal.TryParse(s, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d))
                throw new FormatException("bookId is not numeric: " + s);
            return s;
        }

        /// <summary>
        /// For SIN a 전체 select-all item is added first, outside cBox. Each item node then becomes a
        /// check item named "{STATEHISTORYID}_{gbn}_chkBox" with STATECD as its text. Each node
        /// needs both child elements with text, because FirstChild.Value is read directly. cBox has
        /// one slot per node.
        /// </summary>
        private void historySelectButtonItemAdd(ref DevComponents.DotNetBar.CheckBoxItem[] cBox, ButtonItem 동시보기Button, string gbn, string stateHistoryXml)
        {
            clsCommon.doc_root ret = cComm.getDocRoot(stateHistoryXml);
            string qPath = "descendant::item";

            XmlNodeList nl = ret.root.SelectNodes(qPath);
            DevComponents.DotNetBar.CheckBoxItem item;

            if (gbn == "SIN")
            {
                item = new DevComponents.DotNetBar.CheckBoxItem("all_chkBox", "전체");
                item.AutoCollapseOnClick = false;
                동시보기Button.SubItems.Add(item);
                item.Click += Event_Sin_히스토리전체선택;
            }
            cBox = new DevComponents.DotNetBar.CheckBoxItem[nl.Count];

            int i = 0;
            foreach (XmlNode node in nl)
            {
                string value1 = node.SelectSingleNode("STATECD").FirstChild.Value;
                string value3 = node.SelectSingleNode("STATEHISTORYID").FirstChild.Value;

                item = new DevComponents.DotNetBar.CheckBoxItem(value3 + "_" + gbn + "_chkBox", value1);
                item.AutoCollapseOnClick = false;
                동시보기Button.SubItems.Add(item);

                // The last row is red, checked and disabled, so it always takes part in the
                // comparison and the select-all handler, which recognises it only by its red
                // color, leaves it alone.
                if (i == nl.Count - 1)
                {
                    item.TextColor = Color.Red;
                    item.Checked = true;
                    item.Enabled = false;
                }
                cBox[i] = item;
                i++;
            }
        }

        /// <summary>
        /// Copies the select-all item's own Checked state to every non-red item in _cBoxSin.
        /// </summary>
        private void Event_Sin_히스토리전체선택(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.CheckBoxItem itemSelect = (DevComponents.DotNetBar.CheckBoxItem)sender;
            foreach (DevComponents.DotNetBar.CheckBoxItem item in _cBoxSin)
            {
                if (item.TextColor != Color.Red)
                    item.Checked = itemSelect.Checked;
            }
        }

        /// <summary>
        /// Builds an SQL-style list from the part of each checked item's Name before the first
        /// underscore. For example, checked "101_SIN_chkBox" and "105_SIN_chkBox" give "(101,105)".
        /// The locked red item is always checked, so iA is zero only when the history is empty. The
        /// list is passed to makeSinGuHistory with the general-law string.
        /// </summary>
        private void buttonItem_이력보기_Click(object sender, EventArgs e)
        {
            try
            {
                if (!cComm.canSinGu(clsLaw.dcLaw, clsDef.BookInfo.revCha, true, "신구조문대비표가")) return;

                string selStateHistoyId = "(";
                int iA = 0;
                foreach (DevComponents.DotNetBar.CheckBoxItem chkBox in _cBoxSin)
                {
                    if (chkBox.Checked)
                    {
                        if (iA == 0)
                            selStateHistoyId = selStateHistoyId + chkBox.Name.Substring(0, chkBox.Name.IndexOf("_"));
                        else
                            selStateHistoyId = selStateHistoyId + "," + chkBox.Name.Substring(0, chkBox.Name.IndexOf("_"));
                        iA++;
                    }
                }
                selStateHistoyId = selStateHistoyId + ")";

                if (iA == 0)
                {
                    clsCommon.WMsg("입안 단계가 최소한 하나는 선택되어 있어야 합니다!\r비교하실 입안단계를 선택 하세요!", "입안단계선택");
                    return;                    
                }

                Program._fProc.ShowForm();
                if (clsWin.hwpAutomation)
                {
                    hwp_hwp1();
                    _frmHwpFunc.makeSinGuHistory(hwp1.axHwpCtrl1_auto, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, _cLaw.dcGLawToStr(), selStateHistoyId);
                    _frmHwpFunc.prtPageNumber(hwp1.axHwpCtrl1_auto);                    
                }
                _frmHwpFunc.Hide();
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString() + "\r" + ex.StackTrace, ex.TargetSite.ToString());
            }
            finally
            {
                Program._fProc.HideForm();
            }
        }

        private void comboBoxItem1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ButtonCtrl();
        }

        /// <summary>
        /// Copies the combo selection into clsDef.filecd first, so every later check and the server
        /// reload use the newly chosen code. The visibility rules then run in order, and the later
        /// site rules override earlier ones. RALTATIX and JALDETRO always show 불러오기, hide 새로고침,
        /// uncheck 별표포함 and clear BIGO, even after the SIN branch set it. JALDETRO also hides both
        /// option groups and the history button.
        /// </summary>
        private void ButtonCtrl()
        {
            buttonItem_불러오기.Visible = false;
            ComboItem selectItem = (DevComponents.Editors.ComboItem)comboBoxItem1.SelectedItem;
            if (selectItem != null)
            {
                clsDef.filecd = ((object)selectItem.Value).ToString();
            }

            // For these codes 불러오기 replaces 새로고침 only when fileview is "1"; otherwise 새로고침 keeps
            // its current visibility. Every other code except SIN hides 새로고침.
            if (clsDef.filecd == "GAE"
                ||
                clsDef.filecd == "AN"
                ||
                clsDef.filecd == "BANGCHIMAN"
                ||
                clsDef.filecd == "IBBUBYEGOAN"
                ||
                clsDef.filecd == "GONGPOMUN"
                ||
                clsDef.filecd == "HUNBALREONGMUN"
                ||
                clsDef.filecd == "DOSAJUNBOGO"
                ||
                clsDef.filecd == "LASTAN"
            )
            {
                if (clsDef.fileview == "1")
                {
                    buttonItem_불러오기.Visible = true;
                    buttonItem_새로고침.Visible = false;
                }
            }
            else
            {
                if (clsDef.filecd != "SIN") buttonItem_새로고침.Visible = false;
            }

            // HideTag is unchecked on both branches. The designer starts it checked, so the first
            // call raises CheckedChanged and its handler sets clsDef.HIDETAG to false.
            if ((clsDef.hwpstyle || clsDef.site == clsDef.SiteList.BRIDERIO) && clsDef.filecd == "JUN")
            {
                itemContainer4JUN.Visible = true;
                checkBoxItem_HideTag.Checked = false;
            }
            else
            {
                itemContainer4JUN.Visible = false;
                checkBoxItem_HideTag.Checked = false;
            }

            // Remarks start off on MELTERIX and JALDETRO and on everywhere else. The value is
            // copied into clsDef.BIGO directly because CheckedChanged does not fire when the state
            // is unchanged.
            if (clsDef.filecd == "SIN")
            {
                itemContainer4sin.Visible = true;
                if (clsDef.site == clsDef.SiteList.MELTERIX || clsDef.site == clsDef.SiteList.JALDETRO)
                {
                    checkBoxItem_비고보이기.Checked = false;
                }
                else
                {
                    checkBoxItem_비고보이기.Checked = true;
                }

                clsDef.BIGO = checkBoxItem_비고보이기.Checked;
            }
            else
            {
                itemContainer4sin.Visible = false;
            }

            // Both 별표포함 boxes follow clsDef.includeByul4jun or the listed sites. For RALTATIX and
            // JALDETRO the comparison-table box is unchecked again just below.
            if (clsDef.includeByul4jun ||
               clsDef.site == clsDef.SiteList.BRIDERIO ||
               clsDef.site == clsDef.SiteList.KR ||
               clsDef.site == clsDef.SiteList.BELDETEC ||
               clsDef.site == clsDef.SiteList.MELVORIX ||
               clsDef.site == clsDef.SiteList.ZENTENIA ||
               clsDef.site == clsDef.SiteList.KR ||
               clsDef.site == clsDef.SiteList.BUD
                )
            {
                checkBoxItem_별표포함.Checked = true;
                checkBoxItem_별표포함4jun.Checked = true;
            }
            else
            {
                checkBoxItem_별표포함.Checked = false;
                checkBoxItem_별표포함4jun.Checked = false;
            }

            if (clsDef.site == clsDef.SiteList.RALTATIX || clsDef.site == clsDef.SiteList.JALDETRO)
            {
                checkBoxItem_별표포함.Checked = false;
                buttonItem_새로고침.Visible = false;
                buttonItem_불러오기.Visible = true;
                clsDef.BIGO = false;
            }
            if (clsDef.site == clsDef.SiteList.JALDETRO)
            {
                itemContainer4JUN.Visible = false;
                itemContainer4sin.Visible = false;
                buttonItem_이력보기.Visible = false;
            }

            // Once the first call is over, every selection reloads the stored server file for the
            // new code, JUN and SIN included. With no stored file the view is left empty.
            if (!BFirstCall) callServerReport();
            Refresh();
        }

        private void panelEx_hwp_Resize(object sender, EventArgs e)
        {
            // Keeps the hosted HWP window sized to the panel through clsWin.reSize2.
            clsWin.reSize2(hwp1, panelEx_hwp);
        }

        #region hwp_hwp
        /// <summary>
        /// Creates the automation host inside panelEx_hwp when none exists or its process is gone,
        /// so a closed HWP process is replaced the next time it is used. The scratch object is
        /// created once and is never re-created here.
        /// </summary>
        private void hwp_hwp1()
        {
            if (hwp1 == null || clsWin.hwpAuto_isNull(hwp1.processId))
            {
                hwp1 = clsWin.hwpAuto_make(panelEx_hwp);
            }

            if (axHwpCtrl_temp_auto == null) axHwpCtrl_temp_auto = clsWin.initHwp(0);
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. FillcomboBoxItem1 replaces the ten combo items at runtime, and the 새로고침
        /// button is wired to buttonItem_새로만들기_Click. The HWP, browser and Word panels all fill the
        /// same area, and BringToFront decides which one is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFileView));
            this.bar1 = new Bar();
            this.itemContainer_문서종류 = new ItemContainer();
            this.labelItem1 = new LabelItem();
            this.comboBoxItem1 = new ComboBoxItem();
            this.comboItem_JUN = new ComboItem();
            this.comboItem_SIN = new ComboItem();
            this.comboItem_GAE = new ComboItem();
            this.comboItem_AN = new ComboItem();
            this.comboItem_BANGCHIMAN = new ComboItem();
            this.comboItem_IBBUBYEGOAN = new ComboItem();
            this.comboItem_LASTAN = new ComboItem();
            this.comboItem_GONGPOMUN = new ComboItem();
            this.comboItem_HUNBALREONGMUN = new ComboItem();
            this.comboItem_DOSAJUNBOGO = new ComboItem();
            this.buttonItem_save = new ButtonItem();
            this.buttonItem_새로고침 = new ButtonItem();
            this.buttonItem_불러오기 = new ButtonItem();
            this.itemContainer1 = new ItemContainer();
            this.buttonItem_서버로저장 = new ButtonItem();
            this.buttonItem_삭제 = new ButtonItem();
            this.buttonItem_prt = new ButtonItem();
            this.sliderItem1 = new SliderItem();
            this.buttonItem1 = new ButtonItem();
            this.labelItem2 = new LabelItem();
            this.labelItem3_rpt = new LabelItem();
            this.itemContainer4JUN = new ItemContainer();
            this.checkBoxItem_HideTag = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem_별표포함4jun = new DevComponents.DotNetBar.CheckBoxItem();
            this.buttonItem_jun = new ButtonItem();
            this.itemContainer4sin = new ItemContainer();
            this.checkBoxItem_비고보이기 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem_별표포함 = new DevComponents.DotNetBar.CheckBoxItem();
            this.buttonItem_sin = new ButtonItem();
            this.buttonItem_이력보기 = new ButtonItem();
            this.bar2 = new Bar();
            this.labelItem3 = new LabelItem();
            this.styleManager1 = new StyleManager(this.components);
            this.panelEx_word = new PanelEx();
            this.textControl1 = new TextControl();
            this.statusBar1 = new TXTextControl.StatusBar();
            this.textControl2 = new TextControl();
            this.panelEx_hwp = new PanelEx();
            this.webBrowser1 = new WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            this.panelEx_word.SuspendLayout();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = DockStyle.Top;
            this.bar1.Font = new Font("맑은 고딕", 9F);
            this.bar1.Items.AddRange(new BaseItem[] {
            this.itemContainer_문서종류,
            this.buttonItem_save,
            this.buttonItem_새로고침,
            this.buttonItem_불러오기,
            this.itemContainer1,
            this.buttonItem_prt,
            this.sliderItem1,
            this.buttonItem1,
            this.labelItem2,
            this.labelItem3_rpt,
            this.itemContainer4JUN,
            this.itemContainer4sin});
            this.bar1.Location = new Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new Size(1884, 28);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 1;
            this.bar1.TabStop = false;
            // 
            // itemContainer_문서종류
            // 
            this.itemContainer_문서종류.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer_문서종류.Name = "itemContainer_문서종류";
            this.itemContainer_문서종류.SubItems.AddRange(new BaseItem[] {
            this.labelItem1,
            this.comboBoxItem1});
            this.itemContainer_문서종류.TitleStyle.CornerType = eCornerType.Square;
            // 
            // labelItem1
            // 
            this.labelItem1.ForeColor = Color.Black;
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "*문서종류";
            // 
            // comboBoxItem1
            // 
            this.comboBoxItem1.ComboWidth = 130;
            this.comboBoxItem1.DropDownHeight = 106;
            this.comboBoxItem1.ItemHeight = 17;
            this.comboBoxItem1.Items.AddRange(new object[] {
            this.comboItem_JUN,
            this.comboItem_SIN,
            this.comboItem_GAE,
            this.comboItem_AN,
            this.comboItem_BANGCHIMAN,
            this.comboItem_IBBUBYEGOAN,
            this.comboItem_LASTAN,
            this.comboItem_GONGPOMUN,
            this.comboItem_HUNBALREONGMUN,
            this.comboItem_DOSAJUNBOGO});
            this.comboBoxItem1.Name = "comboBoxItem1";
            this.comboBoxItem1.Text = "comboBoxItem1";
            // 
            // comboItem_JUN
            // 
            this.comboItem_JUN.Text = "전문";
            this.comboItem_JUN.Value = "JUN";
            // 
            // comboItem_SIN
            // 
            this.comboItem_SIN.Text = "신구조문";
            this.comboItem_SIN.Value = "SIN";
            // 
            // comboItem_GAE
            // 
            this.comboItem_GAE.Text = "개정문";
            this.comboItem_GAE.Value = "GAE";
            // 
            // comboItem_AN
            // 
            this.comboItem_AN.Text = "개정안";
            this.comboItem_AN.Value = "AN";
            // 
            // comboItem_BANGCHIMAN
            // 
            this.comboItem_BANGCHIMAN.Text = "방침안";
            this.comboItem_BANGCHIMAN.Value = "BANGCHIMAN";
            // 
            // comboItem_IBBUBYEGOAN
            // 
            this.comboItem_IBBUBYEGOAN.Text = "입법예고안";
            this.comboItem_IBBUBYEGOAN.Value = "IBBUBYEGOAN";
            // 
            // comboItem_LASTAN
            // 
            this.comboItem_LASTAN.Text = "최종안";
            this.comboItem_LASTAN.Value = "LASTAN";
            // 
            // comboItem_GONGPOMUN
            // 
            this.comboItem_GONGPOMUN.Text = "공포문";
            this.comboItem_GONGPOMUN.Value = "GONGPOMUN";
            // 
            // comboItem_HUNBALREONGMUN
            // 
            this.comboItem_HUNBALREONGMUN.Text = "훈령발령문";
            this.comboItem_HUNBALREONGMUN.Value = "HUNBALREONGMUN";
            // 
            // comboItem_DOSAJUNBOGO
            // 
            this.comboItem_DOSAJUNBOGO.Text = "도사전보고";
            this.comboItem_DOSAJUNBOGO.Value = "DOSAJUNBOGO";
            // 
            // buttonItem_save
            // 
            this.buttonItem_save.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_save.Image = ((Image)(resources.GetObject("buttonItem_save.Image")));
            this.buttonItem_save.Name = "buttonItem_save";
            this.buttonItem_save.Text = "저장(PC)";
            this.buttonItem_save.Click += new EventHandler(this.buttonItem_save_Click);
            // 
            // buttonItem_새로고침
            // 
            this.buttonItem_새로고침.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_새로고침.Image = ((Image)(resources.GetObject("buttonItem_새로고침.Image")));
            this.buttonItem_새로고침.Name = "buttonItem_새로고침";
            this.buttonItem_새로고침.Text = "새로고침";
            this.buttonItem_새로고침.Click += new EventHandler(this.buttonItem_새로만들기_Click);
            // 
            // buttonItem_불러오기
            // 
            this.buttonItem_불러오기.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_불러오기.Image = ((Image)(resources.GetObject("buttonItem_불러오기.Image")));
            this.buttonItem_불러오기.Name = "buttonItem_불러오기";
            this.buttonItem_불러오기.Text = "불러오기";
            this.buttonItem_불러오기.Click += new EventHandler(this.buttonItem_불러오기_Click);
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new BaseItem[] {
            this.buttonItem_서버로저장,
            this.buttonItem_삭제});
            this.itemContainer1.TitleStyle.CornerType = eCornerType.Square;
            // 
            // buttonItem_서버로저장
            // 
            this.buttonItem_서버로저장.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_서버로저장.Image = ((Image)(resources.GetObject("buttonItem_서버로저장.Image")));
            this.buttonItem_서버로저장.Name = "buttonItem_서버로저장";
            this.buttonItem_서버로저장.Text = "서버로저장";
            this.buttonItem_서버로저장.Click += new EventHandler(this.buttonItem_서버로저장_Click);
            // 
            // buttonItem_삭제
            // 
            this.buttonItem_삭제.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_삭제.Image = ((Image)(resources.GetObject("buttonItem_삭제.Image")));
            this.buttonItem_삭제.Name = "buttonItem_삭제";
            this.buttonItem_삭제.Text = "삭제";
            this.buttonItem_삭제.Click += new EventHandler(this.buttonItem_삭제_Click);
            // 
            // buttonItem_prt
            // 
            this.buttonItem_prt.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem_prt.Image = ((Image)(resources.GetObject("buttonItem_prt.Image")));
            this.buttonItem_prt.Name = "buttonItem_prt";
            this.buttonItem_prt.Text = "인쇄";
            this.buttonItem_prt.Click += new EventHandler(this.buttonItem_prt_Click);
            // 
            // sliderItem1
            // 
            this.sliderItem1.LabelWidth = 100;
            this.sliderItem1.Maximum = 500;
            this.sliderItem1.Minimum = 50;
            this.sliderItem1.Name = "sliderItem1";
            this.sliderItem1.Text = "확대/축소";
            this.sliderItem1.Value = 0;
            this.sliderItem1.Width = 300;
            this.sliderItem1.ValueChanged += new EventHandler(this.sliderItem1_ValueChanged);
            // 
            // buttonItem1
            // 
            this.buttonItem1.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonItem1.Image = ((Image)(resources.GetObject("buttonItem1.Image")));
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "닫기";
            this.buttonItem1.Click += new EventHandler(this.buttonItem1_Click);
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = " ";
            // 
            // labelItem3_rpt
            // 
            this.labelItem3_rpt.Name = "labelItem3_rpt";
            // 
            // itemContainer4JUN
            // 
            this.itemContainer4JUN.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer4JUN.Name = "itemContainer4JUN";
            this.itemContainer4JUN.SubItems.AddRange(new BaseItem[] {
            this.checkBoxItem_HideTag,
            this.checkBoxItem_별표포함4jun,
            this.buttonItem_jun});
            this.itemContainer4JUN.TitleStyle.CornerType = eCornerType.Square;
            // 
            // checkBoxItem_HideTag
            // 
            this.checkBoxItem_HideTag.Checked = true;
            this.checkBoxItem_HideTag.CheckState = CheckState.Checked;
            this.checkBoxItem_HideTag.Name = "checkBoxItem_HideTag";
            this.checkBoxItem_HideTag.Text = "개정태그숨기기";
            this.checkBoxItem_HideTag.CheckedChanged += new CheckBoxChangeEventHandler(this.checkBoxItem_HideTag_CheckedChanged);
            // 
            // checkBoxItem_별표포함4jun
            // 
            this.checkBoxItem_별표포함4jun.Name = "checkBoxItem_별표포함4jun";
            this.checkBoxItem_별표포함4jun.Text = "별표포함";
            this.checkBoxItem_별표포함4jun.CheckedChanged += new CheckBoxChangeEventHandler(this.checkBoxItem_별표포함4jun_CheckedChanged);
            // 
            // buttonItem_jun
            // 
            this.buttonItem_jun.Name = "buttonItem_jun";
            this.buttonItem_jun.Text = "전문새로고침";
            this.buttonItem_jun.Click += new EventHandler(this.buttonItem_jun_Click);
            // 
            // itemContainer4sin
            // 
            this.itemContainer4sin.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer4sin.Name = "itemContainer4sin";
            this.itemContainer4sin.SubItems.AddRange(new BaseItem[] {
            this.checkBoxItem_비고보이기,
            this.checkBoxItem_별표포함,
            this.buttonItem_sin,
            this.buttonItem_이력보기});
            this.itemContainer4sin.TitleStyle.CornerType = eCornerType.Square;
            // 
            // checkBoxItem_비고보이기
            // 
            this.checkBoxItem_비고보이기.Name = "checkBoxItem_비고보이기";
            this.checkBoxItem_비고보이기.Text = "비고보이기";
            this.checkBoxItem_비고보이기.CheckedChanged += new CheckBoxChangeEventHandler(this.checkBoxItem_비고보이기_CheckedChanged);
            // 
            // checkBoxItem_별표포함
            // 
            this.checkBoxItem_별표포함.Name = "checkBoxItem_별표포함";
            this.checkBoxItem_별표포함.Text = "별표포함";
            this.checkBoxItem_별표포함.CheckedChanged += new CheckBoxChangeEventHandler(this.checkBoxItem_별표포함_CheckedChanged);
            // 
            // buttonItem_sin
            // 
            this.buttonItem_sin.Name = "buttonItem_sin";
            this.buttonItem_sin.Text = "신구조문새로고침";
            this.buttonItem_sin.Click += new EventHandler(this.buttonItem_sin_Click);
            // 
            // buttonItem_이력보기
            // 
            this.buttonItem_이력보기.Name = "buttonItem_이력보기";
            this.buttonItem_이력보기.Text = "신구조문이력보기";
            this.buttonItem_이력보기.Click += new EventHandler(this.buttonItem_이력보기_Click);
            // 
            // bar2
            // 
            this.bar2.AntiAlias = true;
            this.bar2.Dock = DockStyle.Bottom;
            this.bar2.Font = new Font("맑은 고딕", 9F);
            this.bar2.Items.AddRange(new BaseItem[] {
            this.labelItem3});
            this.bar2.Location = new Point(0, 713);
            this.bar2.Name = "bar2";
            this.bar2.Size = new Size(1884, 21);
            this.bar2.Stretch = true;
            this.bar2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar2.TabIndex = 2;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            // 
            // labelItem3
            // 
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.Text = "labelItem3";
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(Color.White, Color.FromArgb(255, 163, 26));
            // 
            // panelEx_word
            // 
            this.panelEx_word.CanvasColor = SystemColors.Control;
            this.panelEx_word.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx_word.Controls.Add(this.textControl1);
            this.panelEx_word.Controls.Add(this.textControl2);
            this.panelEx_word.Controls.Add(this.statusBar1);
            this.panelEx_word.Dock = DockStyle.Fill;
            this.panelEx_word.Location = new Point(0, 28);
            this.panelEx_word.Name = "panelEx_word";
            this.panelEx_word.Size = new Size(1884, 685);
            this.panelEx_word.Style.Alignment = StringAlignment.Center;
            this.panelEx_word.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx_word.Style.Border = eBorderType.SingleLine;
            this.panelEx_word.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx_word.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx_word.Style.GradientAngle = 90;
            this.panelEx_word.TabIndex = 3;
            this.panelEx_word.Text = "panelEx_word";
            // 
            // textControl1
            // 
            this.textControl1.Dock = DockStyle.Fill;
            this.textControl1.Font = new Font("Arial", 10F);
            this.textControl1.Location = new Point(0, 0);
            this.textControl1.Name = "textControl1";
            this.textControl1.Size = new Size(1884, 663);
            this.textControl1.StatusBar = this.statusBar1;
            this.textControl1.TabIndex = 0;
            // 
            // statusBar1
            // 
            this.statusBar1.BackColor = SystemColors.Control;
            this.statusBar1.Dock = DockStyle.Bottom;
            this.statusBar1.Location = new Point(0, 663);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new Size(1884, 22);
            this.statusBar1.TabIndex = 1;
            // 
            // textControl2
            // 
            this.textControl2.Font = new Font("Arial", 10F);
            this.textControl2.Location = new Point(148, 186);
            this.textControl2.Name = "textControl2";
            this.textControl2.Size = new Size(155, 104);
            this.textControl2.TabIndex = 6;
            this.textControl2.Text = "textControl2";
            // 
            // panelEx_hwp
            // 
            this.panelEx_hwp.CanvasColor = SystemColors.Control;
            this.panelEx_hwp.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx_hwp.Dock = DockStyle.Fill;
            this.panelEx_hwp.Location = new Point(0, 28);
            this.panelEx_hwp.Name = "panelEx_hwp";
            this.panelEx_hwp.Size = new Size(1884, 685);
            this.panelEx_hwp.Style.Alignment = StringAlignment.Center;
            this.panelEx_hwp.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx_hwp.Style.Border = eBorderType.SingleLine;
            this.panelEx_hwp.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx_hwp.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx_hwp.Style.GradientAngle = 90;
            this.panelEx_hwp.TabIndex = 4;
            this.panelEx_hwp.Text = "panelEx_hwp";
            this.panelEx_hwp.Resize += new EventHandler(this.panelEx_hwp_Resize);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new Point(0, 28);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(1884, 685);
            this.webBrowser1.TabIndex = 2;
            // 
            // FrmFileView
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1884, 734);
            this.Controls.Add(this.panelEx_hwp);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.panelEx_word);
            this.Controls.Add(this.bar2);
            this.Controls.Add(this.bar1);
            this.Name = "FrmFileView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "파일 보기(0825)";
            this.FormClosing += new FormClosingEventHandler(this.FrmFileView_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FrmFileView_FormClosed);
            this.Load += new EventHandler(this.FrmFileView_Load);
            this.Shown += new EventHandler(this.FrmFileView_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.panelEx_word.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
