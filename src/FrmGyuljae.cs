/*
 * Builds the approval attachment files for a law-revision document and hands them to an external
 * approval system. The parameterless-or-GBN constructor stores a mode string, Load creates two HWP
 * automation objects, and Shown does all the work: it clears the approval folder, may ask for a
 * filled-in checklist, then sends control to a generator chosen by mode and site (startRule,
 * startRule4Noform, startSuit, startSajun, MakeFile, PELMERIO_RULEGIAN, STU_RULEGIAN). Each
 * generator fills the shared HWP objects, saves files locally, and then uploads them, writes an
 * ini file or opens a browser on the draft URL. The form closes itself when done, and FormClosed
 * disposes the HWP controls.
 */
using DevComponents.DotNetBar.Controls;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using HwpObjectLib;

namespace AlveLix
{
    public partial class FrmGyuljae : Form
    {
        /// <summary>
        /// Primary HWP automation object; generators open, edit, save and Clear documents in it. It
        /// stays null unless clsWin.hwpAutomation was true in Load.
        /// </summary>
        private IHwpObject axHwpCtrl1_auto;
        /// <summary>
        /// Secondary HWP automation object, used as the target document when files are merged by
        /// appending (startRule4Noform, ZENTENIA in startRule). Null unless clsWin.hwpAutomation.
        /// </summary>
        private IHwpObject axHwpCtrl2_auto;

        private clsCommon cComm = new clsCommon();
        private clsGetXml cXml = new clsGetXml();
        private FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();
        /// <summary>
        /// Recreated at the start of each generator with a context label ("FrmApproval" or
        /// "NotFrmRe"); its dcLawToStr and dcGLawToStr outputs feed the HWP generation helpers.
        /// </summary>
        private clsLaw _cLaw;

        /// <summary>
        /// Mode string that picks the branch in FrmGyuljae_Shown; the values it tests are
        /// KISEDRULEGIAN, STURULEGIAN, SAJUN, RULEGIAN, SUITGIAN and ICPARULEGIAN, and any other
        /// value generates nothing.
        /// </summary>
        private string _strGBN = string.Empty;
        /// <summary>
        /// Set in Shown when the meta XML "noformyn" value equals "Y"; for RULEGIAN it routes to
        /// startRule4Noform instead of startRule.
        /// </summary>
        private bool _bNoform = false;

        /// <summary>
        /// Copy of the meta XML "CHKYN" value; "Y" makes Shown collect a checklist and makes the
        /// generators attach it in place of the second file.
        /// </summary>
        private string _sCHKYN = string.Empty;
        /// <summary>
        /// Server file name of the checklist template that Shown downloads and opens in
        /// FrmGianAttatch when CHKYN is "Y".
        /// </summary>
        private string _s중부발전유효성평가 = "CHK.hwp";
        /// <summary>
        /// Local path of the checklist the user filled in and saved in FrmGianAttatch; the
        /// generators copy it into the output folder. Stays empty when CHKYN is not "Y".
        /// </summary>
        private string _s중부발전유효성평가작성파일 = string.Empty;

        public FrmGyuljae()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the mode string that FrmGyuljae_Shown dispatches on; LogWrite markers bracket
        /// InitializeComponent.
        /// </summary>
        public FrmGyuljae(string GBN)
        {

            if (clsDef.MSG_SHOW) clsCommon.WMsg("FrmGyuljae 시작 " + this._strGBN, "FrmGyuljae");
            cComm.LogWrite(" - 009 - ");
            InitializeComponent();
            cComm.LogWrite(" - 010 - ");
            // Assigned after InitializeComponent; nothing reads _strGBN until the Shown event, so
            // the order is not critical here.
            this._strGBN = GBN;
            if (clsDef.MSG_SHOW) clsCommon.WMsg("FrmGyuljae 종료 " + this._strGBN, "FrmGyuljae");
        }

        /// <summary>
        /// Runs before Shown, so the two HWP objects exist by the time any generator uses them.
        /// </summary>
        private void FrmGyuljae_Load(object sender, EventArgs e)
        {
            if (clsDef.MSG_SHOW) clsCommon.WMsg("FrmGyuljae_Load 시작 ");

            if (clsWin.hwpAutomation)
            {
                // Both objects come from the same initHwp(0) call, giving two independent
                // documents so one can be appended onto the other.
                axHwpCtrl1_auto = clsWin.initHwp(0);
                axHwpCtrl2_auto = clsWin.initHwp(0);
            }
            if (clsDef.MSG_SHOW) clsCommon.WMsg("FrmGyuljae_Load 종료 ");
        }

