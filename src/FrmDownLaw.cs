/*
 * Downloads a list of rule documents into a new time-stamped folder under a folder the user picks,
 * and can merge them into one document, export it and zip the result, while a small top-most form
 * shows progress. The Shown handler creates three HWP automation objects and passes them to start.
 * start asks for the format and the folder, resolves the id list, and for each id creates a
 * subfolder in _sFolderPath and calls one of two download methods chosen by a one-letter form
 * code. Both download methods read _sFolderPath, _sOklistFile, _sumList and _sLogFile, so start
 * must set these first. Merging walks the folder tree through SumFile2, after which footers, page
 * numbers, blank pages and an optional table of contents are fixed before saving. Failures go to a
 * dated log that is deleted at the end if it stayed empty; progress goes to oklist.txt and
 * sumList.txt.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using HwpObjectLib;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;

namespace AlveLix
{
    public partial class FrmDownLaw : Form
    {
        /// <summary>
        /// Three automation instances created in the Shown handler: the first is only cleared by
        /// start, the second holds one downloaded document at a time, and the third collects the
        /// merged total document.
        /// </summary>
        private HwpObjectLib.IHwpObject axHwpCtrl1_auto;
        private HwpObjectLib.IHwpObject axHwpCtrl_jun_auto;
        private HwpObjectLib.IHwpObject axHwpCtrl_TOT_auto;
        /// <summary>
        /// Set by the stop button after the user confirms. start checks it before each download;
        /// once it is set, the loop ends but merging, saving and zipping still run on the files
        /// already written.
        /// </summary>
        private bool _bStop = false;


        /// <summary>
        /// Format dialog shown once by start; its check boxes are then read by start and both
        /// download methods for the rest of the run.
        /// </summary>
        FrmSelectFormat _frmSelectFormat = new FrmSelectFormat();
        clsTXT cTXT = new clsTXT();
        clsCommon cComm = new clsCommon();
        clsGetXml cXml = new clsGetXml();

        FrmTXTFunc _fTXTfunc = new FrmTXTFunc();
        FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();


        /// <summary>
        /// Root output folder of the run, built in start as "&lt;chosen
        /// folder&gt;\&lt;site&gt;_&lt;date&gt;_&lt;hour&gt;_&lt;minute&gt;_&lt;second&gt;".
        /// </summary>
        private string _sFolder = string.Empty;
        /// <summary>
        /// Subfolder for the current id. start sets it before each download call, and
        /// fileDownload_new_new, byulSave and fileDownload4NoForm_new write their files there.
        /// </summary>
        private string _sFolderPath = string.Empty;
        /// <summary>
        /// Full path of the error log; an empty string makes LogWrite skip writing.
        /// </summary>
        private string _sLogFile = string.Empty;
        private string _sOklistFile = string.Empty;
        /// <summary>
        /// Receives one line per merged or failed file from SumFile2, and one line per stored file
        /// from fileDownload4NoForm_new.
        /// </summary>
        private string _sumList = string.Empty;//합친 파일 리스트 파일
        /// <summary>
        /// True until the first successful append in SumFile2; start resets it just before merging.
        /// </summary>
        private bool _bFirstSum = true;
        /// <summary>
        /// _nCur and _nTot feed the progress bar and the current/total label; during the loop _nCur
        /// runs from 1 to _nTot.
        /// </summary>
        private int _nCur = 1;
        private int _nTot = 0;
        /// <summary>
        /// XML text of the current document's law data, filled by fileDownload_new_new and handed
        /// to junHwp.
        /// </summary>
        private string _sLaw = string.Empty;

        /// <summary>
        /// Chooses what happens when the background worker completes: when true only this form
        /// closes, otherwise the program is ended through KillProgram.
        /// </summary>
        internal bool _fromPrtMokcha = false;

        private delegate void SetContCallback();

        public FrmDownLaw()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 경로의 Windows 구분자(\)를 실행 환경의 구분자로 바꾼다. Windows 에서는 그대로이고, Mono(Linux)에서는
        /// 폴더 아래의 파일과 하위 폴더가 실제 폴더 안에 만들어져 합치기와 압축이 그 폴더를 읽을 수 있다.
        /// </summary>
        private static string osPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal in the SQL
        /// strings built here; for example a'b becomes a''b. A null input comes back as null.
        /// </summary>
        private static string sqlStr(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Forces Metro styling and keeps the form above other windows while the run shows its
        /// progress.
        /// </summary>
        private void FrmDownLaw_Load(object sender, EventArgs e)
        {
            styleManager1.ManagerStyle = eStyle.Metro;
            this.TopMost = true;
        }

        /// <summary>
        /// The whole job runs here on the UI thread. The stop button is hidden, the global download
        /// flag is set and the main process form is hidden; then start runs synchronously, and the
        /// form closes afterwards whatever start did. When clsWin.hwpAutomation is false nothing is
        /// downloaded and the form just closes. Closing triggers FrmDownLaw_FormClosing, which
        /// removes the temporary folder.
        /// </summary>
        private void FrmDownLaw_Shown(object sender, EventArgs e)
        {
            this.buttonX1.Visible = false;
            clsDef.downLoad = true;
            Program._fProc.HideForm();
            progressBarX_cur.Value = 1;
            progressBarX_total.Value = 1;
            labelItem1.Text = string.Format("(230422)현재/전체:{0}/{1}", _nCur.ToString(), _nTot.ToString());


            if (clsWin.hwpAutomation)
            {
                axHwpCtrl1_auto = clsWin.initHwp(0);
                axHwpCtrl_jun_auto = clsWin.initHwp(0);
                axHwpCtrl_TOT_auto = clsWin.initHwp(0);
                start(axHwpCtrl1_auto, axHwpCtrl_jun_auto, axHwpCtrl_TOT_auto);
            }

            this.Close();
        }

        /// <summary>
        /// Starts backgroundWorker1 with the given name as its argument. DoWork repeats the
        /// automation setup and the start call, and RunWorkerCompleted then closes the form or ends
        /// the program.
        /// </summary>
        private void RunWorkerAsync(string ProcName)
        {
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.RunWorkerAsync(ProcName);
        }

        /// <summary>
        /// Runs the job in this order: reset the documents, ask for format and folder, build the
        /// run folder and logs, download each id, optionally merge into one document and export it,
        /// then zip and open the folder. Cancelling either dialog returns before any folder is
        /// made. The finally block always restores the cursor, and any exception is shown with its
        /// stack trace, not rethrown.
        /// </summary>
        private void start(IHwpObject axHwpCtrl1, IHwpObject axHwpCtrl_jun, IHwpObject axHwpCtrl_TOT)
        {
            try
            {
                axHwpCtrl_jun.Clear("1");
                axHwpCtrl_TOT.Clear("1");
                progressBarX_cur.BringToFront();

                // The total document gets A4 page settings up front, before the template or any
                // document goes into it.
                _frmHwpFunc.hwpPageDefA4(axHwpCtrl_TOT, 2L, false);

                if (_frmSelectFormat.ShowDialog() == DialogResult.Cancel) { return; }
                // The date is read once here and becomes the prefix of the merged file's name, as
                // in "<date>_전체규정.hwp".
                string sjunSave = cComm.GetSysDate();

                if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel) { return; }

                string saveFile = folderBrowserDialog1.SelectedPath;
                // Hour, minute and second are not zero-padded, so 9:05:07 gives "_9_5_7". The
                // parts are joined with '\', and osPath converts that separator for the running
                // platform.
                _sFolder = osPath(string.Format("{0}\\{1}_{2}_{3}_{4}_{5}",
                                       saveFile, clsDef.site, cComm.GetSysDate(),
                                       System.DateTime.Now.Hour.ToString(),
                                       System.DateTime.Now.Minute.ToString(),
                                       System.DateTime.Now.Second.ToString()
                                       ));
                if (!System.IO.Directory.Exists(_sFolder))
                {
                    System.IO.Directory.CreateDirectory(_sFolder);
                }

                // The log file is created before the folder is emptied, and its path is passed as
                // the one file to keep, so deleteWorkFolder leaves it in place.
                _sLogFile = makeLogFile(_sFolder);
                deleteWorkFolder(_sFolder, _sLogFile);

                // With clsDef.TB_LM_ALLDOWN set, the id list is read from the database row for
                // clsDef.did and replaces clsDef.bookids; LogWrite4CD also writes it to the log.
                if (clsDef.TB_LM_ALLDOWN)
                {
                    string sQryGetALLDOWN = string.Format("select PARAM,DID as ID from TB_LM_ALLDOWN where DID = '{0}' ", sqlStr(clsDef.did));
                    clsDef.bookids = cComm.getDataFromDB(sQryGetALLDOWN, clsDef.did, "PARAM");
                    cComm.LogWrite4CD(clsDef.bookids);
                }
                // Entries are split on "@@" with empty entries dropped, so "1N;A@@@@2F;B" yields
                // two ids. Each entry holds a book id, a one-letter form code and, from the first
                // ';' on, the folder path.
                string[] ids = clsDef.bookids.Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);
                _nCur = 0;
                _nTot = ids.Length;
                progressBarX_cur.Maximum = _nTot;
                progressBarX_cur.Value = _nCur;
                this.Visible = true;
                string sBookId = string.Empty;

                // Both list files sit in the run folder and are recreated empty by makeLogFile4Ok
                // below, before the loop appends to them.
                _sOklistFile = osPath(string.Format("{0}\\oklist.txt", _sFolder));
                _sumList = osPath(string.Format("{0}\\sumList.txt", _sFolder));
                string okListText = cComm.readFile(_sOklistFile);

                clsCommon.WMsg("파일다운로드 작업중 마우스를 움직이시면 \r\r다운로드된 파일 포맷(편장절관조항호목단 정렬)이 잘못될 수 있습니다." +
                                "\r\r다운로드가 완료될때까지 컴퓨터 사용을 멈춰 주시길 바랍니다.", "중요");
                makeLogFile4Ok(_sOklistFile);
                makeLogFile4Ok(_sumList);

                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                this.Cursor = Cursors.WaitCursor;


                foreach (string sIds in ids)
                {
                    _nCur++;
                    progressBarX_cur.Value = _nCur;
                    labelItem1.Text = string.Format("(20230422)현재/전체:{0}/{1}", _nCur.ToString(), _nTot.ToString());

                    // An entry without ';' ends the whole run at once with a message; the ids
                    // already downloaded are not merged or zipped, and the folder is not opened.
                    if (sIds.IndexOf(";") < 0)
                    {
                        clsCommon.WMsg("bookid 가 잘못되었습니다.\r\r관리자에게 문의하세요!\r\r" + sIds);
                        return;
                    }
                    // Example "123N;A;B", assuming removeImproperFileName leaves it as is: the
                    // tail from the first ';' is ";A;B", dots are removed, each ';' becomes '\'
                    // and spaces are removed, giving "<run folder>\A\B".
                    string sFolderName = sIds.Substring(sIds.IndexOf(";"));
                    sFolderName = sFolderName.removeImproperFileName().Replace(".", "");
                    sFolderName = sFolderName.Replace(";", "\\");
                    _sFolderPath = osPath(_sFolder + sFolderName.Replace(" ", ""));
                    if (!System.IO.Directory.Exists(_sFolderPath))
                    {
                        System.IO.Directory.CreateDirectory(_sFolderPath);
                    }
                    // For "123N;A;B" the ';' is at index 4, so the book id is "123" and the form
                    // code is the one character before ';', "N". An entry that starts with ';'
                    // gives Substring a length of -1; it throws, and the outer catch reports the
                    // error.
                    sBookId = sIds.Substring(0, sIds.IndexOf(";") - 1);
                    string sForm = sIds.Substring(sIds.IndexOf(";") - 1, 1);


                    if (_bStop)
                    {
                        break;
                    }

                    // Code "N" takes the structured path, which builds the document from law XML;
                    // any other code downloads the stored files as they are.
                    if (sForm.Equals("N"))
                    {
                        fileDownload_new_new(sBookId, axHwpCtrl_jun);
                    }
                    else
                    {
                        fileDownload4NoForm_new(sBookId, axHwpCtrl_jun);
                    }

                }//foreach

                // Both working documents are emptied before merging, so the per-document control
                // can be reused to open each file in SumFile2.
                axHwpCtrl_jun.Clear("1");
                axHwpCtrl1.Clear("1");

                // Default name of the merged file: HWPX when clsDef.HWPX is set and the HWP
                // version is 2010 or later, HWP otherwise. The export branch below may replace it.
                string sTotalJunSaveFileName = osPath(string.Format("{0}\\{1}_전체규정{2}", _sFolder, sjunSave, ".hwp"));

                if (clsDef.HWPX && !(clsDef.hwpCurVersion < clsDef.HwpVersionNo.V2010))
                {
                    sTotalJunSaveFileName = osPath(string.Format("{0}\\{1}_전체규정{2}", _sFolder, sjunSave, ".hwpx"));
                }

                if (_frmSelectFormat.checkBoxX_TotalOneFile.Checked)
                {
                    // The merged document starts from a template on the server whose name is the
                    // site code followed by clsDef.rptFile.jun양식.
                    string mokchaTable = clsDef.site + clsDef.rptFile.jun양식;

                    _frmHwpFunc.openServerHwp(mokchaTable, axHwpCtrl_TOT);

                    // On PELMERIO the control of the template's "title" field is selected and
                    // deleted when the field is found; otherwise the whole template is cleared.
                    if (clsDef.site == clsDef.SiteList.PELMERIO)
                    {
                        if (axHwpCtrl_TOT.MoveToField("title", true, true, true))
                        {
                            axHwpCtrl_TOT.Run("SelectCtrlReverse");
                            axHwpCtrl_TOT.Run("Delete");
                        }
                        else
                        {
                            axHwpCtrl_TOT.Clear("1");
                        }
                    }

                    clsCommon.pos posMokcha;
                    posMokcha = new clsCommon.pos();
                    bool bMokcha = false;
                    // The table-of-contents table is placed only when clsDef.hwpstyle is on.
                    // bMokcha records whether the table was created, so contents are only filled
                    // into a table that exists.
                    if (clsDef.hwpstyle)
                    {
                        bMokcha = MokchaTable(axHwpCtrl_TOT, ref posMokcha);
                    }

                    _bFirstSum = true;
                    labelItem1.Text = "전체 파일 합 하는중";
                    labelItem1.Refresh();
                    Application.DoEvents();

                    // The progress bar is reused for merging. Its maximum is the number of "*.hwp"
                    // matches in the whole run folder tree, and SumFile2 advances it once per HWP
                    // or HWPX file.
                    progressBarX_cur.Maximum = System.IO.Directory.GetFiles(_sFolder, "*.hwp", SearchOption.AllDirectories).Length;
                    progressBarX_cur.Value = 0;

                    _frmHwpFunc.hwpMoveLastPage(axHwpCtrl_TOT);
                    // The caret position at the end of the template is remembered before
                    // appending. On BELDETEC it is used after merging to delete one item at the
                    // seam between the template and the first document.
                    _frmHwpFunc.hwpGetPos(axHwpCtrl_TOT, ref posMokcha, true);

                    // Merging must come before the clean-up below, because DeleteFooter,
                    // DeletePageNumber, pageNumPos and hwpRemoveBlankPage act on the combined
                    // document.
                    SumFile2(_sFolder, axHwpCtrl_TOT, axHwpCtrl_jun);
                    // The caret goes back to the first page between the clean-up steps, so each
                    // helper starts from the top of the document.
                    _frmHwpFunc.hwpMoveFirstPageCaret(axHwpCtrl_TOT);

                    _frmHwpFunc.DeleteFooter(axHwpCtrl_TOT);
                    _frmHwpFunc.hwpMoveFirstPageCaret(axHwpCtrl_TOT);

                    _frmHwpFunc.DeletePageNumber(axHwpCtrl_TOT);
                    _frmHwpFunc.hwpMoveFirstPageCaret(axHwpCtrl_TOT);

                    _frmHwpFunc.pageNumPos(axHwpCtrl_TOT, 5);
                    _frmHwpFunc.hwpRemoveBlankPage(axHwpCtrl_TOT);
                    _frmHwpFunc.hwpMoveFirstPageCaret(axHwpCtrl_TOT);
                    if (clsDef.site == clsDef.SiteList.BELDETEC)
                    {
                        _frmHwpFunc.hwpSetPos(axHwpCtrl_TOT, posMokcha);
                        axHwpCtrl_TOT.Run("Delete");
                    }

                    // The site picks the paragraph style names passed to MakeContents: "ruletitle"
                    // for CALRONIX, BELDETEC and PELMERIO, "타이틀N" for STU, and all three names
                    // separated by ';' for every other site.
                    if (bMokcha)
                    {
                        if (axHwpCtrl_TOT.MoveToField("Mokcha", true, true, true))
                        {
                            if (clsDef.site == clsDef.SiteList.CALRONIX || clsDef.site == clsDef.SiteList.BELDETEC) _frmHwpFunc.MakeContents(axHwpCtrl_TOT, "ruletitle");
                            else if (clsDef.site == clsDef.SiteList.PELMERIO) _frmHwpFunc.MakeContents(axHwpCtrl_TOT, "ruletitle");
                            else if (clsDef.site == clsDef.SiteList.STU) _frmHwpFunc.MakeContents(axHwpCtrl_TOT, "타이틀N");
                            else _frmHwpFunc.MakeContents(axHwpCtrl_TOT, "타이틀;타이틀N;ruletitle");
                        }
                    }

                    labelItem1.Text = "전체 파일 저장 하는중";
                    labelItem1.Refresh();


                    // On PRIDENIX the merged file is always saved as HWP or HWPX, whatever format
                    // was chosen.
                    if (clsDef.site != clsDef.SiteList.PRIDENIX)
                    {
                        // Only one format is exported, checked in the order DOCX, PDF, HWP. If
                        // none of these boxes is checked nothing is saved, but the total document
                        // is still cleared below.
                        if (_frmSelectFormat.checkBoxX_DOCX.Checked)
                        {
                            sTotalJunSaveFileName = osPath(string.Format("{0}\\{1}_전체규정.docx", _sFolder, sjunSave));
                            axHwpCtrl_TOT.SetMessageBoxMode(0x00000010);
                            axHwpCtrl_TOT.SaveAs(sTotalJunSaveFileName, "OOXML", "");
                        }
                        else if (_frmSelectFormat.checkBoxX_PDF.Checked)
                        {
                            sTotalJunSaveFileName = osPath(string.Format("{0}\\{1}_전체규정.pdf", _sFolder, sjunSave));
                            axHwpCtrl_TOT.SetMessageBoxMode(0x00000010);
                            axHwpCtrl_TOT.SaveAs(sTotalJunSaveFileName, "PDF", "");
                        }
                        else if (_frmSelectFormat.checkBoxX_HWP.Checked)
                        {
                            if (clsDef.HWPX && !(clsDef.hwpCurVersion < clsDef.HwpVersionNo.V2010))
                            {
                                sTotalJunSaveFileName = osPath(string.Format("{0}\\{1}_전체규정{2}", _sFolder, sjunSave, ".hwpx"));
                            }
                            else
                            {
                                sTotalJunSaveFileName = osPath(string.Format("{0}\\{1}_전체규정{2}", _sFolder, sjunSave, ".hwp"));
                            }
                            // The "HWP" format string is passed for both extensions here; only the
                            // file name differs.
                            axHwpCtrl_TOT.SaveAs(sTotalJunSaveFileName, "HWP", "");

                        }
                    }
                    else
                    {
                        if (clsDef.HWPX && !(clsDef.hwpCurVersion < clsDef.HwpVersionNo.V2010))
                        {
                            sTotalJunSaveFileName = osPath(string.Format("{0}\\{1}_전체규정{2}", _sFolder, sjunSave, ".hwpx"));
                        }
                        else
                        {
                            sTotalJunSaveFileName = osPath(string.Format("{0}\\{1}_전체규정{2}", _sFolder, sjunSave, ".hwp"));
                        }
                        axHwpCtrl_TOT.SaveAs(sTotalJunSaveFileName, "HWP", "");
                    }
                    // The total document is cleared once saved, and with DRM the saved file is
                    // encrypted. In a combined run the per-document HWP files were left
                    // unencrypted earlier so they could still be opened for merging.
                    axHwpCtrl_TOT.Clear("1");
                    if (clsDef.DRM) cComm.encryption(sTotalJunSaveFileName);
                }

                // The error log is kept only if something was written to it during the run.
                FileInfo fi = new FileInfo(_sLogFile);
                if (fi.Length == 0) fi.Delete();

                // Total run time in milliseconds, right-aligned to ten characters by PadLeft, so
                // 1234 becomes six spaces followed by "1234".
                LogWrite4Ok(_sOklistFile, "전체작업시간 : " + sw.ElapsedMilliseconds.ToString().PadLeft(10, ' '));

                // PRIDENIX records an "AD" entry through setLog after each run that reaches this
                // point.
                if (clsDef.site == clsDef.SiteList.PRIDENIX) cComm.setLog("AD");
                //압축하기
                if (_frmSelectFormat.checkBoxX_zip.Checked)
                {

                    // The archive is named after the last folder segment, so "C:\out\run1" gives
                    // "run1.zip", and it is written inside that same folder.
                    string[] sdFolderName = _sFolder.Split(Path.DirectorySeparatorChar);
                    Array.Reverse(sdFolderName);
                    string fileName = sdFolderName[0] + ".zip";

                    clsCommon.ZipFiles(_sFolder, Path.Combine(_sFolder, fileName), "", false, false);
                }

                // Opens the run folder in the system shell once the job has finished.
                System.Diagnostics.Process.Start(_sFolder);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), ex.StackTrace);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private Command[] GetRadioButtons()
        {
            return null;
        }

        /// <summary>
        /// Combines the Yes and No flags into one value for a task dialog.
        /// </summary>
        private eTaskDialogButton GetTaskDialogButtons()
        {
            eTaskDialogButton buttons = eTaskDialogButton.Yes;
            buttons |= eTaskDialogButton.No;
            return buttons;
        }

        /// <summary>
        /// Builds one structured document. It fetches the law XML and the history row for the book
        /// id, fills the shared clsDef.BookInfo, and renders the body into the per-document control
        /// through junHwp. It then downloads attachments, applies header, footer and page numbers,
        /// and saves into _sFolderPath. An empty state-history id returns without logging; a state
        /// code other than 5000, 6000 or 7000 is reported and logged; a failed save is logged as a
        /// missing body.
        /// </summary>
        private void fileDownload_new_new(string bookId, IHwpObject axHwpCtrl_jun)
        {
            try
            {
                _frmHwpFunc.setHWP2010();

                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();



                string serverFile = string.Empty;
                axHwpCtrl_jun.Clear("1");
                string tmpFolder = cComm.getConfig("TmpPath");
                string sStateHistoryId = cComm.getStatehistoryIdByBookId(bookId);
                if (sStateHistoryId.Equals(""))
                {
                    return;
                }
                //세부법령결과를 변수에 담고
                if (clsDef.USEGLAW)
                {
                    // USEGLAW chooses which of the two XML calls supplies the law text; either
                    // stream is turned into a string.
                    _sLaw = cComm.streamToStr(cXml.getGAlveLix(sStateHistoryId));
                }
                else
                {
                    _sLaw = cComm.streamToStr(cXml.getAlveLix(sStateHistoryId));
                }

                //DOC_ROOT
                clsCommon.doc_root dcLaw = cComm.getDocRoot(_sLaw);

                //hisitem bookid를 구한다.
                string nodeHisItem = clsDef.descendant + "hisitem[@bookid='" + bookId + "']";

                // The history item with this book id supplies the title and start date used in the
                // file name below.
                XmlNode hisitem = dcLaw.root.SelectSingleNode(nodeHisItem);

                // This query runs once per column through getDataFromDB. For MIVAFEN, the numeric
                // id columns are cast through DECIMAL(20) to VARCHAR(20), so they come back as
                // digit strings.
                string sQryGetRevChaEtc = string.Format("select statecd,title,obookid,revcha,revcd, bookid as ID,startdt,promuldt from TB_LM_RULEHISTORY where bookid = '{0}' ", sqlStr(bookId));
                if (clsDef.site == clsDef.SiteList.MIVAFEN)
                {
                    sQryGetRevChaEtc = string.Format("select statecd,title,CAST(CAST(obookid  AS DECIMAL(20)) AS VARCHAR(20)) as obookid,CAST(CAST(revcha  AS DECIMAL(20)) AS VARCHAR(20)) AS revcha,revcd,CAST(CAST(bookid  AS DECIMAL(20)) AS VARCHAR(20)) as ID,startdt,promuldt from TB_LM_RULEHISTORY where bookid = '{0}' ", sqlStr(bookId));
                }
                clsDef.BookInfo.revCha = cComm.getDataFromDB(sQryGetRevChaEtc, bookId, "REVCHA");
                clsDef.BookInfo.lawTitle = cComm.getDataFromDB(sQryGetRevChaEtc, bookId, "TITLE");
                clsDef.BookInfo.oBookId = cComm.getDataFromDB(sQryGetRevChaEtc, bookId, "OBOOKID");
                clsDef.BookInfo.revCd = cComm.getDataFromDB(sQryGetRevChaEtc, bookId, "REVCD");
                clsDef.BookInfo.promulDt = cComm.getDataFromDB(sQryGetRevChaEtc, bookId, "PROMULDT");
                clsDef.BookInfo.startDt = cComm.getDataFromDB(sQryGetRevChaEtc, bookId, "STARTDT");
                clsDef.BookInfo.bookId = bookId;
                clsDef.BookInfo.stateHistoryId = sStateHistoryId;
                clsDef.filecd = "JUN";

                //현행연혁여부 가져오기
                clsDef.BookInfo.stateCd = cComm.getDataFromDB(sQryGetRevChaEtc, bookId, "STATECD");


                // State codes are turned into words: 5000 becomes 현행 (current), 7000 becomes 연혁
                // (history) and 6000 becomes 폐지 (repealed). These words are then passed on through
                // transParameter.
                if (clsDef.BookInfo.stateCd == "5000") clsDef.BookInfo.stateCd = "현행";
                else if (clsDef.BookInfo.stateCd == "7000") clsDef.BookInfo.stateCd = "연혁";
                else if (clsDef.BookInfo.stateCd == "6000") clsDef.BookInfo.stateCd = "폐지";
                else
                {
                    string sError = string.Format("북아이디 {0} :: {1} :: {2} 차는 현행 또는 연혁 또는 폐지 데이터가 아닙니다.", bookId, clsDef.BookInfo.lawTitle, clsDef.BookInfo.revCha);
                    clsCommon.WMsg(sError);
                    LogWrite(_sLogFile, sError);
                    return;
                }

                // Both helper forms receive the same revision, title, ids and state before any
                // rendering call below.
                _frmHwpFunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);
                _fTXTfunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);


                //BOOKCODE 가져오기
                string bookCode = cComm.getBookCode(bookId);

                //HEADER GET
                string headerStr = cComm.getFooterStr(bookId);
                // Go by the calls, not the names: headerStr holds the text from getFooterStr and
                // goes to footer(), while hearderStr holds the text from getHeaderStr and goes to
                // header().
                string hearderStr = cComm.getHeaderStr(bookId);

                // Example: book code "A01", title "X" and start date "D" give "A01_X_D", and an
                // empty book code drops the "A01_" prefix. BUD uses the history title alone, and
                // ZENTENIA uses "(A01)X".
                string sDocSaveFileName = string.Format("{0}{1}_{2}",
                      bookCode == "" ? "" : bookCode + "_",
                      cComm.getNodeAttVal(hisitem, clsDef.hisItemAttr.title),
                       cComm.getNodeAttVal(hisitem, clsDef.hisItemAttr.startdt));
                if (clsDef.site == clsDef.SiteList.BUD) sDocSaveFileName = sDocSaveFileName = clsDef.BookInfo.lawTitle;
                else if (clsDef.site == clsDef.SiteList.ZENTENIA) sDocSaveFileName = string.Format("{0}{1}",
                      bookCode == "" ? "" : "(" + bookCode + ")",
                       cComm.getNodeAttVal(hisitem, clsDef.hisItemAttr.title));

                sDocSaveFileName = sDocSaveFileName.removeImproperFileName();
                labelItem1.Text += " " + sDocSaveFileName;
                labelItem1.Refresh();
                // Names of 40 characters or more are cut to their first 30; a 39-character name is
                // kept whole. The label above already shows the full name.
                if (sDocSaveFileName.Length >= 40)
                {
                    sDocSaveFileName = sDocSaveFileName.Substring(0, 30);
                }

                string localFilePath = string.Empty;

                // With this box checked, junHwp gets true and byulSave skips attachments whose
                // extension starts with ".hwp"; without it every attachment is downloaded.
                if (_frmSelectFormat.checkBoxX_ONEFILEBYUL.Checked)
                {
                    _frmHwpFunc.junHwp(axHwpCtrl_jun, _sLaw, true, null);
                    byulSave(dcLaw, sDocSaveFileName, ".hwp");
                }
                else
                {
                    _frmHwpFunc.junHwp(axHwpCtrl_jun, _sLaw, false, null);
                    byulSave(dcLaw, sDocSaveFileName, "");
                }

                // The header is applied on every site except MELTERIX. The footer is applied only
                // when documents are not combined, because start removes footers from the merged
                // file anyway.
                if (clsDef.site != clsDef.SiteList.MELTERIX)
                {
                    _frmHwpFunc.header(axHwpCtrl_jun, hearderStr);
                } //Header
                if (!_frmSelectFormat.checkBoxX_TotalOneFile.Checked)
                {
                    _frmHwpFunc.footer(axHwpCtrl_jun, headerStr, bookCode);
                } //FOOTER

                // The page number is replaced by a new one at position 5 on every site except
                // PRIDENIX and BRIDERIO; BRIDERIO resizes its tables instead.
                if (clsDef.site != clsDef.SiteList.PRIDENIX && clsDef.site != clsDef.SiteList.BRIDERIO)  //전문 맨앞에 새로운 쪽번호 넣기
                {
                    _frmHwpFunc.DeletePageNumber(axHwpCtrl_jun);
                    _frmHwpFunc.pageNumPos(axHwpCtrl_jun, 5);
                }
                if (clsDef.site == clsDef.SiteList.BRIDERIO)
                {
                    _frmHwpFunc.TableResizeRight(axHwpCtrl_jun);
                }


                try
                {
                    _frmHwpFunc.hwpMoveFirstPage(axHwpCtrl_jun);
                    // In a combined run every document is saved as HWP whatever format was chosen,
                    // because SumFile2 only picks up .hwp and .hwpx files. No encryption happens
                    // here, since the merged file is encrypted at the end.
                    if (_frmSelectFormat.checkBoxX_TotalOneFile.Checked)
                    {
                        localFilePath = Path.Combine(_sFolderPath, sDocSaveFileName + ".hwp");
                        axHwpCtrl_jun.SaveAs(localFilePath, "HWP", "");
                        axHwpCtrl_jun.Clear("1");
                    }
                    else
                    {
                        axHwpCtrl_jun.SetMessageBoxMode(0x00000010);
                        if (_frmSelectFormat.checkBoxX_HWP.Checked)
                        {
                            localFilePath = Path.Combine(_sFolderPath, sDocSaveFileName + ".hwp");
                            axHwpCtrl_jun.SaveAs(localFilePath, "HWP", "");
                            if (clsDef.debug && clsDef.DRM) clsCommon.WMsg(localFilePath, "전문파일");
                        }
                        else if (_frmSelectFormat.checkBoxX_DOCX.Checked)
                        {
                            // clsDef.HWP2010 selects OOXML for a .docx file; otherwise a .doc file
                            // is written with the "DOCRTF" format.
                            if (clsDef.HWP2010)
                            {
                                localFilePath = Path.Combine(_sFolderPath, string.Format("{0}.docx", sDocSaveFileName));
                                axHwpCtrl_jun.SaveAs(localFilePath, "OOXML", "");
                            }
                            else
                            {
                                localFilePath = Path.Combine(_sFolderPath, string.Format("{0}.doc", sDocSaveFileName));
                                axHwpCtrl_jun.SaveAs(localFilePath, "DOCRTF", "");
                            }
                        }
                        else if (_frmSelectFormat.checkBoxX_PDF.Checked)
                        {
                            if (clsDef.HWP2010)
                            {
                                localFilePath = Path.Combine(_sFolderPath, string.Format("{0}.pdf", sDocSaveFileName));
                                axHwpCtrl_jun.SaveAs(localFilePath, "PDF", "");
                            }
                            else
                            {
                                // Without HWP2010, PDF goes through a temporary RTF file under
                                // TmpPath, named with a random id; TX Text Control loads it and
                                // saves the PDF. The temporary folder is removed when the form
                                // closes.
                                string tmpfolder = cComm.createFolder("TmpPath");
                                string firstString = cComm.GetRandomId();
                                string fnNew = string.Format("{0}\\{1}.rtf", tmpfolder, firstString);

                                axHwpCtrl_jun.SaveAs(fnNew, "RTF", "");
                                axHwpCtrl_jun.Clear("1");
                                textControl1.ResetContents();
                                textControl1.Load(fnNew, TXTextControl.StreamType.RichTextFormat);
                                localFilePath = osPath(string.Format("{0}\\{1}.pdf", _sFolderPath, sDocSaveFileName));
                                textControl1.Save(localFilePath, TXTextControl.StreamType.AdobePDF);
                            }
                        }


                        // With DRM, the document control is cleared before the saved file is
                        // encrypted, and the stopwatch restarts so the logged time covers
                        // encryption only.
                        if (clsDef.DRM)
                        {
                            axHwpCtrl_jun.Clear("1");
                            labelItem1.Text += " 암호화 작업중";
                            labelItem1.Refresh();
                            sw.Restart();
                            cComm.encryption(localFilePath);
                            LogWrite4Ok(_sOklistFile, "파일암호화 " + sw.ElapsedMilliseconds.ToString().PadLeft(10, ' ') + "ms(1/1000초):" + bookId + ":" + _sFolderPath + ":" + sDocSaveFileName);
                        }

                    }
                    // The logged time runs from the start of the method, or from the restart above
                    // when DRM is on.
                    LogWrite4Ok(_sOklistFile, "파일세이브 " + sw.ElapsedMilliseconds.ToString().PadLeft(10, ' ') + "ms(1/1000초):" + bookId + ":" + _sFolderPath + ":" + sDocSaveFileName);
                }
                catch (Exception ex)
                {
                    clsCommon.WMsg(ex.ToString());
                    localFilePath = "";
                }
                // localFilePath stays empty when no format box is checked or when saving threw;
                // both cases are logged as a body that could not be downloaded.
                if (localFilePath == "")
                {
                    serverFile = string.Format("{0} 전문을 다운로드 받지 못했습니다.", sDocSaveFileName);
                    LogWrite(_sLogFile, serverFile);
                    return;
                }

            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// Downloads each attachment node whose endcha is 9999 into the current document folder,
        /// named "&lt;law file name&gt;_&lt;attachment title&gt;&lt;server extension&gt;".
        /// Attachments without a server file name are skipped. A failed download, shown by an empty
        /// return, is logged, but encryption is still called when DRM is on. An exception shows a
        /// message and stops the remaining attachments.
        /// </summary>
        private void byulSave(clsCommon.doc_root dcLaw, string sLawSaveFileName, string fileExt)
        {
            try
            {
                string sError = string.Empty;
                string nodeByul = clsDef.descendant + "byul[@endcha='9999']";
                XmlNodeList byulList = dcLaw.root.SelectNodes(nodeByul);
                foreach (XmlNode byulNode in byulList)
                {
                    string serverFileName = cComm.getNodeAttVal(byulNode, clsDef.attr.serverfilename);
                    if (serverFileName == "") continue;

                    FileInfo fi = new FileInfo(serverFileName);
                    // Lowercasing and StartsWith(".hwp") match ".hwp", ".HWP" and ".hwpx" alike,
                    // so all of them are skipped when fileExt is ".hwp".
                    if (fileExt != "" && fi.Extension.ToLower().StartsWith(fileExt))
                    {
                        continue;
                    }
                    string byulTitle = cComm.contTitle(byulNode, false).removeImproperFileName();
                    string byulFileName = osPath(string.Format("{0}\\{1}_{2}{3}", _sFolderPath, sLawSaveFileName, byulTitle, fi.Extension));

                    if (cComm.fileDownLoadToPcName(serverFileName, byulFileName) == "")
                    {
                        sError = string.Format("{0} 규정의 {1} 을 다운로드 받지 못했습니다.", sLawSaveFileName, byulTitle);
                        LogWrite(_sLogFile, sError);
                    }
                    if (clsDef.DRM) cComm.encryption(byulFileName);
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// Handles documents without a structured form by downloading their stored files listed in
        /// TB_LM_RULEFILE, leaving out rows whose FILECD is IMAGE. Each file's local name is built
        /// from the book code, title, start date and its PC file name. The file may have its header
        /// replaced or be turned into PDF, and each file with a PC file name is logged to
        /// oklist.txt and sumList.txt whether or not its download succeeded.
        /// </summary>
        private void fileDownload4NoForm_new(string bookId, IHwpObject axHwpCtrl_jun)
        {
            string sStateHistoryId = string.Empty;
            try
            {
                sStateHistoryId = cComm.getStatehistoryIdByBookId(bookId);
                if (sStateHistoryId.Equals("")) return;

                string qry = string.Empty;
                // MySQL joins title and start date with concat, other databases with '||'; the
                // MIVAFEN query replaces either one.
                if (cComm.getConfig("dbms") == "MYSQL")
                {
                    qry = string.Format("select BOOKID as ID, concat(TITLE,'_',STARTDT) as TITLE_STARTDT,TITLE,BOOKCODE from TB_LM_RULEHISTORY where BOOKID='{0}' ", sqlStr(bookId));
                }
                else
                {
                    qry = string.Format("select BOOKID as ID, TITLE||'_'||STARTDT as TITLE_STARTDT,TITLE,BOOKCODE from TB_LM_RULEHISTORY where BOOKID='{0}' ", sqlStr(bookId));
                }


                if (clsDef.site == clsDef.SiteList.MIVAFEN)
                {
                    qry = string.Format(@"select CAST(CAST(BOOKID  AS DECIMAL(20)) AS VARCHAR(20))  as ID, TITLE||'_'||STARTDT as TITLE_STARTDT,TITLE,BOOKCODE from TB_LM_RULEHISTORY where BOOKID='{0}' ", sqlStr(bookId));

                }
                string docSaveFileName = cComm.getDataFromDB(qry, bookId, "TITLE_STARTDT");

                // In a combined run the name becomes the book id. It then shows only in the label
                // and the log lines, because the combined-run file name below comes from the
                // server path.
                if (_frmSelectFormat.checkBoxX_TotalOneFile.Checked)
                {
                    docSaveFileName = bookId;
                }

                docSaveFileName = docSaveFileName.removeImproperFileName();

                labelItem1.Text += " " + docSaveFileName;
                labelItem1.Refresh();

                string bookCode = cComm.getDataFromDB(qry, bookId, "BOOKCODE");

                qry = string.Format(@"select STATEHISTORYID as ID, PDFFILE,SERVERFILE,PCFILENAME,FILECD from TB_LM_RULEFILE where STATEHISTORYID='{0}' and FILECD <>'IMAGE'", sqlStr(sStateHistoryId));
                if (clsDef.site == clsDef.SiteList.MIVAFEN)
                {
                    qry = string.Format("select CAST(CAST(STATEHISTORYID  AS DECIMAL(20)) AS VARCHAR(20))  as ID, PDFFILE,SERVERFILE,PCFILENAME,FILECD from TB_LM_RULEFILE where STATEHISTORYID='{0}' and FILECD <>'IMAGE'", sqlStr(sStateHistoryId));

                }
                string xmlData = cComm.getXmlDataFromDB(qry);

                clsCommon.doc_root xRoot = cComm.getDocRoot(xmlData);
                string nodeDesc = clsDef.descendant + "item";

                XmlNodeList xList = xRoot.root.SelectNodes(nodeDesc);

                // Row 0 of arrFile holds the server path to download and row 1 the PC file name.
                // arrFilecd marks with "1" the rows whose path came from PDFFILE. Rows without
                // SERVERFILE stay null and are skipped in the loop below.
                string[,] arrFile = new string[2, xList.Count];
                string[] arrFilecd = new string[xList.Count];

                string fileCd;
                XmlNode SERVERFILE;
                for (int nF = 0; nF < xList.Count; nF++)
                {
                    System.Xml.XmlNode xFileNode = xList[nF];
                    SERVERFILE = xFileNode.SelectSingleNode("SERVERFILE");
                    if (SERVERFILE == null)
                    {
                    }
                    else
                    {
                        // Only on PRIDENIX with PDF chosen, a non-empty PDFFILE is downloaded in
                        // place of SERVERFILE.
                        if (_frmSelectFormat.checkBoxX_PDF.Checked && clsDef.site == clsDef.SiteList.PRIDENIX)
                        {
                            if (xFileNode.SelectSingleNode("PDFFILE") != null && xFileNode.SelectSingleNode("PDFFILE").InnerText != "")
                            {
                                arrFilecd[nF] = "1";
                                arrFile[0, nF] = xFileNode.SelectSingleNode("PDFFILE").InnerText;
                            }
                            else arrFile[0, nF] = xFileNode.SelectSingleNode("SERVERFILE").InnerText;
                        }
                        else
                        {
                            arrFile[0, nF] = xFileNode.SelectSingleNode("SERVERFILE").InnerText;
                        }
                        arrFile[1, nF] = xFileNode.SelectSingleNode("PCFILENAME").InnerText;

                        fileCd = xFileNode.SelectSingleNode("FILECD").InnerText;

                    }

                }

                string[] arrFileDownlaodsName = new string[xList.Count];
                string fileDownlaodsName = string.Empty;


                for (int i = 0; i < arrFileDownlaodsName.Length; i++)
                {
                    // Rows with a missing or empty PC file name are skipped entirely and leave no
                    // log line.
                    if (arrFile[1, i] == null || arrFile[1, i] == string.Empty) continue;

                    string fileid = string.Format("{0}_{1}", bookId, i.ToString());
                    // The default local name is "<folder>\<bookCode>_<title_startdt>_<pc file
                    // name>". BUD uses the PC file name alone, and a combined run uses the server
                    // path after removeImproperFileName.
                    fileDownlaodsName = string.Format("{0}\\{1}{2}_{3}",
                                 _sFolderPath,
                                  bookCode == "" ? "" : bookCode + "_",
                                  docSaveFileName.removeImproperFileName(),
                                  arrFile[1, i]);
                    if (clsDef.site == clsDef.SiteList.BUD) fileDownlaodsName = string.Format("{0}\\{1}",
                                 _sFolderPath, arrFile[1, i].removeImproperFileName());
                    if (_frmSelectFormat.checkBoxX_TotalOneFile.Checked)
                    {
                        fileDownlaodsName = string.Format("{0}\\{1}",
                                 _sFolderPath,
                                 arrFile[0, i].removeImproperFileName());
                    }
                    fileDownlaodsName = osPath(fileDownlaodsName);

                    labelItem1.Text += " " + fileDownlaodsName;
                    labelItem1.Refresh();
                    FileInfo fi = new FileInfo(arrFile[0, i]);
                    //만약, 해당 파일이 PDF면 최종 파일명 + ".pdf"로 다운로드 하기
                    if (fi.Extension.ToLower() == ".pdf")
                    {
                        fileDownlaodsName = fileDownlaodsName + ".pdf";
                        if (arrFilecd[i] == "1")
                        {
                            arrFileDownlaodsName[i] = cComm.fileDownLoadToPcName4Pdf(arrFile[0, i], fileDownlaodsName);
                        }
                        else
                        {
                            arrFileDownlaodsName[i] = cComm.fileDownLoadToPcName(arrFile[0, i], fileDownlaodsName);
                        }
                    }
                    else
                    {
                        arrFileDownlaodsName[i] = cComm.fileDownLoadToPcName(arrFile[0, i], fileDownlaodsName);
                    }
                    // HWP and HWPX files, except on MELTERIX and PRIDENIX, are opened, stripped of
                    // header and footer, given the book's header, and saved back over themselves
                    // in the same format.
                    if ((fi.Extension.ToLower() == ".hwp" || fi.Extension.ToLower() == ".hwpx") && clsDef.site != clsDef.SiteList.MELTERIX && clsDef.site != clsDef.SiteList.PRIDENIX)
                    {
                        string hearderStr = cComm.getHeaderStr(bookId);
                        axHwpCtrl_jun.Open(fileDownlaodsName, fileDownlaodsName.saveExtension(), clsWin.versionwarning);
                        _frmHwpFunc.DeleteHeaderFooter(axHwpCtrl_jun);
                        _frmHwpFunc.header(axHwpCtrl_jun, hearderStr);
                        axHwpCtrl_jun.SaveAs(fileDownlaodsName, fileDownlaodsName.saveExtension(), "");
                    }

                    // From here the checks use the local name, so a ".pdf" appended above counts
                    // as a PDF.
                    fi = new FileInfo(fileDownlaodsName);
                    // With PDF chosen, "x.hwp" becomes "x.hwp.pdf", and the HWP file is deleted
                    // only when that save succeeds. The open format is the extension in capitals
                    // without its dot, such as "HWP" or "HWPX".
                    if (_frmSelectFormat.checkBoxX_PDF.Checked && (fi.Extension.ToLower() == ".hwp" || fi.Extension.ToLower() == ".hwpx"))
                    {
                        axHwpCtrl_jun.Open(fileDownlaodsName, fi.Extension.ToUpper().Substring(1), "");

                        if (axHwpCtrl_jun.SaveAs(fileDownlaodsName + ".pdf", "PDF", ""))
                        {
                            axHwpCtrl_jun.Clear("1");
                            File.Delete(fileDownlaodsName);
                        }
                        if (clsDef.DRM)
                        {
                            cComm.encryption(fileDownlaodsName + ".pdf");
                        }
                    }
                    else
                    {
                        if (clsDef.DRM)
                        {
                            // In a combined run, HWP and HWPX files are not encrypted here because
                            // SumFile2 still has to open them; every other file is.
                            if (!_frmSelectFormat.checkBoxX_TotalOneFile.Checked || (fi.Extension.ToLower() != ".hwp" && fi.Extension.ToLower() != ".hwpx"))
                            {
                                cComm.encryption(fileDownlaodsName);
                            }
                        }//drm
                    }

                    // Both lists get "<bookId>_<row index>:<folder>:<name>" for each row, before
                    // the download result is checked.
                    LogWrite4Ok(_sOklistFile, fileid + ":" + _sFolderPath + ":" + docSaveFileName);
                    LogWrite4Ok(_sumList, fileid + ":" + _sFolderPath + ":" + docSaveFileName);


                    // An empty name returned by the download call marks a failed download, which
                    // is logged with the book id and state-history id.
                    if (arrFileDownlaodsName[i] == "")
                    {
                        string sError = string.Format("{0} 규정 (비정형문서)bookid={2},sStateHistoryId={3} -> {1} :::: 첨부파일 다운로드 오류.", docSaveFileName, arrFile[1, i], bookId, sStateHistoryId);
                        LogWrite(_sLogFile, sError);
                    }
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "fileDownload4NoForm_new");
            }

        }
        private bool sumHwpFile(string sJunSave)
        {
            return true;
        }

        private bool sumHwpFile(string sJunSave, IHwpObject axHwpCtrl_TOT, IHwpObject axHwpCtrl_jun)
        {
            return true;
        }

        private void create_axHwpCtrl1()
        {

        }

        /// <summary>
        /// Appends one UTF-8 line, creating the file when it is missing; an empty path writes
        /// nothing. Each call opens and closes the file.
        /// </summary>
        private void LogWrite(string logFile, string msg)
        {
            if (logFile == "") return;
            FileStream fs4 = new FileStream(logFile, FileMode.Append, FileAccess.Write);
            StreamWriter writer4 = new StreamWriter(fs4, Encoding.UTF8);
            writer4.WriteLine(msg);
            writer4.Close();
            fs4.Close();
        }

        /// <summary>
        /// Works like LogWrite but ends the line with a comma.
        /// </summary>
        private void LogWrite4Ok(string logFile, string msg)
        {
            if (logFile == "") return;
            FileStream fs4 = new FileStream(logFile, FileMode.Append, FileAccess.Write);
            StreamWriter writer4 = new StreamWriter(fs4, Encoding.UTF8);
            writer4.WriteLine(msg + ",");
            writer4.Close();
            fs4.Close();
        }


        /// <summary>
        /// Creates an empty "&lt;date&gt;.log" in the folder, replacing any file already there, and
        /// returns its full path. On failure it shows the error and returns an empty string, which
        /// makes LogWrite skip writing.
        /// </summary>
        private string makeLogFile(string LogFolder)
        {
            try
            {
                string sDay = cComm.GetSysDate();
                string sLogFile = osPath(string.Format("{0}\\{1}.log", LogFolder, sDay));
                FileInfo logFilename = new FileInfo(sLogFile);

                if (logFilename.Exists)
                {
                    logFilename.Delete();
                }

                FileStream fs1 = logFilename.Create();
                fs1.Close();
                return logFilename.FullName;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Recreates the file empty and returns its full path, or returns an empty string on any
        /// failure without a message.
        /// </summary>
        private string makeLogFile4Ok(string LogFile)
        {
            try
            {
                FileInfo fi = new FileInfo(LogFile);
                if (fi.Exists)
                {
                    fi.Delete();
                }

                FileStream fs1 = fi.Create();
                fs1.Close();
                return fi.FullName;
            }
            catch
            {
                return string.Empty;
            }
        }


        //작업 완료후.. 혹시 남아있을지 모르는 임시 파일폴더를 지운다.
        private void FrmDownLaw_FormClosing(object sender, FormClosingEventArgs e)
        {
            cComm.deleteFolder("TmpPath");
        }

        /// <summary>
        /// Only sets _bStop after the user confirms; start notices it before the next download, and
        /// files already written stay usable.
        /// </summary>
        private void buttonX1_Click_1(object sender, EventArgs e)
        {
            if (cComm.ynMsg("작업을 중지 하시겠습니까?\r\r중지 하셔도 지금까지 작업한 파일은 사용하실 수 있습니다.", "작업 중지"))
            {
                _bStop = true;
            }
        }

        /// <summary>
        /// Deletes every file in the tree except the one whose full path equals sumFileName, then
        /// deletes each subfolder after emptying it. Any error ends the walk silently; for example,
        /// a subfolder still holding the kept file cannot be deleted, and the exception stops the
        /// rest.
        /// </summary>
        internal void deleteWorkFolder(string folderName, string sumFileName)
        {
            try
            {
                string[] filePaths = System.IO.Directory.GetFiles(folderName);
                foreach (string filePath in filePaths)
                {
                    FileInfo f1 = new FileInfo(filePath);
                    if (f1.FullName != sumFileName) System.IO.File.Delete(filePath);

                }

                string[] folderPaths = System.IO.Directory.GetDirectories(folderName);
                foreach (string folderPath in folderPaths)
                {
                    deleteWorkFolder(folderPath, sumFileName);
                    System.IO.Directory.Delete(folderPath);
                }
            }
            catch (Exception)
            {

            }
        }

        private void panelEx3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends each HWP and HWPX file under folderName to axHwpCtrl_SUM: first the folder's own
        /// files in name order, then each subfolder recursively in creation-time order, which
        /// follows the order in which start created them for the id list. Each file is opened in
        /// axHwpCtrl_jun, appended, cleared from the control and, unless clsDef.debug is set,
        /// deleted from disk. Emptied subfolders are removed, and folders with files left are
        /// listed in sumList.txt.
        /// </summary>
        internal void SumFile2(string folderName, IHwpObject axHwpCtrl_SUM, IHwpObject axHwpCtrl_jun)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(folderName);

                FileInfo[] files = di.GetFiles().OrderBy(p => p.Name).ToArray();
                foreach (FileInfo fi in files)
                {
                    if (fi.Extension.ToLower() == ".hwp" || fi.Extension.ToLower() == ".hwpx")
                    {
                        progressBarX_cur.Value = progressBarX_cur.Value + 1;
                        progressBarX_cur.Refresh();
                        string processInfo = string.Format("{0}/{1}", progressBarX_cur.Value.ToString(), progressBarX_cur.Maximum.ToString());
                        labelItem1.Text = "전체 파일 합 하는중 " + processInfo;
                        labelItem1.Refresh();

                        bool sumResult = false;


                        try
                        {
                            bool convResult = axHwpCtrl_jun.Open(fi.FullName, fi.FullName.saveExtension(), clsWin.versionwarning);

                            if (_bFirstSum)
                            {
                                sumResult = _frmHwpFunc.appendHwp(axHwpCtrl_SUM, axHwpCtrl_jun, 0);
                            }
                            else
                            {
                                sumResult = _frmHwpFunc.appendHwp(axHwpCtrl_SUM, axHwpCtrl_jun, 0);
                            }

                            // The file is deleted even when appendHwp returned false, as long as
                            // nothing threw before this point.
                            axHwpCtrl_jun.Clear("1");
                            try
                            {
                                if (!clsDef.debug)
                                {
                                    System.IO.File.Delete(fi.FullName);
                                }
                            }
                            catch
                            {

                            }
                        }
                        catch (Exception)
                        {
                            LogWrite4Ok(_sumList, "합하지 못한 파일 : " + fi.FullName);
                        }


                        // A successful append clears _bFirstSum and lists the file. A failed
                        // append lists it as "합하지 못한 파일"; when an exception was thrown, that line
                        // is written twice, once by the catch and once here.
                        if (sumResult)
                        {
                            _bFirstSum = false;
                            LogWrite4Ok(_sumList, fi.FullName);
                        }
                        else
                        {
                            LogWrite4Ok(_sumList, "합하지 못한 파일 : " + fi.FullName);
                        }
                    }
                }

                DirectoryInfo[] directorys = di.GetDirectories().OrderBy(p => p.CreationTime).ToArray();
                foreach (DirectoryInfo directory in directorys)
                {
                    SumFile2(directory.FullName, axHwpCtrl_SUM, axHwpCtrl_jun);

                    string[] filePaths = System.IO.Directory.GetFiles(directory.FullName, "*.*", SearchOption.AllDirectories);

                    // GetFiles with AllDirectories counts files in nested folders too, so a folder
                    // is deleted only when no file remains anywhere below it.
                    if (filePaths.Length < 1)
                    {
                        //빈 폴더 삭제
                        System.IO.Directory.Delete(directory.FullName);
                    }
                    else
                    {
                        LogWrite4Ok(_sumList, "파일 남아있는 폴더 : " + directory.FullName);
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same setup as the Shown handler, run on the worker thread when RunWorkerAsync is used.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (clsWin.hwpAutomation)
            {
                axHwpCtrl1_auto = clsWin.initHwp(0);
                axHwpCtrl_jun_auto = clsWin.initHwp(0);
                axHwpCtrl_TOT_auto = clsWin.initHwp(0);
                start(axHwpCtrl1_auto, axHwpCtrl_jun_auto, axHwpCtrl_TOT_auto);
            }

        }

        /// <summary>
        /// Runs after DoWork finishes: with _fromPrtMokcha the form closes, otherwise KillProgram
        /// receives this form.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (_fromPrtMokcha)
            {
                this.Close();
            }
            else
            {
                cComm.KillProgram(this);
            }
        }

        /// <summary>
        /// Inserts a one-cell table named "Mokcha" at the start of the document, as wide as
        /// getPageWidth reports and 1000 units high, with all borders set to 0, then moves to the
        /// last page so appending continues after it. pos receives the caret position inside the
        /// table, though start overwrites it with the end-of-template position before merging.
        /// Returns false when the table cannot be created or an exception occurs.
        /// </summary>
        private bool MokchaTable(IHwpObject axHwpCtrl_0, ref clsCommon.pos pos)
        {
            try
            {
                _frmHwpFunc.hwpMoveFirstPageCaret(axHwpCtrl_0);
                //목차 테이블
                int width = _frmHwpFunc.getPageWidth(axHwpCtrl_0, true);
                int mokchaTableMargin = width;
                int[] colSize = new int[] { mokchaTableMargin };
                int[] rowSize = new int[] { 1000 };
                if (_frmHwpFunc.TableCreate("Mokcha", colSize, rowSize, axHwpCtrl_0, true))
                {
                    _frmHwpFunc.hwpBorderSetting(axHwpCtrl_0, 0, 0, 0, 0);
                    _frmHwpFunc.hwpGetPos(axHwpCtrl_0, ref pos, false);
                    _frmHwpFunc.hwpAlign(axHwpCtrl_0, 3, pos);
                    _frmHwpFunc.hwpMoveLastPage(axHwpCtrl_0);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "MokchaTable");
                return false;
            }
        }
    }

}