        /// <summary>
        /// Main driver: it runs once when the form first appears and ends by closing the form on
        /// every path that returns normally; the finally block always hides Program._fProc, even
        /// after an exception.
        /// </summary>
        private void FrmGyuljae_Shown(object sender, EventArgs e)
        {
            try
            {
                // Publishes this form's caption ("결재파일생성중") in clsDef.winTitle; the KISED and STU
                // branches set it again just before closing.
                clsDef.winTitle = this.Text;

                if (clsDef.MSG_SHOW) clsCommon.WMsg("_strGBN = " + _strGBN, "_strGBN");

                // ie가 먼저 실행되는 버그 처리
                timer1.Start();
                // Keeps the process-kill timer idle; only the ZENTENIA post branch below starts
                // it.
                timer2.Stop();
                // timer1 has no Interval set in the designer, so it ticks at the WinForms default
                // of 100 ms and keeps re-asserting the spinner and pumping messages during the
                // long synchronous work below.
                circularProgress1.IsRunning = true;

                // 이전 첨부 파일들 정리
                cComm.deleteFolder("ApprovalPath");
                // deleteFolder followed by createFolder gives an empty ApprovalPath folder;
                // sPcPath is its full path, or an empty string when creation failed.
                string sPcPath = cComm.createFolder("ApprovalPath");
                // Lets the form and spinner paint before the blocking file work starts.
                Application.DoEvents();

                // Executable used later by iexploreProcess; an empty meta value falls back to
                // iexplore.exe.
                string browser = cComm.getMeatXml("browser");
                if (browser == string.Empty)
                {
                    browser = "iexplore.exe";
                }

                // 유효성평가
                _sCHKYN = cComm.getMeatXml("CHKYN");
                // Compares with the enum member name, so only the exact string "Y" turns on the
                // checklist step.
                if (_sCHKYN == clsDef.YorN.Y.ToString())
                {
                    // The form is minimized and kept on top while the checklist dialog is modal.
                    WindowState = FormWindowState.Minimized;
                    TopMost = true;

                    // 서버에서 유효성평가 체크리스트 가져오기
                    string sChk = cComm.fileDownLoadToPc(_s중부발전유효성평가);
                    FrmGianAttatch frmGianAttatch = new FrmGianAttatch();
                    frmGianAttatch._openfile = sChk;
                    // OK keeps the saved path for the generators; any other result ends the whole
                    // application through Close, Application.Exit and KillProgram, and returns at
                    // once.
                    if (frmGianAttatch.ShowDialog() == DialogResult.OK)
                    {
                        _s중부발전유효성평가작성파일 = frmGianAttatch._savedFile;
                    }
                    else
                    {
                        Close();
                        Application.Exit();
                        cComm.KillProgram(this);
                        return;
                    }
                }

                // Shows the shared progress form; HideForm in the finally block and in each branch
                // takes it down again.
                Program._fProc.ShowForm(clsDef.ProgDocuG);

                // KISEDRULEGIAN runs PELMERIO_RULEGIAN, which generates, uploads and opens the
                // browser by itself; this branch then only tidies up and returns before the
                // general Close below.
                if (_strGBN == "KISEDRULEGIAN")
                {
                    TopMost = true;
                    PELMERIO_RULEGIAN();
                    ((Control)Program._fProc).Hide();
                    // The automation document is cleared before closing so no generated document
                    // stays loaded; skipped when automation is off, because the objects are then
                    // null.
                    if (clsWin.hwpAutomation)
                    {
                        axHwpCtrl1_auto.Clear("1");
                        axHwpCtrl1_auto.Clear("1");
                    }
                    clsDef.winTitle = this.Text;
                    Close();

                    if (clsDef.MSG_SHOW)
                    {
                        MessageBox.Show("KISEDRULEGIAN 닫힘");
                    }

                    return;
                }
                else if (_strGBN == "STURULEGIAN")
                {
                    TopMost = true;
                    STU_RULEGIAN();
                    ((Control)Program._fProc).Hide();
                    if (clsWin.hwpAutomation)
                    {
                        axHwpCtrl1_auto.Clear("1");
                        axHwpCtrl1_auto.Clear("1");
                    }
                    clsDef.winTitle = this.Text;
                    Close();

                    if (clsDef.MSG_SHOW)
                    {
                        MessageBox.Show("KISEDRULEGIAN 닫힘");
                    }

                    return;
                }
                else if (_strGBN == "SAJUN")
                {
                    startSajun();
                }
                else
                {
                    if (clsDef.MSG_SHOW) clsCommon.WMsg("clsDef.metaXml = \r" + clsDef.metaXml, "clsDef.metaXml");

                    string strUrl = string.Empty;

                    // doc.root is the root element of clsDef.metaXml; the XPath lookups below run
                    // against it.
                    clsCommon.doc_root doc = cComm.getDocRoot(clsDef.metaXml);

                    // PRIRIRA builds files with MakeFile, embeds their list into the meta XML,
                    // uploads everything in one multipart request and opens the resulting draft
                    // page.
                    if (clsDef.site == clsDef.SiteList.PRIRIRA)
                    {
                        WindowState = FormWindowState.Minimized;
                        string sUrl = string.Empty;
                        // A relative name finds only a direct child <saveurl> of the root, unlike
                        // the descendant lookups used elsewhere.
                        XmlNode xn = doc.root.SelectSingleNode("saveurl");
                        if (xn != null) sUrl = xn.InnerText;
                        if (sUrl == string.Empty)
                        {
                            Program._fProc.HideForm();
                            MessageBox.Show("filesaveurl이 없습니다.");
                            Close();
                            return;
                        }

                        string sFiles = string.Empty;

                        // ICPARULEGIAN may cover several documents: each descendant <list> holds a
                        // stateHistoryId, which is put into clsDef.BookInfo and loaded with
                        // getVariableFromDB before MakeFile runs. MakeFile reads BookInfo, so this
                        // order is required. If a list has three ids and the second lookup fails,
                        // only the first and third produce files.
                        if (_strGBN == "ICPARULEGIAN")
                        {
                            string sql = string.Format("{0}{1}", clsDef.descendant, @"list");
                            XmlNodeList list = doc.root.SelectNodes(sql);
                            foreach (XmlNode xnl in list)
                            {
                                clsDef.BookInfo.stateHistoryId = xnl.InnerText;
                                if (!cComm.getVariableFromDB(clsDef.BookInfo.stateHistoryId))
                                {
                                    clsCommon.WMsg("결재를 위한 값 조회 중 오류가 발생 되었습니다.", clsDef.BookInfo.stateHistoryId);
                                    continue;
                                }
                                sFiles += MakeFile(sPcPath);
                            }
                        }
                        else
                        {
                            sFiles = MakeFile(sPcPath);
                        }

                        // No REA, GAE, JUN, SIN or state-specific file was produced for any
                        // document, so there is nothing to upload.
                        if (sFiles == string.Empty)
                        {
                            Program._fProc.HideForm();
                            MessageBox.Show("생성된 결재 파일이 없습니다.");
                            Close();
                            return;
                        }

                        XmlElement xe = xn.OwnerDocument.CreateElement("files");
                        xe.InnerXml = sFiles;
                        doc.root.InsertAfter(xe, xn);

                        // Serialized after the insert, so the uploaded metaXml field includes the
                        // new <files> element.
                        string sXml = doc.xmlstr();

                        //첨부파일 목록 추출
                        XmlNodeList nFiles = doc.root.SelectNodes(clsDef.descendant + @"files/file");
                        string[] sFileList = new string[nFiles.Count];
                        for (int i = 0; i < nFiles.Count; i++)
                        {
                            sFileList[i] = nFiles[i].InnerText;

                            if (clsDef.MSG_SHOW)
                            {
                                MessageBox.Show(nFiles[i].InnerText, "file " + i);
                            }
                        }

                        string strUrl2 = string.Empty;

                        if (clsDef.MSG_SHOW)
                        {
                            MessageBox.Show(sXml, "metaxml");
                            // Debug only: also writes the meta XML under the velvetix folder of
                            // clsDef.velvetixDrive.
                            cComm.wrtieFile(string.Format("{0}\\velvetix\\gianMeta.txt", clsDef.velvetixDrive), sXml);
                        }

                        // Sends the files plus the meta XML as the "metaXml" form field; only on
                        // success is clsDef.multiGianUrl taken as the draft page to open.
                        if (cComm.saveFilesByMultiPart(sUrl, sFileList, "metaXml", sXml))
                        {
                            strUrl2 = clsDef.multiGianUrl;
                        }

                        Program._fProc.HideForm();
                        if (strUrl2 != string.Empty)
                        {
                            // Waits one second on the UI thread before starting the browser
                            // process on the draft URL.
                            System.Threading.Thread.Sleep(1000);
                            cComm.iexploreProcess(strUrl2, browser);
                        }
                        else
                        {
                            MessageBox.Show("기안url이 없습니다.");
                        }

                        Close();
                        return;
                    }

                    // 전자결재 파일생성을 폼 없이 할건지 여부 체크
                    if (cComm.getMeatXml("noformyn") == clsDef.YorN.Y.ToString()) _bNoform = true;

                    //왼쪽 기안 경로 Xml DB Node
                    XmlNode xnode = doc.root.SelectSingleNode(clsDef.descendant + "gianinfodb");
                    if (xnode != null)
                    {
                        string sId = xnode.InnerText.Trim();
                        string sql = string.Format("select PARAM,DID as ID from TB_LM_ALLDOWN where DID = '{0}' ", sId.Replace("'", "''"));
                        strUrl = cComm.getDataFromDB(sql, sId, "PARAM");
                        cComm.LogWrite("strUrl\r" + strUrl);
                    }
                    else
                    {
                        //왼쪽 기안 경로
                        XmlNode xnode1 = doc.root.SelectSingleNode("gianinfo");
                        if (xnode1 != null) strUrl = xnode1.InnerText;
                    }

                    // Stays false for modes other than RULEGIAN and SUITGIAN, so such modes never
                    // open a browser here.
                    bool bproc = false;
                    if (_strGBN == "RULEGIAN")
                    {
                        if (_bNoform)
                        {
                            bproc = startRule4Noform(axHwpCtrl1_auto, axHwpCtrl2_auto);
                        }
                        else
                        {
                            bproc = startRule();
                        }
                    }
                    else if (_strGBN == "SUITGIAN")
                    {
                        bproc = startSuit();
                    }
                    Program._fProc.HideForm();
                    if (clsDef.MSG_SHOW) clsCommon.WMsg("파일생성 완료");

                    // ZENVIVIO is excluded because startRule already opened the browser with its
                    // own upload URL for that site.
                    if (bproc && clsDef.site != clsDef.SiteList.ZENVIVIO)
                    {
                        if (clsDef.MSG_SHOW) clsCommon.WMsg("01\r" + strUrl);
                        // ZENTENIA posts the query part of the URL as form data through the
                        // embedded ActiveX browser instead of starting an external browser.
                        if (clsDef.site == clsDef.SiteList.ZENTENIA)
                        {
                            // In debug mode a fixed test URL replaces the one read from the meta
                            // XML or database.
                            if (clsDef.debug)
                            {
                                strUrl = "http://203.0.113.10:9500/approval/test.jsp?doc_id=010000000&doc_name=MISTEST&valuable_data=전자결재테스트&emp_cd=한글테스트&mis_key=LAW123456&attach=Y&att_cnt=1&att_files=인사규정_제개정검토의뢰서.hwp";
                            }

                            // The URL is split at its first "?": for
                            // "app/test.jsp?doc_id=1&attach=Y" the target is "app/test.jsp" and
                            // the POST body is "doc_id=1&attach=Y". A URL without "?" makes
                            // IndexOf return -1 and Remove throw, which lands in the outer catch.
                            string lpszUrl = strUrl.Remove(strUrl.IndexOf("?"));
                            string lpszPostData = strUrl.Substring(strUrl.IndexOf("?") + 1);
                            string lpszPostData2 = lpszPostData;
                            string lpszUrl2 = lpszUrl;

                            object flags = 1;
                            object tFrame = "";
                            // The body is encoded with the system ANSI code page
                            // (Encoding.Default), matching the urlencoded Content-Type header
                            // passed with it.
                            object lpszPostData3 = System.Text.Encoding.Default.GetBytes(lpszPostData2);
                            object lpszHeaders = "Content-Type: application/x-www-form-urlencoded";

                            axWebBrowser1.Navigate(lpszUrl2, ref flags, ref tFrame, ref lpszPostData3, ref lpszHeaders);

                            //결재창이 보이고 자동으로 닫히지 않는 문제 패치
                            string gyuljaeInterval = "2000";
                            // The kill delay comes from the GyuljaeInterval config key, or 2000 ms
                            // if the key is empty; a non-numeric value makes Convert.ToInt32 throw
                            // into the outer catch.
                            if (this.cComm.getConfig("GyuljaeInterval") != "") gyuljaeInterval = this.cComm.getConfig("GyuljaeInterval");
                            this.timer2.Interval = Convert.ToInt32(gyuljaeInterval);
                            this.timer2.Start();
                            // The caption "GyulAAA" passed here is the window title that
                            // killProcess searches for when timer2 fires.
                            clsCommon.WMsg("결재창이 보이고 이창이 자동으로 닫히지 않으면 이창을 닫아 주세요!", "GyulAAA");

                            // Close and Application.Exit run after timer2 has started, so the
                            // timer can still end the matching processes if the window stays open.
                            Close();
                            Application.Exit();
                        }
                        else
                        {
                            // Other sites open the draft URL in an external browser after a
                            // one-second wait; an empty URL is replaced by a fixed fallback
                            // address first.
                            System.Threading.Thread.Sleep(1000);
                            if (strUrl == "") strUrl = "http://naver.com";
                            if (clsDef.MSG_SHOW) clsCommon.WMsg("1");
                            cComm.iexploreProcess(strUrl, browser);
                            if (clsDef.MSG_SHOW) clsCommon.WMsg("2");
                        }
                    }
                }
                 
                // Common exit for SAJUN and the non-PRIRIRA paths; the branches that returned
                // early already closed the form.
                Close();
            }
            catch (Exception ex)
            {
                // Errors are shown with the exception text and the method that threw; no rethrow,
                // so the finally block still hides the progress form.
                clsCommon.WMsg(ex.ToString(), ex.TargetSite.ToString());
            }
            finally
            {
                Program._fProc.HideForm();
            }
        }

        /// <summary>
        /// Builds RULEGIAN attachments from the rule file rows stored for the current
        /// stateHistoryId instead of generating them from law data. JUN rows become file 1; the
        /// other HWP rows are merged into one ETC file, or the filled-in checklist takes that place
        /// when CHKYN is "Y". The site then decides how the files are reported to clsDef.fileinfo.
        /// </summary>
        private bool startRule4Noform(IHwpObject axHwpCtrl1, IHwpObject axHwpCtrl2)
        {
            string sGyulResult = string.Empty;
            bool bGetfile = true;
            bool bSinFile = false;

            bool bFile1 = false;        // 날인본 또는 신구조문 파일 있는지 여부
            bool bFile2 = false;        // 나머지 파일 있는지 여부

            try
            {
                string sOutputHWPType = ".hwp";

                if (clsDef.HWPX)
                {
                    if (clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010)
                    {
                        sOutputHWPType = ".hwpx";
                    }
                }

                // 다른 웹서버로 upload 할때 일시적으로 보안모듈 해제
                _frmHwpFunc.hwpMenuSetting(axHwpCtrl1, "FILE");
                _frmHwpFunc.hwpMenuSetting(axHwpCtrl2, "FILE");

                if (clsDef.MSG_SHOW) clsCommon.WMsg("진행 = 11", "startRule4Noform");
                FileInfo fInfo;

                string sPcPath = cComm.createFolder("ApprovalPath");
                string sPcFile = string.Empty;
                // createFolder returns an empty string on failure; nothing can be saved without
                // the folder, so the method gives up.
                if (sPcPath == "")
                {
                    clsCommon.WMsg("다운받을 폴더 생성에 실패 했습니다!", cComm.getConfig("ApprovalPath"));
                    return false;
                }

                if (clsDef.MSG_SHOW) clsCommon.WMsg("진행 = 21", "startRule4Noform");
                // Rows are ordered by filecd descending, then fileid, so the merge order of ETC
                // files follows this sort; the id has its single quotes doubled before being
                // embedded.
                string sql = string.Format("select statehistoryid as ID, serverfile,filecd,filetype from tb_lm_rulefile where statehistoryid ='{0}' order by filecd desc,fileid", (clsDef.BookInfo.stateHistoryId ?? string.Empty).Replace("'", "''"));
                string res = cComm.getXmlDataFromDB(sql);

                // 안내문이 먼저 만들어질수 있도록 정렬함

                clsCommon.doc_root doc = this.cComm.getDocRoot(res);
                // A null parse result or a result with no <item> element means no rule files, and
                // false is returned before any file work.
                if (doc == null) return false;

                if (doc.root.SelectNodes("descendant::item").Count < 1)
                {
                    return false;
                }

                    // Selects only items whose ID attribute equals the current stateHistoryId; for
                    // id 123 the path is descendant::item[@ID='123'].
                    string xpath = "descendant::item[@ID='" + clsDef.BookInfo.stateHistoryId + "']";


                //전문파일 이름과, 파일 이름
                string sFileNameGyul = string.Empty;

                XmlNodeList xl = doc.root.SelectNodes(xpath);
                // Display base name: the law title with improper file-name characters removed and
                // all spaces stripped; used only in the VFILE_NAME values.
                var fs = ExtensionMethods.removeImproperFileName(clsDef.BookInfo.lawTitle).Replace(" ", "");

                int etcCnt = 0;
                foreach (XmlNode xnl in xl)
                {
                    string sSFile = xnl.SelectSingleNode("SERVERFILE").InnerText;
                    fInfo = new FileInfo(sSFile);
                    string FILECD = xnl.SelectSingleNode("FILECD").InnerText;

                    // With the checklist on, only JUN rows are processed. Otherwise non-HWP rows
                    // are skipped unless they are JUN, so a JUN file of any type is always kept.
                    if (_sCHKYN == "Y")
                    {
                        if (FILECD.ToUpper() != "JUN")
                        {
                            continue;
                        }
                    }
                    else if (!fInfo.Extension.ToLower().StartsWith(".hwp") && FILECD.ToUpper() != "JUN")
                    {
                        continue;
                    }
                    if (FILECD.ToUpper() == "JUN")
                    {
                        string sPcFile4Jun = cComm.fileDownLoadToPc(sSFile);
                        // A failed download is reported and skipped, leaving bFile1 false unless a
                        // later JUN row succeeds.
                        if (sPcFile4Jun == string.Empty)
                        {
                            MessageBox.Show(sSFile + "파일을\r다운로드 받지 못했습니다.", sSFile + "다운로드 오류");
                            continue;
                        }
                        fInfo = new FileInfo(sPcFile4Jun);
                        sGyulResult = string.Format("{0}\\{1}_전문{2}", sPcPath, fs, fInfo.Extension);
                        // The output is named from the stateHistoryId and keeps the source
                        // extension, e.g. id 123 and a.hwp give ApprovalPath\123_JUN.hwp.
                        sGyulResult = string.Format("{0}\\{1}_JUN{2}", sPcPath, clsDef.BookInfo.stateHistoryId, fInfo.Extension);

                        // HWP sources are reopened and saved in HWP format so the saved copy
                        // starts at the first page; any other type is copied byte for byte with
                        // overwrite.
                        if (fInfo.Extension.ToLower().StartsWith(".hwp"))
                        {
                            axHwpCtrl1.Open(sPcFile4Jun);
                            axHwpCtrl1.MoveFirstPage();
                            bFile1 = axHwpCtrl1.SaveAs(sGyulResult, "HWP", "");
                            axHwpCtrl1.Clear("1");
                        }
                        else
                        {
                            fInfo.CopyTo(sGyulResult, true);
                            bFile1 = true;
                        }
                    }
                    else
                    {
                        // ETC rows are merged: the first is opened into axHwpCtrl2, and each later
                        // one is opened in axHwpCtrl1 and appended after the last page of
                        // axHwpCtrl2. With three ETC rows, axHwpCtrl2 ends up holding all three in
                        // row order.
                        string sPcFileEtc = cComm.fileDownLoadToPc(sSFile);
                        if (etcCnt == 0)
                        {
                            axHwpCtrl2.Open(sPcFileEtc);
                            etcCnt++;
                        }
                        else
                        {
                            axHwpCtrl1.Open(sPcFileEtc);
                            axHwpCtrl2.MoveLastPage();
                            _frmHwpFunc.appendHwp(axHwpCtrl2, axHwpCtrl1, 0);
                            etcCnt++;
                        }
                    }
                }

                // 기타파일
                if (_sCHKYN == "Y")
                {

                    // With the checklist on, the user's filled-in file is copied to
                    // ApprovalPath\{id}_CHK.hwp and stands as file 2.
                    sFileNameGyul = string.Format("{0}\\{1}_유효성평가체크리스트{2}", sPcPath, fs, ".hwp");
                    sFileNameGyul = string.Format("{0}\\{1}_CHK{2}", sPcPath, clsDef.BookInfo.stateHistoryId, ".hwp");
                    System.IO.File.Copy(_s중부발전유효성평가작성파일, sFileNameGyul, true);
                    bFile2 = true;
                }
                else if (etcCnt > 0)
                {
                    // Without the checklist, the merged ETC document is saved as
                    // ApprovalPath\{id}_ETC.hwp from its first page, and only if at least one ETC
                    // row was opened.
                    sFileNameGyul = string.Format("{0}\\{1}_기타파일{2}", sPcPath, fs, ".hwp");
                    sFileNameGyul = string.Format("{0}\\{1}_ETC{2}", sPcPath, clsDef.BookInfo.stateHistoryId, ".hwp");
                    axHwpCtrl2.MoveFirstPage();
                    bFile2 = axHwpCtrl2.SaveAs(sFileNameGyul, "HWP", "");
                }

                // Both documents are cleared so no file stays open in the automation objects after
                // saving.
                axHwpCtrl1.Clear("1");
                axHwpCtrl2.Clear("1");

                // 파라미터주입,결과수신 방식
                if (clsDef.site == "clsDef.SiteList.BELRELIA")
                {
                    // Reports the files through query-string parameters on a GET to
                    // clsDef.fileinfo; the server answers "Y" for success.
                    System.Net.WebClient wf = new System.Net.WebClient();
                    wf.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    wf.Encoding = Encoding.UTF8;

                    wf.QueryString["STATEHISTORYID"] = clsDef.BookInfo.stateHistoryId;
                    wf.QueryString["USER_ID"] = clsDef.Meta.sabun;

                    if (bFile1)
                    {
                        fInfo = new FileInfo(sGyulResult);
                        wf.QueryString["FILE_SIZE1"] = fInfo.Length.ToString();
                        // "yyyMMddHHmmss" prints the year with at least three digits, so a
                        // four-digit year appears in full and the stamp is 14 characters.
                        wf.QueryString["FILE_DATE1"] = fInfo.CreationTime.ToString("yyyMMddHHmmss");
                        wf.QueryString["SFILE_NAME1"] = fInfo.Name;
                        wf.QueryString["VFILE_NAME1"] = fs + "_전문" + fInfo.Extension;
                        // Backslashes are doubled in the directory path, so C:\a\b is sent as
                        // C:\\a\\b.
                        wf.QueryString["FILE_PATH1"] = ((string)fInfo.DirectoryName).Replace("\\", "\\\\");
                    }
                    if (bFile2)
                    {
                        fInfo = new FileInfo(sFileNameGyul);
                        wf.QueryString["FILE_SIZE2"] = fInfo.Length.ToString();
                        wf.QueryString["FILE_DATE2"] = fInfo.CreationTime.ToString("yyyMMddHHmmss");
                        wf.QueryString["SFILE_NAME2"] = fInfo.Name;
                        if (_sCHKYN == "Y")
                        {
                            wf.QueryString["VFILE_NAME2"] = fs + "_유효성평가체크리스트" + fInfo.Extension;
                        }
                        else
                        {
                            wf.QueryString["VFILE_NAME2"] = fs + "_기타파일" + fInfo.Extension;
                        }
                        wf.QueryString["FILE_PATH2"] = ((string)fInfo.DirectoryName).Replace("\\", "\\\\");
                    }

                    // Success is judged only by the trimmed, upper-cased response text being "Y";
                    // the stream is read with the ANSI code page.
                    System.IO.Stream stStream = wf.OpenRead(clsDef.fileinfo);
                    System.IO.StreamReader sr = new System.IO.StreamReader(stStream, Encoding.Default);
                    string strResult = sr.ReadToEnd().Trim();
                    if (strResult.Trim().ToUpper() != "Y")
                    {
                        clsCommon.WMsg("결재 파일 호출 오류", "startRule");
                        return false;
                    }

                    return true;
                }
                else if (clsDef.site == clsDef.SiteList.BELRELIA)
                {
                    // 파라미터주입,파일 전송 방식

                    string[] fileList = new string[2];

                    fileList[0] = "";
                    fileList[1] = "";

                    // 웹서버에 전송할 파라미터 정의
                    System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();

                    // STATEHISTORYID and USER_ID are always sent; the numbered FILE_* keys follow
                    // only for files that were produced.
                    nvc.Set("STATEHISTORYID", clsDef.BookInfo.stateHistoryId);
                    nvc.Set("USER_ID", clsDef.Meta.sabun);

                    if (bFile1)
                    {
                        fileList[0] = sGyulResult;
                        fInfo = new FileInfo(sGyulResult);
                        nvc.Set("FILE_SIZE1", fInfo.Length.ToString());
                        nvc.Set("FILE_DATE1", fInfo.CreationTime.ToString("yyyMMddHHmmss"));
                        nvc.Set("SFILE_NAME1", fInfo.Name);
                        nvc.Set("VFILE_NAME1", fs + "_전문" + fInfo.Extension);
                        nvc.Set("FILE_PATH1", ((string)fInfo.DirectoryName).Replace("\\", "\\\\"));
                    }

                    if (bFile2)
                    {
                        fileList[1] = sFileNameGyul;
                        fInfo = new FileInfo(sFileNameGyul);
                        nvc.Set("FILE_SIZE2", fInfo.Length.ToString());
                        nvc.Set("FILE_DATE2", fInfo.CreationTime.ToString("yyyMMddHHmmss"));
                        nvc.Set("SFILE_NAME2", fInfo.Name);
                        if (_sCHKYN == "Y")
                        {
                            nvc.Set("VFILE_NAME2", fs + "_유효성평가체크리스트" + fInfo.Extension);
                        }
                        else
                        {
                            nvc.Set("VFILE_NAME2", fs + "_기타파일" + fInfo.Extension);
                        }
                        nvc.Set("FILE_PATH2", ((string)fInfo.DirectoryName).Replace("\\", "\\\\"));
                    }

                    string responseMsg = string.Empty;
                    // The upload result alone becomes the return value; responseMsg is filled by
                    // the call but not inspected here.
                    bool bOkFileUpload = cComm.saveFilesByMultiPart(clsDef.fileinfo, fileList, nvc, ref responseMsg);
                    return bOkFileUpload;

                }

                if (clsDef.MSG_SHOW) clsCommon.WMsg("return true", "return true");
                // Sites without an upload branch report success once the local files exist.
                return true;

            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "전자결재용 파일 다운로드 오류");
                if (clsDef.MSG_SHOW) clsCommon.WMsg("return false", "return false");
                return false;
            }

        }

        /// <summary>
        /// Convenience overload that runs the form-based RULEGIAN generator on the two shared
        /// automation objects.
        /// </summary>
        private bool startRule()
        {
            return startRule(axHwpCtrl1_auto, axHwpCtrl2_auto);
        }

        /// <summary>
        /// Generates RULEGIAN attachments from law data, preferring files already stored on the
        /// server for the document. BELRELIA uploads a JUN file plus either the checklist or a SIN
        /// comparison, ZENTENIA saves one combined review document, and other sites save an 제개정안
        /// file that LANVITOR, KR and ZENVIVIO then register, list in an ini file or upload.
        /// </summary>
        private bool startRule(IHwpObject axHwpCtrl1, IHwpObject axHwpCtrl2)
        {
            string sGyulResult = string.Empty;
            bool bGetfile = true;
            bool bSinFile = false;
            bool bsaPyung = false;

            try
            {
                // Output format follows clsDef.HWPX and the installed HWP version: .hwpx from
                // V2010 on when HWPX is set, otherwise .hwp. The SaveAs calls pass the extension
                // without its dot, upper-cased, as the format name, e.g. ".hwpx" gives "HWPX".
                string sOutputHWPType = ".hwp";

                if (clsDef.HWPX)
                {
                    if (clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010)
                    {
                        sOutputHWPType = ".hwpx";
                    }
                }

                // 다른 웹서버로 upload 할때 일시적으로 보안모듈 해제
                _frmHwpFunc.hwpMenuSetting(axHwpCtrl1, "FILE");
                _frmHwpFunc.hwpMenuSetting(axHwpCtrl2, "FILE");

                // A fresh clsLaw is created per run so the law strings passed to the generation
                // helpers come from the current context.
                _cLaw = new clsLaw("FrmApproval");

                if (clsDef.MSG_SHOW) clsCommon.WMsg("진행 = 1", "startRule");
                FileInfo fInfo;

                string sPcPath = cComm.createFolder("ApprovalPath");
                string sPcFile = string.Empty;
                if (sPcPath == "")
                {
                    clsCommon.WMsg("다운받을 폴더 생성에 실패 했습니다!", cComm.getConfig("ApprovalPath"));
                    return false;
                }

                if (clsDef.MSG_SHOW) clsCommon.WMsg("진행 = 2", "startRule");
                // Hands the current BookInfo values to _frmHwpFunc before any of its generation
                // calls below.
                _frmHwpFunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);
                // Law title cleaned of characters not allowed in file names; used as the base of
                // the local and display names.
                string sfileName = ExtensionMethods.removeImproperFileName(clsDef.BookInfo.lawTitle);

                // 날인본 처리 부분
                if (clsDef.site == "clsDef.SiteList.BELRELIA")
                {
                    clsCommon.doc_root doc = cComm.getDocRoot(_cLaw.dcGLawToStr());

                    // A stored JUN file on the server is opened if present; otherwise the JUN
                    // document is generated from the law text.
                    string sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, clsDef.FileType.JUN.ToString(), false);
                    if (sServerFile != string.Empty)
                        bsaPyung = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);
                    else bsaPyung = _frmHwpFunc.junHwp4s(axHwpCtrl1, _cLaw.dcLawToStr(), true);

                    // 파라미터주입,결과수신 방식
                    System.Net.WebClient wc = new System.Net.WebClient();
                    wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    wc.Encoding = Encoding.UTF8;

                    // 웹서버에 전송할 파라미터 정의
                    wc.QueryString["STATEHISTORYID"] = clsDef.BookInfo.stateHistoryId;
                    wc.QueryString["USER_ID"] = clsDef.Meta.sabun;

                    // When a JUN document exists it is saved, cleared from the control, and
                    // described as file 1 by size, creation time, stored name, display name and
                    // escaped folder.
                    if (bsaPyung)
                    {
                        sPcFile = string.Format("{0}\\{1}_전문{2}", sPcPath, sfileName, sOutputHWPType);
                        axHwpCtrl1.SaveAs(sPcFile, sOutputHWPType.ToUpper().Substring(1), "");
                        axHwpCtrl1.Clear("");
                        fInfo = new FileInfo(sPcFile);
                        wc.QueryString["FILE_SIZE1"] = fInfo.Length.ToString();
                        wc.QueryString["FILE_DATE1"] = fInfo.CreationTime.ToString("yyyMMddHHmmss");
                        wc.QueryString["SFILE_NAME1"] = fInfo.Name;
                        wc.QueryString["VFILE_NAME1"] = sfileName + "_전문" + sOutputHWPType;
                        wc.QueryString["FILE_PATH1"] = ((string)fInfo.DirectoryName).Replace("\\", "\\\\");
                    }

                    // 유효성평가
                    if (_sCHKYN == "Y")
                    {
                        // With the checklist on, the filled-in checklist is copied in as file 2
                        // instead of a SIN comparison.
                        bsaPyung = false;
                        sPcFile = string.Format("{0}\\{1}_유효성평가체크리스트{2}", sPcPath, sfileName, sOutputHWPType);
                        System.IO.File.Copy(_s중부발전유효성평가작성파일, sPcFile, true);
                        bsaPyung = true;

                        if (bsaPyung)
                        {
                            fInfo = new FileInfo(sPcFile);
                            wc.QueryString["FILE_SIZE2"] = fInfo.Length.ToString();
                            wc.QueryString["FILE_DATE2"] = fInfo.CreationTime.ToString("yyyMMddHHmmss");
                            wc.QueryString["SFILE_NAME2"] = fInfo.Name;
                            wc.QueryString["VFILE_NAME2"] = sfileName + "__유효성평가체크리스트" + sOutputHWPType;
                            wc.QueryString["FILE_PATH2"] = ((string)fInfo.DirectoryName).Replace("\\", "\\\\");
                        }
                    }
                    else
                    {
                        bsaPyung = false;
                        // SIN source order: a stored SIN file first, else a generated comparison,
                        // and only when canSinGu allows it for this revision.
                        string sServerFile2 = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, clsDef.FileType.SIN.ToString(), false);
                        if (sServerFile2 != string.Empty)
                            bsaPyung = _frmHwpFunc.openServerHwp(sServerFile2, axHwpCtrl1);
                        else if (cComm.canSinGu(doc, clsDef.BookInfo.revCha, false, string.Empty))
                            bsaPyung = _frmHwpFunc.sinHwp(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), true, true);

                        if (bsaPyung)
                        {
                            sPcFile = string.Format("{0}\\{1}_신구조문{2}", sPcPath, sfileName, sOutputHWPType);
                            axHwpCtrl1.SaveAs(sPcFile, sOutputHWPType.ToUpper().Substring(1), "");
                            axHwpCtrl1.Clear("");
                            fInfo = new FileInfo(sPcFile);
                            wc.QueryString["FILE_SIZE2"] = fInfo.Length.ToString();
                            wc.QueryString["FILE_DATE2"] = fInfo.CreationTime.ToString("yyyMMddHHmmss");
                            wc.QueryString["SFILE_NAME2"] = fInfo.Name;
                            wc.QueryString["VFILE_NAME2"] = sfileName + "_신구조문" + sOutputHWPType;
                            wc.QueryString["FILE_PATH2"] = ((string)fInfo.DirectoryName).Replace("\\", "\\\\");
                        }
                    }

                    // The server's reply must be "Y" after trimming and upper-casing; anything
                    // else is reported as a call error and returns false.
                    System.IO.Stream stStream = wc.OpenRead(clsDef.fileinfo);
                    System.IO.StreamReader sr = new System.IO.StreamReader(stStream, Encoding.Default);
                    string strResult = sr.ReadToEnd().Trim();
                    if (strResult.Trim().ToUpper() != "Y")
                    {
                        clsCommon.WMsg("결재 파일 호출 오류", "startRule");
                        return false;
                    }

                    return true;

                }

                // BELRELIA: JUN goes in slot 0 and the checklist or SIN comparison in slot 1; both
                // travel as multipart file parts together with the describing parameters.
                if (clsDef.site == clsDef.SiteList.BELRELIA)
                {
                    // 파라미터주입,파일 전송 방식

                    string[] fileList = new string[2];

                    clsCommon.doc_root doc = cComm.getDocRoot(_cLaw.dcGLawToStr());

                    // 날인본 여부
                    string sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, clsDef.FileType.JUN.ToString(), false);
                    // Same JUN source rule as elsewhere: a stored server file first, else
                    // generation from the law text.
                    if (sServerFile != string.Empty)
                        bsaPyung = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);
                    else bsaPyung = _frmHwpFunc.junHwp4s(axHwpCtrl1, _cLaw.dcLawToStr(), true);

                    // 웹서버에 전송할 파라미터 정의
                    System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();

                    nvc.Set("STATEHISTORYID", clsDef.BookInfo.stateHistoryId);
                    nvc.Set("USER_ID", clsDef.Meta.sabun);

                    if (bsaPyung)
                    {
                        sPcFile = string.Format("{0}\\{1}_전문{2}", sPcPath, sfileName, sOutputHWPType);
                        // Saved under the stateHistoryId, e.g. id 123 with .hwp output gives
                        // ApprovalPath\123_JUN.hwp; the display name sent in VFILE_NAME1 still
                        // uses the law title.
                        sPcFile = string.Format("{0}\\{1}_JUN{2}", sPcPath, clsDef.BookInfo.stateHistoryId, sOutputHWPType);
                        axHwpCtrl1.SaveAs(sPcFile, sOutputHWPType.ToUpper().Substring(1), "");
                        axHwpCtrl1.Clear("");
                        fInfo = new FileInfo(sPcFile);
                        nvc.Set("FILE_SIZE1", fInfo.Length.ToString());
                        nvc.Set("FILE_DATE1", fInfo.CreationTime.ToString("yyyMMddHHmmss"));
                        nvc.Set("SFILE_NAME1", fInfo.Name);
                        nvc.Set("VFILE_NAME1", sfileName + "_전문" + sOutputHWPType);
                        nvc.Set("FILE_PATH1", ((string)fInfo.DirectoryName).Replace("\\", "\\\\"));
                        fileList[0] = sPcFile;
                    }

                    // The checklist is saved as {id}_CHK with the output extension; if CHKYN is
                    // "Y" it always replaces the SIN comparison.
                    if (_sCHKYN == "Y")
                    {
                        bsaPyung = false;
                        sPcFile = string.Format("{0}\\{1}_CHK{2}", sPcPath, clsDef.BookInfo.stateHistoryId, sOutputHWPType);
                        System.IO.File.Copy(_s중부발전유효성평가작성파일, sPcFile, true);
                        bsaPyung = true;
                        if (bsaPyung)
                        {
                            fInfo = new FileInfo(sPcFile);
                            nvc.Set("FILE_SIZE2", fInfo.Length.ToString());
                            nvc.Set("FILE_DATE2", fInfo.CreationTime.ToString("yyyMMddHHmmss"));
                            nvc.Set("SFILE_NAME2", fInfo.Name);
                            nvc.Set("VFILE_NAME2", sfileName + "__유효성평가체크리스트" + sOutputHWPType);
                            nvc.Set("FILE_PATH2", ((string)fInfo.DirectoryName).Replace("\\", "\\\\"));
                            fileList[1] = sPcFile;
                        }
                    }
                    else
                    {
                        bsaPyung = false;
                        string sServerFile2 = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, clsDef.FileType.SIN.ToString(), false);
                        if (sServerFile2 != string.Empty)
                            bsaPyung = _frmHwpFunc.openServerHwp(sServerFile2, axHwpCtrl1);
                        else if (cComm.canSinGu(doc, clsDef.BookInfo.revCha, false, string.Empty))
                            bsaPyung = _frmHwpFunc.sinHwp(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), true, true);

                        if (bsaPyung)
                        {
                            sPcFile = string.Format("{0}\\{1}_신구조문{2}", sPcPath, sfileName, sOutputHWPType);
                            // The SIN comparison is saved as {id}_SIN with the output extension
                            // and its slot filled only when a document was opened or generated.
                            sPcFile = string.Format("{0}\\{1}_SIN{2}", sPcPath, clsDef.BookInfo.stateHistoryId, sOutputHWPType);
                            axHwpCtrl1.SaveAs(sPcFile, sOutputHWPType.ToUpper().Substring(1), "");
                            axHwpCtrl1.Clear("");
                            fInfo = new FileInfo(sPcFile);
                            nvc.Set("FILE_SIZE2", fInfo.Length.ToString());
                            nvc.Set("FILE_DATE2", fInfo.CreationTime.ToString("yyyMMddHHmmss"));
                            nvc.Set("SFILE_NAME2", fInfo.Name);
                            nvc.Set("VFILE_NAME2", sfileName + "_신구조문" + sOutputHWPType);
                            nvc.Set("FILE_PATH2", ((string)fInfo.DirectoryName).Replace("\\", "\\\\"));
                            fileList[1] = sPcFile;
                        }
                    }

                    string responseMsg = string.Empty;
                    // The method's result is the upload result; a failed upload leaves the local
                    // files in ApprovalPath.
                    bool bOkFileUpload = cComm.saveFilesByMultiPart(clsDef.fileinfo, fileList, nvc, ref responseMsg);
                    return bOkFileUpload;

                }
                else if (clsDef.site == clsDef.SiteList.ZENTENIA)
                {
                    try
                    {
                        clsCommon.doc_root doc = cComm.getDocRoot(_cLaw.dcGLawToStr());
                        string sServerFile = string.Empty;

                        string sPcFile2 = string.Empty;

                        // The REA file is opened into axHwpCtrl2 so the second document can be
                        // appended to it.
                        sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, clsDef.FileType.REA.ToString(), false);
                        if (sServerFile != string.Empty)
                        {
                            _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl2);
                        }

                        string sServerFileSin = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, clsDef.FileType.SIN.ToString(), false);
                        // For axHwpCtrl1 the order is: stored SIN file, else a generated SIN
                        // comparison if canSinGu allows, else a generated JUN document.
                        if (sServerFileSin != string.Empty) bSinFile = _frmHwpFunc.openServerHwp(sServerFileSin, axHwpCtrl1);
                        else if (cComm.canSinGu(doc, clsDef.BookInfo.revCha, false, string.Empty))
                            bSinFile = _frmHwpFunc.sinHwp(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), true, true);
                        else bSinFile = _frmHwpFunc.junHwp4s(axHwpCtrl1, _cLaw.dcLawToStr(), true);

                        // Spaces are removed from the whole path string, so a title "My Rule"
                        // gives ApprovalPath\MyRule_제개정검토의뢰서.hwp; a space anywhere in the folder
                        // path is removed too.
                        sPcFile2 = string.Format("{0}\\{1}_제개정검토의뢰서{2}", sPcPath, sfileName, sOutputHWPType).Replace(" ", "");
                        // With both parts, axHwpCtrl1 is appended after axHwpCtrl2 and the merged
                        // document saved; with only one part, that part is saved alone; with
                        // neither, the method fails.
                        if (bSinFile)
                        {
                            if (sServerFile != "")
                            {
                                _frmHwpFunc.appendHwp(axHwpCtrl2, axHwpCtrl1, 0);
                                axHwpCtrl2.SaveAs(sPcFile2, sOutputHWPType.ToUpper().Substring(1), "");
                                axHwpCtrl2.Clear("");
                            }
                            else
                            {
                                axHwpCtrl1.SaveAs(sPcFile2, sOutputHWPType.ToUpper().Substring(1), "");
                                axHwpCtrl1.Clear("");
                            }
                        }
                        else if (sServerFile != "")
                        {
                            axHwpCtrl2.SaveAs(sPcFile2, sOutputHWPType.ToUpper().Substring(1), "");
                            axHwpCtrl2.Clear("");
                        }
                        else
                        {
                            clsCommon.WMsg("결재파일을 만들지 못했습니다!");
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        clsCommon.WMsg(ex);
                        return false;
                    }

                    if (!bsaPyung && !bSinFile)
                    {
                        clsCommon.WMsg("결재파일을 만들지 못했습니다!");
                        return false;
                    }

                    return true;

                }

                if (clsDef.MSG_SHOW) clsCommon.WMsg("진행 = 3", "startRule");

                // Default path for other sites: anHwp builds the revision document from both law
                // strings in axHwpCtrl1; a false result stops the method.
                if (!_frmHwpFunc.anHwp(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr()))
                {
                    clsCommon.WMsg("결재용 파일 생성중  오류가 발생했습니다!");
                    return false;
                }

                if (clsDef.MSG_SHOW) clsCommon.WMsg("진행 = 4", "startRule");
                // The document is moved to its first page and set to fit-page zoom before saving.
                _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl1);
                _frmHwpFunc.hwpViewProperties(axHwpCtrl1, "ViewZoomFitPage");
                sPcFile = string.Format("{0}\\{1}_제개정안{2}", sPcPath, sfileName, sOutputHWPType);
                axHwpCtrl1.SaveAs(sPcFile, sOutputHWPType.ToUpper().Substring(1), "");
                if (clsDef.MSG_SHOW) clsCommon.WMsg("파일생성\r\r" + sPcFile);
                axHwpCtrl1.Clear("");

                // LANVITOR registers the saved file as an "AN" attachment record; it needs a new
                // FileID first, and a returned id containing "오류" counts as a failure.
                if (clsDef.site == clsDef.SiteList.LANVITOR)
                {
                    clsCommon.userFile uf = new clsCommon.userFile();
                    fInfo = new FileInfo(sPcFile);
                    string sfileID = cComm.getID("FileID");
                    if (sfileID.Contains("오류"))
                    {
                        clsCommon.WMsg("getId 오류!\r\r잠시후에 다시 작업해 보시고 문제가 계속되면\r\r 관리자에게 문의하세요!", "getID 오류");
                        return false;
                    }
                    uf.fileid = sfileID;
                    uf.filecd = "AN";
                    uf.pcfilename = fInfo.Name;
                    uf.serverfile = clsDef.sfname;
                    uf.filetype = fInfo.Extension.Substring(1);
                    uf.statecd = clsDef.BookInfo.stateCd;
                    uf.bookid = clsDef.BookInfo.bookId;
                    uf.statehistoryid = clsDef.BookInfo.stateHistoryId;
                    uf.fullname = fInfo.FullName;
                    uf.contid = "";
                    uf.work = "INSERT";

                    // Upload happens only in server mode; without it the method returns false, so
                    // Shown does not open the browser.
                    if (clsDef.serverMode)
                    {
                        if (!cComm.fileUpload4LANVITOR(uf))
                        {
                            clsCommon.WMsg("결재첨부 파일 생성 실패");
                            // A failed upload deletes the local file and closes the form before
                            // returning false.
                            fInfo.Delete();
                            Close();
                            return false;
                        }
                        return true;
                    }
                    return false;
                }
                else if (clsDef.site == clsDef.SiteList.KR)
                {
                    if (clsDef.MSG_SHOW) clsCommon.WMsg("진행 = 5", "startRule");

                    string strTmpFilePath = cComm.createFolder("TmpPath");
                    string strtmpFile = strTmpFilePath + "\\" + Path.GetFileName(sPcFile);

                    fInfo = new FileInfo(sPcFile);
                    File.Copy(sPcFile, strtmpFile + fInfo.Extension, true);

                    string strIniFileContents = string.Format("[Attach]\r\nAttach.cnt=1\r\nAttach.0={0}", sPcFile);

                    if (clsDef.MSG_SHOW) clsCommon.WMsg(strtmpFile, "strtmpFile");
                    if (clsDef.MSG_SHOW) clsCommon.WMsg(strIniFileContents, "strIniFileContents");

                    return cComm.iniFileWrite(strIniFileContents);
                }
                else if (clsDef.site == clsDef.SiteList.ZENVIVIO)
                {
                    clsCommon.userFile uf = new clsCommon.userFile();
                    string strTmpFilePath = cComm.createFolder("TmpPath");
                    string strtmpFile = Path.Combine(strTmpFilePath, Path.GetFileName(sPcFile));
                    File.Copy(sPcFile, strtmpFile, true);
                    fInfo = new FileInfo(strtmpFile);
                    uf.fileid = "";
                    uf.filecd = "DTAQRULEGIAN";
                    uf.pcfilename = fInfo.Name;
                    uf.serverfile = "";
                    uf.filetype = fInfo.Extension.Substring(1);
                    uf.statecd = clsDef.BookInfo.stateCd;
                    uf.bookid = clsDef.BookInfo.bookId;
                    uf.statehistoryid = clsDef.BookInfo.stateHistoryId;
                    uf.fullname = fInfo.FullName;

                    string url = cComm.fileUpload4ZENVIVIO_RULEGIAN(uf);

                    // In debug mode a null or empty URL is replaced with a fixed address so the
                    // browser step can still be exercised.
                    if (clsDef.debug && (url == null || url == "")) url = "http://naver.com";
                    if (url != string.Empty)
                    {
                        System.Threading.Thread.Sleep(1000);
                        if (clsDef.MSG_SHOW) clsCommon.WMsg("1");
                        cComm.iexploreProcess(url);

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Sites without a specific branch return true once the 제개정안 file has been saved.
                if (clsDef.MSG_SHOW) clsCommon.WMsg("return true", "return true");
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including HWP or I/O failures, is shown and turned into false, so
                // Shown skips opening the browser.
                clsCommon.WMsg(ex.ToString(), "전자결재용 파일 다운로드 오류");
                if (clsDef.MSG_SHOW) clsCommon.WMsg("return false", "return false");
                return false;
            }

        }

        /// <summary>
        /// Runs the KISEDRULEGIAN generator only when HWP automation is on; otherwise nothing is
        /// generated.
        /// </summary>
        private void PELMERIO_RULEGIAN()
        {
            if (clsWin.hwpAutomation)
            {
                PELMERIO_RULEGIAN(axHwpCtrl1_auto);
            }
        }
        /// <summary>
        /// Saves up to three attachments (REA, JUN, SIN) under random names in clsDef.tmpPath,
        /// writes an ini file describing them, and uploads the files plus the ini to the meta XML
        /// "saveurl" with metaXml as a form field. The draft URL then opens through
        /// iexploreProcess4PELMERIO. A missing saveurl ends the whole application.
        /// </summary>
        private void PELMERIO_RULEGIAN(IHwpObject axHwpCtrl1)
        {
            try
            {
                WindowState = FormWindowState.Minimized;

                string browser = cComm.getMeatXml("browser");
                if (browser == string.Empty)
                {
                    browser = "iexplore.exe";
                }

                string strUrl = string.Empty;
                strUrl = cComm.getMeatXml("saveurl");
                // Without an upload target the application is shut down entirely, not just this
                // form.
                if (strUrl == string.Empty)
                {
                    MessageBox.Show("filesaveurl이 없습니다.");
                    Close();
                    Application.Exit();
                    cComm.KillProgram(this);
                    return;
                }

                string sOutputHWPType = ".hwp";

                if (clsDef.HWPX)
                {
                    if (clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010)
                    {
                        sOutputHWPType = ".hwpx";
                    }
                }

                _cLaw = new clsLaw("FrmApproval");
                _frmHwpFunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);

                clsCommon.doc_root doc = cComm.getDocRoot(_cLaw.dcGLawToStr());
                string sfileName = ExtensionMethods.removeImproperFileName(clsDef.BookInfo.lawTitle);

                //첨부 파일: 제개정이유, 날인본, 신구조문

                string file1 = string.Empty, file1Name = string.Empty;
                bool bResult = false;
                string file2 = string.Empty, file2Name = string.Empty;
                string file3 = string.Empty, file3Name = string.Empty;
                string file4 = string.Empty, file4Name = string.Empty;

                string fileList = string.Empty;

                //제개정이유
                string[,] WORD = new string[4, 2];
                
                for(int k=0; k<4; k++)
                {
                    WORD[k, 0] = "";
                    WORD[k, 1] = "";
                }

                // REA is attached only when the server has one; the openServerHwp result is not
                // checked, so success is judged by SaveAs alone.
                string sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "REA", false);
                if (sServerFile != string.Empty)
                {
                    _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);

                    file1Name = string.Format("{0}_제개정이유{1}", sfileName, sOutputHWPType);
                    // Files are saved under random ids so names don't collide in tmpPath; the
                    // readable name is kept in WORD for the ini description.
                    file1 = Path.Combine(clsDef.tmpPath, string.Format("{0}{1}", cComm.GetRandomId(), sOutputHWPType));
                    bResult = axHwpCtrl1.SaveAs(file1, sOutputHWPType.ToUpper().Substring(1), "");
                    if (bResult == false)
                    {
                        file1 = string.Empty;       // 파일 생성 실패한 경우 빈파일
                    }
                    else
                    {
                        // Successful saves are appended to fileList with "@@@" after each path,
                        // e.g. "a.hwp@@@b.hwp@@@".
                        fileList = fileList + file1 + "@@@";
                        WORD[0, 0] = file1Name;
                        WORD[0, 1] = file1;
                    }
                    axHwpCtrl1.Clear("");
                }
                
                //날인본
                bResult = false;
                // JUN source rule: a stored server file if any, else a document generated from the
                // law text.
                sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "JUN", false);
                if (sServerFile != string.Empty)
                    bResult = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);
                else bResult = _frmHwpFunc.junHwp4s(axHwpCtrl1, _cLaw.dcLawToStr(), true);
                if (bResult)
                {
                    file2Name = string.Format("{0}_전문{1}", sfileName, sOutputHWPType);
                    file2 = Path.Combine(clsDef.tmpPath, string.Format("{0}{1}", cComm.GetRandomId(), sOutputHWPType));
                    bResult = axHwpCtrl1.SaveAs(file2, sOutputHWPType.ToUpper().Substring(1), "");
                    if (bResult == false)
                    {
                        file2 = string.Empty;       // 파일 생성 실패한 경우 빈파일
                    }
                    else
                    {
                        fileList = fileList + file2 + "@@@";
                        WORD[1, 0] = file2Name;
                        WORD[1, 1] = file2;
                    }
                    axHwpCtrl1.Clear("");
                }
                //신구조문
                bResult = false;
                // SIN is added only from a stored file or, when canSinGu allows, a generated
                // comparison; there is no JUN fallback here.
                sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "SIN", false);
                if (sServerFile != string.Empty)
                    bResult = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);
                else if (cComm.canSinGu(doc, clsDef.BookInfo.revCha, false, string.Empty))
                    bResult = _frmHwpFunc.sinHwp(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), true, true);
                if (bResult)
                {
                    file3Name = string.Format("{0}_신구조문{1}", sfileName, sOutputHWPType);
                    file3 = Path.Combine(clsDef.tmpPath, string.Format("{0}{1}", cComm.GetRandomId(), sOutputHWPType));
                    bResult = axHwpCtrl1.SaveAs(file3, sOutputHWPType.ToUpper().Substring(1), "");
                    if (bResult == false)
                    {
                        file3 = string.Empty;       // 파일 생성 실패한 경우 빈파일
                    }
                    else
                    {
                        fileList = fileList + file3 + "@@@";
                        WORD[2, 0] = file3Name;
                        WORD[2, 1] = file3;
                    }
                    axHwpCtrl1.Clear("");
                }


                string strIniFileName = cComm.getMeatXml("inifilename");
                
                // The "FilePath" config value is put in front of each file name in the ini attach
                // entries.
                string sURL = cComm.getConfig("FilePath");

                string sIniFilePath = Path.Combine(clsDef.tmpPath, strIniFileName);
                string[] delimiterChars = { "@@@" };

                // Splitting on "@@@" with RemoveEmptyEntries drops the empty piece after the final
                // separator, so "a@@@b@@@" yields two entries.
                string[] fileListArray = fileList.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                // One slot more than the number of files so the ini file itself can go last in the
                // upload list.
                string[] strFileList = new string[fileListArray.Length + 1];

                string strIniFileContents = string.Format("[Attach]\r\nAttach.cnt = {0}", fileListArray.Length.ToString());

                int i = 0;
                foreach (string file in fileListArray)
                {
                    // Splitting on both slash kinds and reversing puts the last segment first, so
                    // C:\tmp\x1.hwp gives fName x1.hwp.
                    string []fArray = file.Split(new char[]{'\\', '/'});
                    Array.Reverse(fArray);

                    string fName = fArray[0]; 

                    string finfoDesc = string.Empty;
                    // Finds the display name by matching the saved path against WORD column 1; a
                    // path with no match leaves the description empty.
                    for (int j = 0; j < 4;j++)
                    {
                        if (WORD[j, 1].ToString() == file)
                        {
                            finfoDesc = WORD[j, 0].ToString();
                            break;
                        }
                    }

                    // For file i the ini gets attach.i = FilePath + file name and
                    // attachdescription.i = display name, one pair per line after the Attach.cnt
                    // header.
                    strIniFileContents = strIniFileContents + "\r" + String.Format("attach.{0} = {1}{2}", i.ToString(), sURL,fName);
                    strIniFileContents = strIniFileContents + "\r" + String.Format("attachdescription.{0} = {1}", i.ToString(), finfoDesc);
                    strFileList[i] = file;
                    i++;
                }

                FileStream fs1 = new FileStream(sIniFilePath, FileMode.Create, FileAccess.Write);
                // UTF8Encoding(false) writes the ini without a byte-order mark.
                var uni = new UTF8Encoding(false);
                StreamWriter writer = new StreamWriter(fs1, uni);
                writer.Write(strIniFileContents.Trim());
                writer.Close();
                fs1.Close();

                // i equals the number of files after the loop, so the ini path fills the extra
                // slot; with two files it lands at index 2.
                strFileList[i] = sIniFilePath;

                string strUrl2 = string.Empty;

                if (clsDef.MSG_SHOW)
                {
                    MessageBox.Show(clsDef.metaXml, "metaxml");
                    cComm.wrtieFile(string.Format("{0}\\velvetix\\gianMeta.txt", clsDef.velvetixDrive), clsDef.metaXml);
                }

                // Only a successful multipart upload makes clsDef.multiGianUrl the draft URL;
                // otherwise a "no draft URL" message is shown.
                if (cComm.saveFilesByMultiPart(strUrl, strFileList, "metaXml", clsDef.metaXml))
                {
                    strUrl2 = clsDef.multiGianUrl;
                }

                Program._fProc.HideForm();
                if (strUrl2 != string.Empty)
                {
                    cComm.iexploreProcess4PELMERIO(strUrl2, browser);
                }
                else
                {
                    MessageBox.Show("기안url이 없습니다.");
                }
            }
            catch (Exception ex)
            {
                // Errors are shown but not returned, so Shown goes on to clear, hide and close as
                // usual.
                clsCommon.WMsg(ex.ToString(),"전자결재 파일 생성 오류");
            }

        }

        /// <summary>
        /// Runs the STURULEGIAN generator only when HWP automation is on.
        /// </summary>
        private void STU_RULEGIAN()
        {
            if (clsWin.hwpAutomation)
            {
                STU_RULEGIAN(axHwpCtrl1_auto);
            }
        }
        /// <summary>
        /// Like PELMERIO_RULEGIAN, but the local file names for REA, JUN and SIN come from the meta
        /// XML values reafile, junfile and sinfile, and no ini file is written. The saved files are
        /// uploaded to "saveurl" and the resulting URL opens in the configured browser.
        /// </summary>
        private void STU_RULEGIAN(IHwpObject axHwpCtrl1)
        {
            try
            {
                WindowState = FormWindowState.Minimized;

                string browser = cComm.getMeatXml("browser");
                if (browser == string.Empty)
                {
                    browser = "iexplore.exe";
                }

                string strUrl = string.Empty;
                strUrl = cComm.getMeatXml("saveurl");
                if (strUrl == string.Empty)
                {
                    MessageBox.Show("filesaveurl이 없습니다.");
                    Close();
                    Application.Exit();
                    cComm.KillProgram(this);
                    return;
                }

                string sOutputHWPType = ".hwp";
                if (clsDef.HWPX)
                {
                    if (clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010)
                    {
                        sOutputHWPType = ".hwpx";
                    }
                }


                // These names are resolved against clsDef.tmpPath later; a rooted name makes
                // Path.Combine return it unchanged, which is why each is checked with
                // isInsideFolder before saving.
                string file1 = cComm.getMeatXml("reafile");
                string file2 = cComm.getMeatXml("junfile");
                string file3 = cComm.getMeatXml("sinfile");


                _cLaw = new clsLaw("FrmApproval");
                _frmHwpFunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);

                clsCommon.doc_root doc = cComm.getDocRoot(_cLaw.dcGLawToStr());

                bool bResult = false;
                string fileList = string.Empty;
                string sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "REA", false);
                if (sServerFile != string.Empty)
                {
                    _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);

                    file1 = Path.Combine(clsDef.tmpPath, file1);
                    // A name that escapes tmpPath, e.g. "..\x.hwp" or "C:\other\x.hwp", is
                    // rejected the same way as a failed save: the entry becomes empty.
                    if (!isInsideFolder(clsDef.tmpPath, file1) || axHwpCtrl1.SaveAs(file1, sOutputHWPType.ToUpper().Substring(1), "") == false)
                    {
                        file1 = string.Empty;       // 파일 생성 실패한 경우 빈파일
                    }
                    
                    // fileList starts with the REA path and later entries are added with ";" in
                    // front, so a missing or failed REA gives a string such as ";jun.hwp".
                    fileList = file1;
                    
                    axHwpCtrl1.Clear("");
                }
                
                //날인본
                bResult = false;
                sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "JUN", false);
                if (sServerFile != string.Empty) bResult = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);
                else bResult = _frmHwpFunc.junHwp4s(axHwpCtrl1, _cLaw.dcLawToStr(), true);
                if (bResult)
                {
                    file2 = Path.Combine(clsDef.tmpPath, file2);
                    if (!isInsideFolder(clsDef.tmpPath, file2) || axHwpCtrl1.SaveAs(file2, sOutputHWPType.ToUpper().Substring(1), "") == false)
                    {
                        file2 = string.Empty;       // 파일 생성 실패한 경우 빈파일
                    }

                    fileList = fileList + ";" + file2;
                    axHwpCtrl1.Clear("");
                }
                //신구조문
                bResult = false;
                sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "SIN", false);
                if (sServerFile != string.Empty) bResult = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);
                else if (cComm.canSinGu(doc, clsDef.BookInfo.revCha, false, string.Empty))
                {
                    // The document is cleared before a SIN comparison is generated, so no earlier
                    // content stays in the control.
                    axHwpCtrl1.Clear("1");
                    bResult = _frmHwpFunc.sinHwp(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), true, true);
                }
                if (bResult)
                {
                    file3 = Path.Combine(clsDef.tmpPath, file3);
                    if (!isInsideFolder(clsDef.tmpPath, file3) || axHwpCtrl1.SaveAs(file3, sOutputHWPType.ToUpper().Substring(1), "") == false)
                    {
                        file3 = string.Empty;       // 파일 생성 실패한 경우 빈파일
                    }

                    fileList = fileList + ";" + file3;
                    axHwpCtrl1.Clear("");
                }
                
                string[] delimiterChars = { ";" };
                // RemoveEmptyEntries drops the blanks left by missing or rejected files, so
                // ";jun.hwp;" gives just jun.hwp.
                string[] fileListArray = fileList.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                string strPdfUrl = string.Empty;

                if (clsDef.MSG_SHOW)
                {
                    MessageBox.Show(clsDef.metaXml, "metaxml");
                    cComm.wrtieFile(string.Format("{0}\\velvetix\\gianMeta.txt", clsDef.velvetixDrive), clsDef.metaXml);
                }

                clsDef.multiGianUrl = string.Empty; // 임시 파일 경로가 첨부 되는 걸 방지
                if (cComm.saveFilesByMultiPart(strUrl, fileListArray, "metaXml", clsDef.metaXml))
                {
                    strPdfUrl = clsDef.multiGianUrl;
                }

                Program._fProc.HideForm();
                // Opens whatever URL the upload left in clsDef.multiGianUrl; it was cleared just
                // before the upload, so a failed upload gives an empty URL.
                cComm.iexploreProcess(strPdfUrl, browser);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "전자결재 파일 생성 오류");
            }

        }

        /// <summary>
        /// Overload that generates into the primary automation object; Shown calls it for PRIRIRA,
        /// once per stateHistoryId for ICPARULEGIAN.
        /// </summary>
        private string MakeFile(string sPcPath)
        {
            return MakeFile(sPcPath, axHwpCtrl1_auto);
        }
        private string MakeFile(string sPcPath, IHwpObject axHwpCtrl1)
        {
            string strResult = string.Empty;
            try
            {
                string sOutputHWPType = ".hwp";

                if (clsDef.HWPX)
                {
                    if (clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010)
                    {
                        sOutputHWPType = ".hwpx";
                    }
                }
                
                string sFileExtensionStr = sOutputHWPType.ToUpper().Substring(1);
                
                _cLaw = new clsLaw("FrmApproval");
                _frmHwpFunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);

                clsCommon.doc_root doc = cComm.getDocRoot(_cLaw.dcGLawToStr());
                string sfileName = ExtensionMethods.removeImproperFileName(clsDef.BookInfo.lawTitle);

                string sFilePath = string.Empty;
                string sFileStr = string.Empty;
                bool bResult = false;
                string sFileId = string.Empty;

                //제개정이유, 개정문, 전문, 신구조문 에서 기존문서는 해당 파일이 없을 수 있음.
                //해당 파일이 없으면 파일 자체를 결재첨부할때 만들면 안됨.
                string sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "REA", false);
                // As the comments above say, each type is attached only when a stored file exists
                // or can be generated; REA has no generator, so it needs the server file.
                if (sServerFile != string.Empty)
                {
                    bResult = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);

                    // Each file gets its own FileID, which goes into the id attribute; the saved
                    // file name uses the cleaned title plus the type suffix.
                    sFileId = cComm.getID("FileID");
                    sFilePath = Path.Combine(sPcPath, string.Format("{0}{1}", sFileId, sOutputHWPType));
                    sFilePath = Path.Combine(sPcPath, string.Format("{0}_제개정이유{1}", sfileName, sOutputHWPType));
                    axHwpCtrl1.SaveAs(sFilePath, sFileExtensionStr, "");
                    axHwpCtrl1.Clear("");

                    sFileStr = string.Format("<file id='{0}' filename='{1}_제개정이유' >{2}</file>", sFileId, sfileName, sFilePath);
                    strResult = sFileStr;
                }

                bResult = false;
                sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "GAE", false);
                // GAE comes from a stored file, or is generated with gaeHwp4s when canSinGu allows
                // it for this revision.
                if (sServerFile != string.Empty) bResult = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);
                else if (cComm.canSinGu(doc, clsDef.BookInfo.revCha, false, string.Empty))
                    bResult = _frmHwpFunc.gaeHwp4s(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), true);
                if (bResult)
                {
                    sFileId = cComm.getID("FileID");
                    sFilePath = Path.Combine(sPcPath, string.Format("{0}{1}", sFileId, sOutputHWPType));
                    sFilePath = Path.Combine(sPcPath, string.Format("{0}_개정문{1}", sfileName, sOutputHWPType));
                    axHwpCtrl1.SaveAs(sFilePath, sFileExtensionStr, "");
                    axHwpCtrl1.Clear("");

                    sFileStr = string.Format("<file id='{0}' filename='{1}_개정문' >{2}</file>", sFileId, sfileName, sFilePath);
                    // Entries after the first are joined with "\r"; the first is stored trimmed,
                    // so there is no leading separator.
                    if (strResult.Trim() != string.Empty) strResult += "\r" + sFileStr;
                    else strResult = sFileStr.Trim();
                }

                bResult = false;
                sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "JUN", false);
                if (sServerFile != string.Empty) bResult = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);
                else bResult = _frmHwpFunc.junHwp4s(axHwpCtrl1, _cLaw.dcLawToStr(), true);
                if (bResult)
                {
                    sFileId = cComm.getID("FileID");
                    sFilePath = Path.Combine(sPcPath, string.Format("{0}{1}", sFileId, sOutputHWPType));
                    sFilePath = Path.Combine(sPcPath, string.Format("{0}_전문{1}", sfileName, sOutputHWPType));
                    axHwpCtrl1.SaveAs(sFilePath, sFileExtensionStr, "");
                    axHwpCtrl1.Clear("");

                    sFileStr = string.Format("<file id='{0}' filename='{1}_전문' >{2}</file>", sFileId, sfileName, sFilePath);
                    if (strResult.Trim() != string.Empty) strResult += "\r" + sFileStr;
                    else strResult = sFileStr.Trim();
                }


                bResult = false;
                sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "SIN", false);
                if (sServerFile != string.Empty) bResult = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);
                else if (cComm.canSinGu(doc, clsDef.BookInfo.revCha, false, string.Empty))
                    bResult = _frmHwpFunc.sinHwp(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), true, true);
                if (bResult)
                {
                    sFileId = cComm.getID("FileID");
                    sFilePath = Path.Combine(sPcPath, string.Format("{0}{1}", sFileId, sOutputHWPType));
                    sFilePath = Path.Combine(sPcPath, string.Format("{0}_신구조문{1}", sfileName, sOutputHWPType));
                    axHwpCtrl1.SaveAs(sFilePath, sFileExtensionStr, "");
                    axHwpCtrl1.Clear("");

                    sFileStr = string.Format("<file id='{0}' filename='{1}_신구조문' >{2}</file>", sFileId, sfileName, sFilePath);
                    if (strResult.Trim() != string.Empty) strResult += "\r" + sFileStr;
                    else strResult = sFileStr.Trim();
                }


                string sKey1 = string.Empty;
                string sName = string.Empty;

                // stateId picks which extra file to look for: 2000 uses the PRIRIRA001 file type,
                // 2100 uses PRIRIRA002, each with its own Korean display name; other states add
                // nothing.
                if (clsDef.BookInfo.stateId == "2000")
                {
                    sKey1 = clsDef.FileType.PRIRIRA001.ToString();
                    sName = "부패영향평가 자체평가서";
                }
                else if (clsDef.BookInfo.stateId == "2100")
                {
                    sKey1 = clsDef.FileType.PRIRIRA002.ToString();
                    sName = "부패영향평가평가서";
                }

                // The extra file has no generator; it is attached only if the server has one for
                // that type.
                if(
                    clsDef.BookInfo.stateId == "2000" 
                    || clsDef.BookInfo.stateId == "2100"
                    )
                {
                    bResult = false;
                    sServerFile = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, sKey1, false);
                    if (sServerFile != string.Empty) bResult = _frmHwpFunc.openServerHwp(sServerFile, axHwpCtrl1);
                    if (bResult)
                    {
                        sFileId = cComm.getID("FileID");
                        sFilePath = Path.Combine(sPcPath, string.Format("{0}{1}", sFileId, sOutputHWPType));
                        sFilePath = Path.Combine(sPcPath, string.Format("{0}_{1}{2}", sfileName, sName, sOutputHWPType));
                        axHwpCtrl1.SaveAs(sFilePath, sFileExtensionStr, "");
                        axHwpCtrl1.Clear("");

                        sFileStr = string.Format("<file id='{0}' filename='{1}_{2}' >{3}</file>", sFileId, sfileName, sName, sFilePath);
                        if (strResult.Trim() != string.Empty) strResult += "\r" + sFileStr;
                        else strResult = sFileStr.Trim();
                    }
                }

                axHwpCtrl1.Clear("");
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "전자결재용 파일 다운로드 오류");
            }
            // Trimmed so the "\r" separators never leave leading or trailing whitespace in the XML
            // fragment.
            return strResult.Trim();
        }

        /// <summary>
        /// Runs the SAJUN generator only when HWP automation is on.
        /// </summary>
        private void startSajun()
        {
            if (clsWin.hwpAutomation)
            {
                startSajun(axHwpCtrl1_auto, axHwpCtrl2_auto);
            }
        }
        /// <summary>
        /// Builds the SIN comparison and JUN documents in a freshly emptied TmpPath under random
        /// names and uploads them, with site-specific extras, to the "sajunurl" config URL along
        /// with clsDef.metaXml. The order of files in the upload list depends on the site. A wait
        /// cursor is shown during the work.
        /// </summary>
        private void startSajun(IHwpObject axHwpCtrl1, IHwpObject axHwpCtrl2)
        {
            this.Cursor = Cursors.WaitCursor;

            string sPcFileSaveMsg = string.Empty;
            try
            {
                string sOutputHWPType = ".hwp";

                if (clsDef.HWPX)
                {
                    if (clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010)
                    {
                        sOutputHWPType = ".hwpx";
                    }
                }

                string sFileExtensionStr = sOutputHWPType.ToUpper().Substring(1);

                // 다른 웹서버로 upload 할때 일시적으로 보안모듈 해제
                _frmHwpFunc.hwpMenuSetting(axHwpCtrl1, "FILE");
                _frmHwpFunc.hwpMenuSetting(axHwpCtrl2, "FILE");

                _cLaw = new clsLaw("NotFrmRe");
                // TmpPath is deleted and recreated so only this run's files are in it.
                cComm.deleteFolder("TmpPath");
                string sPcPath = cComm.createFolder("TmpPath");
                if (sPcPath == "")
                {
                    clsCommon.WMsg("다운받을 폴더 생성에 실패 했습니다!", cComm.getConfig("TmpPath"));
                    return;
                }
                _frmHwpFunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);
                string sfileName = ExtensionMethods.removeImproperFileName(clsDef.BookInfo.lawTitle);

                string sFilePath = string.Empty;
                string sFileSinGu = string.Empty;
                string sFileSaPyung = string.Empty;
                string sFileSunwi = string.Empty;

                //신구조문 대비표 생성
                if (cComm.canSinGu(clsLaw.dcLaw, clsDef.BookInfo.revCha, false, clsDef.FileName.신구조문.ToString()))
                {
                    if (_frmHwpFunc.sinHwp(axHwpCtrl1, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), true, true))
                    {
                        sFilePath = string.Format("{0}\\{1}{2}", sPcPath, cComm.GetRandomId(), sOutputHWPType);
                        axHwpCtrl1.SaveAs(sFilePath, sFileExtensionStr, "");
                        axHwpCtrl1.Clear("");
                        sFileSinGu = sFilePath;
                    }
                }

                //날인본 생성
                if (_frmHwpFunc.junHwp(axHwpCtrl1, _cLaw.dcLawToStr(), true, null))
                {
                    sFilePath = string.Format("{0}\\{1}{2}", sPcPath, cComm.GetRandomId(), sOutputHWPType);
                    axHwpCtrl1.SaveAs(sFilePath, sFileExtensionStr, "");
                    axHwpCtrl1.Clear("");
                    sFileSaPyung = sFilePath;
                }

                // PELTENEX and MELTERIX send JUN first and SIN second; an entry is an empty string
                // if its document was not produced.
                if (clsDef.site == clsDef.SiteList.PELTENEX || clsDef.site == clsDef.SiteList.MELTERIX)
                {
                    string[] fileList = new string[2];
                    fileList[0] = sFileSaPyung;
                    fileList[1] = sFileSinGu;
                    string sUrl = cComm.getConfig("sajunurl");
                    cComm.saveFilesByMultiPart(sUrl, fileList, "metaXml", clsDef.metaXml);
                }
                else if (clsDef.site == clsDef.SiteList.KR)
                {
                    //사전검토의견
                    _frmHwpFunc.openServerHwpByURL(clsDef.rptFile.사전검토의견, axHwpCtrl1);

                    string sTitle = string.Format("{0}{1}(안)", sfileName, clsDef.BookInfo.revCd);

                    axHwpCtrl1.MoveToField("title");

                    clsCommon.pos spos;
                    spos = new clsCommon.pos();
                    // The caret position is read before and after inserting the title, and the two
                    // positions define the span that hwpSelectText selects.
                    _frmHwpFunc.hwpGetPos(axHwpCtrl1, ref spos);
                    _frmHwpFunc.insertText(axHwpCtrl1, sTitle);
                    _frmHwpFunc.hwpGetPos(axHwpCtrl1, ref spos, false);

                    _frmHwpFunc.hwpSelectText(axHwpCtrl1, spos);

                    ExtensionMethods.hwpParagraphShapeAlignCenter(axHwpCtrl1);

                    //폰트
                    _frmHwpFunc.hwpCharShape4Simsa(axHwpCtrl1, "HY견고딕", 1500);
                    sFilePath = string.Format("{0}\\{1}{2}", sPcPath, cComm.GetRandomId(), sOutputHWPType);
                    axHwpCtrl1.SaveAs(sFilePath, sFileExtensionStr, "");
                    axHwpCtrl1.Clear("");

                    string[] fileList = new string[3];
                    fileList[0] = sFileSinGu;
                    fileList[1] = sFileSaPyung;
                    fileList[2] = sFilePath;
                    string sUrl = cComm.getConfig("sajunurl");
                    cComm.saveFilesByMultiPart(sUrl, fileList, "metaXml", clsDef.metaXml);
                }
                else if (clsDef.site == clsDef.SiteList.BELRELIA)
                {
                    string[] fileList = new string[2];
                    fileList[0] = sFileSinGu;
                    fileList[1] = sFileSaPyung;
                    string sUrl = cComm.getConfig("sajunurl");
                    cComm.saveFilesByMultiPart(sUrl, fileList, "metaXml", clsDef.metaXml);
                }
                else if (clsDef.site == clsDef.SiteList.BUD)
                {

                    // BUD adds the REA document: the server file name is opened by URL and, when
                    // that works, saved locally under a random name that becomes the third entry.
                    sFileSunwi = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, string.Empty, "REA", false);
                    if (_frmHwpFunc.openServerHwpByURL(sFileSunwi, axHwpCtrl1))
                    {
                        sFileSunwi = string.Format("{0}\\{1}{2}", sPcPath, cComm.GetRandomId(), sOutputHWPType);
                        axHwpCtrl1.SaveAs(sFileSunwi, sFileExtensionStr, "");
                        axHwpCtrl1.Clear("");
                    }

                    string[] fileList = new string[3];
                    fileList[0] = sFileSinGu;
                    fileList[1] = sFileSaPyung;
                    fileList[2] = sFileSunwi;
                    string sUrl = cComm.getConfig("sajunurl");
                    cComm.saveFilesByMultiPart(sUrl, fileList, "metaXml", clsDef.metaXml);
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "전자결재 또는 사전예고용 파일 생성 오류");
            }
            // Restores the normal cursor after both success and a caught exception.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// SUITGIAN: downloads every &lt;fileinfo&gt; attachment named in the meta XML into
        /// ApprovalPath and, for KR, writes an ini file listing them. Returns true unless folder
        /// creation fails or an exception is thrown; single download failures only leave that file
        /// out.
        /// </summary>
        private bool startSuit()
        {
            string strResult = string.Empty;

            try
            {
                //서버 파일을 순환하면서 pc로 저장
                string pcPath = cComm.createFolder("ApprovalPath");

                if (pcPath == "")
                {
                    clsCommon.WMsg("다운받을 폴더 생성에 실패 했습니다!", cComm.getConfig("ApprovalPath"));
                    return false;
                }

                clsCommon.doc_root doc = cComm.getDocRoot(clsDef.metaXml);

                //공통문서
                XmlNode xnl = doc.root.SelectSingleNode(clsDef.descendant + "filelistdb");
                if (xnl != null)
                {
                    string sId = xnl.InnerText.Trim();
                    string sql = string.Format("select PARAM,DID as ID from TB_LM_ALLDOWN where DID = '{0}' ", sId.Replace("'", "''"));
                    string filelistdb = cComm.getDataFromDB(sql, sId, "PARAM");
                    cComm.LogWrite("xfilelistdb\r" + filelistdb);

                    XmlNode xnl1 = doc.root.SelectSingleNode(clsDef.descendant + "filelist");
                    if (xnl1 != null)
                    {
                        xnl1.InnerXml = filelistdb;
                    }
                }

                //첨부파일
                XmlNodeList nl = doc.root.SelectNodes(clsDef.descendant + "fileinfo");
                // The count in the header is the number of <fileinfo> nodes, written before any
                // download is tried.
                string sIniString = string.Format("[Attach]\r\nAttach.cnt={0}", nl.Count);
                int cnt = 0;
                foreach (XmlNode n in nl)
                {
                    // strPcFile is the remote address ("{url}/{serverfile}") and strSvrFile the
                    // local target ("{pcPath}\{pcfile}"), despite their names.
                    string strPcFile = string.Format("{0}/{1}", cComm.getNodeAttVal(n, "url"), cComm.getNodeAttVal(n, "serverfile"));
                    string strSvrFile = string.Format("{0}\\{1}", pcPath, cComm.getNodeAttVal(n, "pcfile"));

                    // The local target must resolve inside pcPath before downloading, so a pcfile
                    // such as "..\x.txt" is skipped.
                    if (isInsideFolder(pcPath, strSvrFile) && fileDownLoadToPcName(strPcFile, strSvrFile))
                    {
                        if (clsDef.site == clsDef.SiteList.KR)
                        {
                            string strTmpFilePath = cComm.createFolder("TmpPath");
                            string strtmpFile = strTmpFilePath + "\\" + Path.GetFileName(strSvrFile);
                            // KR also keeps a copy in TmpPath with the same file name, overwriting
                            // any earlier one.
                            System.IO.File.Copy(strSvrFile, strtmpFile, true);
                        }

                        // Numbering follows successful downloads only, so entries stay gap-free:
                        // Attach.0, Attach.1 and so on.
                        sIniString +=  string.Format("\r\nAttach.{0}={1}", cnt.ToString(), strSvrFile);
                        cnt++;
                    }
                }
                if (clsDef.site == clsDef.SiteList.KR) cComm.iniFileWrite(sIniString);
                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "전자결재용 파일 다운로드 오류");
                return false;
            }

        }

        /// <summary>
        /// Path containment check: both paths are made absolute and the file must start with the
        /// base plus a trailing separator, ignoring case. The separator stops C:\tmp2\a.hwp from
        /// passing for base C:\tmp, and full-path resolution turns C:\tmp\..\a.hwp into C:\a.hwp,
        /// which fails. An empty base means the current directory, and any exception (bad
        /// characters, null) gives false.
        /// </summary>
        private static bool isInsideFolder(string baseFolder, string filePath)
        {
            try
            {
                string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(filePath.Replace('\\', Path.DirectorySeparatorChar));
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads one URL to a local path with WebClient, returning false for an empty URL or on
        /// any error; the client is disposed on both outcomes and errors are shown with both names.
        /// </summary>
        private bool fileDownLoadToPcName(string serverFileName, string pcFileName)
        {
            if (serverFileName == string.Empty)
                return false;

            WebClient webClient1 = new WebClient();

            try
            {
                webClient1.DownloadFile(serverFileName, pcFileName);
                webClient1.Dispose();
                return true;
            }
            catch (Exception err)
            {
                webClient1.Dispose();
                clsCommon.WMsg("serverFileName:" + serverFileName + "pcFileName:" + pcFileName + "\r" + err.ToString(), err.TargetSite.ToString());
                return false;
            }
        }

        /// <summary>
        /// Re-asserts the spinner on every tick and processes pending window messages so the form
        /// stays responsive between steps.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            circularProgress1.IsRunning = true;

            Application.DoEvents();
        }

        /// <summary>
        /// Closes the form once the managed browser reports the document fully loaded; earlier
        /// DocumentCompleted calls, such as those for frames, leave it open.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser1.ReadyState == WebBrowserReadyState.Complete)
            {
                Close();
            }
        }

        private void FrmGyuljae_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void create_axHwpCtrl1()
        {
            if (clsWin.hwpAutomation)
            {
            }
        }

        private void create_axHwpCtrl2()
        {
            if (clsWin.hwpAutomation)
            {
            }

        }

        //결재창이 보이고 자동으로 닫히지 않는 문제 패치
        //Close를 시켜도 열려 있는 경우가 있어 Process를 이용해 강제로 종료 시킴
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Fires GyuljaeInterval milliseconds after the ZENTENIA post was sent, as set up in
            // Shown.
            killProcess();
        }

        /// <summary>
        /// Scans all running processes; for any whose main window title is "GyulAAA" (the caption
        /// used in Shown) or whose name matches the listed host names, it closes this form,
        /// requests application exit and then kills that process. Exceptions during the scan or
        /// kill are swallowed.
        /// </summary>
        private void killProcess()
        {

            try
            {
                string sProcessList = string.Empty;

                foreach (Process p in Process.GetProcesses())
                {
                    sProcessList += p.MainWindowTitle + ":" + p.ProcessName + "::::\r";
                    if (p.MainWindowTitle.Equals("GyulAAA") || p.ProcessName.ToLower().Equals("alvelix.vshost") || p.ProcessName.ToLower().Equals("testExe.exe"))
                    {
                        Close();
                        Application.Exit();
                        p.Kill();
                        p.Close();
                    }
                }
            }
            catch
            {
                //exit 하면서 프로세스 닫으면서 오류 생김
            }
        }

        /// <summary>
        /// Releases this form's HWP controls through clsCommon.DisposeHwpCtrl whenever the form
        /// closes, whichever branch closed it.
        /// </summary>
        private void FrmGyuljae_FormClosed(object sender, FormClosedEventArgs e)
        {
            clsCommon.DisposeHwpCtrl(this);
        }
    }
}
