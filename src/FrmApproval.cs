/*
 * Builds one approval PDF for the record named by clsDef.BookInfo.stateHistoryId, then exits the
 * whole application without user input. On Shown the form clears the approval folder, and start
 * uses canSinGu on the record's XML to choose the SIN path (downSin) or the JUN path (downJun).
 * Each path uses a PDF already on the server, or converts a downloaded Word or HWP file, or
 * generates the text from law data through the TX and HWP helpers. start then appends "y" or "n"
 * to a text file named after the state history id. The hwp1 editor instance is created in start
 * and used by the down methods and the resize handler.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.IO;

using TXTextControl;

namespace AlveLix
{
    public partial class FrmApproval : Form
    {
        #region [Variable Member] 는 여기에!
        /// <summary>
        /// HWP automation instance docked inside panel1. It is null until start runs, and it is
        /// recreated whenever hwpAuto_isNull reports that its process id is gone.
        /// </summary>
        private clsWin.hwpAuto hwp1;    // hwp1 이 비어있거나, null인 경우에 활용

        clsCommon cComm = new clsCommon();
        clsGetXml cXml = new clsGetXml();
        clsHwpTXT _cHwpTXT = new clsHwpTXT();

        /// <summary>
        /// Assigned in FrmApproval_Load, not here. downJun and createSinHWP read it, which works
        /// because Load always runs before Shown.
        /// </summary>
        clsLaw _cLaw;

        /// <summary>
        /// Both helper forms receive the same book parameters in start before any down method calls
        /// them.
        /// </summary>
        FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();
        FrmTXTFunc _fTXTfunc = new FrmTXTFunc();
        #endregion

        public FrmApproval()
        {
            // The log markers on either side of InitializeComponent show whether creating the
            // controls completed.
            cComm.LogWrite(" - 007 - ");

            InitializeComponent();


            cComm.LogWrite(" - 008 - ");
        }

        #region 로드 메소드
        /// <summary>
        /// 폼 로드 메소드
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmApproval_Load(object sender, EventArgs e)
        {
            // Built with the form name. It must exist before start runs from the Shown handler.
            _cLaw = new clsLaw("FrmApproval");
        }
        #endregion

        #region 쉬운법령 문서 다운로드 메소드
        /// <summary>
        /// 심사파일 다운로드
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmApproval_Shown(object sender, EventArgs e)
        {
            // The form stays minimized because the work needs no user interaction.
            WindowState = FormWindowState.Minimized;

            // Saved in shared state and passed to ProcessEnd below.
            clsDef.winTitle = this.Text;


            // TMP 폴더 삭제
            cComm.deleteFolder("ApprovalPath");


            #region 문서다운로드 시작
            // start catches its own exceptions, so the shutdown below runs even when building the
            // document fails. If the folder cannot be created, start returns without writing a
            // result file.
            start();
            #endregion

            // Runs before Application.Exit. It receives the configured exe name, the window title
            // saved above and the debug host process name.
            cComm.ProcessEnd(clsDef.ProcessEndExe, clsDef.winTitle, System.Windows.Forms.Application.ProductName + ".vshost");

            Application.Exit();
        }

        private void start()
        {
            // Stays empty only on the folder-failure return. Every other way out of the try block
            // sets it to "Y" or "N".
            string sResultYN = string.Empty;
            try
            {
                // 2013.5.3  한/글오토메이션 추가
                if (hwp1 == null || clsWin.hwpAuto_isNull(hwp1.processId))
                {
                    // Creates the editor only once and docks it into panel1. Later calls reuse it
                    // while its process is still alive.
                    hwp1 = clsWin.hwpAuto_make();
                    clsWin.moveHwpToPanel(hwp1, panel1, true);
                }

                // createFolder returns "" on failure, which the next check tests.
                string getPath = cComm.createFolder("ApprovalPath");

                if (getPath == "")
                {
                    // Shows the configured path in the message and stops without writing a result
                    // file.
                    clsCommon.WMsg("다운받을 폴더 생성에 실패 했습니다!", cComm.getConfig("ApprovalPath"));
                    return;
                }

                // TXT_Func에 입력되는 변수
                _fTXTfunc.transParameter(clsDef.BookInfo.revCha
                    , clsDef.BookInfo.lawTitle
                    , clsDef.BookInfo.bookId
                    , clsDef.BookInfo.stateHistoryId
                    , clsDef.BookInfo.stateCd);

                // Hwp_Func에 입력되는 변수
                _frmHwpFunc.transParameter(clsDef.BookInfo.revCha
                    , clsDef.BookInfo.lawTitle
                    , clsDef.BookInfo.bookId
                    , clsDef.BookInfo.stateHistoryId
                    , clsDef.BookInfo.stateCd);


                // Fetches the record's XML as a stream and parses it. Here doc is used only to
                // choose the SIN or JUN path.
                string strXml = cComm.streamToStr(cXml.getAlveLix(clsDef.BookInfo.stateHistoryId));
                clsCommon.doc_root doc = cComm.getDocRoot(strXml);

                // 2014.5.7 신조서 제출의서 여부를 TX 구조 XML로 판단하도록 업데이트
                string returnMent;
                // canSinGu gets the parsed document and the revision number. The false flag and
                // the label are passed through unchanged.
                if (cComm.canSinGu(doc, clsDef.BookInfo.revCha, false, "신구조문대비표가"))
                {
                    returnMent = downSin(getPath);
                }
                else
                {
                    returnMent = downJun(getPath);
                }
                // Both down methods return "" on any failure. So an empty result becomes "N" and
                // any file path becomes "Y"; for example, the path "…\1234.pdf" gives "Y".
                sResultYN = returnMent == "" ? "N" : "Y";
            }
            catch (Exception)
            {
                // Errors from fetching or parsing the XML, or from creating the editor, also count
                // as failure.
                sResultYN = "N";
            }

            // 성공패스 처리
            makeResultFile(sResultYN);
        }

        /// <summary>
        /// Reads hwp1, so start must create the editor before this runs.
        /// </summary>
        private string downSin(string sPcPath)
        {
            return downSin(sPcPath, hwp1.axHwpCtrl1_auto);
        }
        /// <summary>
        /// Looks for the SIN document in three steps. First comes a PDF on the server, which is
        /// downloaded under the target name. Next comes any other SIN file on the server, which is
        /// downloaded and converted. Otherwise the text is generated from law data and merged with
        /// the attachment PDFs. Returns the PDF path, or "" when any step throws.
        /// </summary>
        private string downSin(string sPcPath, HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            try
            {
                // First lookup. An empty string means the server has no PDF for SIN.
                string sServerName = cComm.getServerFileName4Pdf(clsDef.BookInfo.stateHistoryId, "SIN");
                string filePath = string.Empty;
                string sPdfFile = string.Empty;
                // Temporary folder for intermediate files. The returned file is always placed
                // under sPcPath.
                string getPath = cComm.createFolder("TmpPath");   // TMP폴더를 만든다

                // 공포본 중 PDF가 있는가?
                if (sServerName.Equals(""))
                {
                    // Second lookup, for any SIN attachment stored for this record.
                    sServerName = cComm.getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId, "SIN");

                    // 첨부파일이 서버에 존재하는가?
                    if (sServerName.Equals(""))
                    {
                        bool hasByul = false;
                        // Shared state set before the document is generated. downJun sets "JUN" at
                        // the same point.
                        clsDef.filecd = "SIN";
                        bool isSucess = createSinHWP(textControl1, textControl2, axHwpCtrl1, hasByul);
                        // createSinHWP returns false on any failure, so this path gives "" and
                        // start records "N".
                        if (!isSucess) return "";


                        #region Pdf파일 만들기
                        if (hasByul)
                        {
                            // 별표 있음 - 별표+본문
                            sPdfFile = string.Format("{0}\\{1}_sin{2}", getPath, clsDef.BookInfo.stateHistoryId, ".hwp");
                            if (clsDef.HWPX && (clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010))
                            {
                                sPdfFile = string.Format("{0}\\{1}_sin{2}", getPath, clsDef.BookInfo.stateHistoryId, ".hwpx");
                            }
                            axHwpCtrl1.SaveAs(sPdfFile, System.IO.Path.GetExtension(sPdfFile).Substring(1).ToUpper(),"");
                        }
                        else
                        {
                            // 별표 없음 - 본문만 PDF파일 생성    
                            // HWP 문서(현재 연혁으호가 갖는 문서)를 pdf파일로 저장
                            sPdfFile = string.Format("{0}\\{1}_OnlySin.pdf", getPath, clsDef.BookInfo.stateHistoryId);
                            // The body is saved to PDF in the temporary folder first. The
                            // attachments are turned into their own PDFs next.
                            axHwpCtrl1.SaveAs(sPdfFile, "PDF","");

                            string strXml = cComm.streamToStr(cXml.getGAlveLix(clsDef.BookInfo.stateHistoryId));
                            clsCommon.doc_root doc = cComm.getDocRoot(strXml);
                            // append_Byul returns the attachment PDF names as a comma-separated
                            // list, which may be empty.
                            string byulFileNames = _fTXTfunc.append_Byul(doc.root, axHwpCtrl1, textControl1, textControl2, false);

                            // Merge할 PDF 파일 구성
                            byulFileNames = sPdfFile + "," + byulFileNames;
                            // The body is placed first so the merged file starts with it.
                            // RemoveEmptyEntries handles an empty attachment list: "a.pdf," splits
                            // into just ["a.pdf"].
                            string[] sfiles = byulFileNames.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                            
                            // 마지막 선택파일을 임시폴더에 남기므로 [ {연혁코드}.pdf ]로 다운로드 파일을 만들어 본다
                            // 파일 존재 여부를 검색하여 처리하는 루틴이 아니므로 문제 없음
                            string mergeTmpPath = string.Format("{0}\\{1}.pdf", sPcPath, clsDef.BookInfo.stateHistoryId);
                            // The merged output goes to sPcPath\{id}.pdf, and that becomes the
                            // returned path.
                            cComm.MergeDocuments(mergeTmpPath, sfiles);

                            sPdfFile = mergeTmpPath;
                        }
                        #endregion

                        

                        // Brings the panel holding the HWP window in front of the TX controls.
                        panel1.BringToFront();
                    }
                    else
                    {
                        #region 다른 신조서 파일이 있는 경우
                        // 다른 신조서 파일이 있는 경우

                        // Pdf파일 임시 생성
                        sPdfFile = string.Format("{0}\\{1}.pdf", sPcPath, clsDef.BookInfo.stateHistoryId);

                        // 서버파일 위치를 PC로 가져오기
                        string DownLoadPath = cComm.fileDownLoadToPc(sServerName);
                        // The file extension picks the converter below.
                        System.IO.FileInfo fInfo = new System.IO.FileInfo(DownLoadPath);


                        #region Pdf파일 변환하기
                        // The comparison ignores case because of ToLower; for example, "A.DOCX"
                        // takes the WordprocessingML branch.
                        if (fInfo.Extension.ToLower() == ".doc")
                        {
                            textControl1.Load(DownLoadPath, StreamType.MSWord);
                            textControl1.Save(sPdfFile, StreamType.AdobePDF);
                        }
                        else if (fInfo.Extension.ToLower() == ".docx")
                        {
                            textControl1.Load(DownLoadPath, StreamType.WordprocessingML);
                            textControl1.Save(sPdfFile, StreamType.AdobePDF);
                        }
                        else if (fInfo.Extension.ToLower() == ".hwp" || fInfo.Extension.ToLower() == ".hwpx")
                        {
                            axHwpCtrl1.Open(DownLoadPath);
                            axHwpCtrl1.SaveAs(sPdfFile, "PDF","");
                        }
                        #endregion
                        #endregion
                    }
                }
                else
                {
                    // Target name for the server PDF. The download helper's return value replaces
                    // it as the result.
                    sPdfFile = string.Format("{0}\\{1}.pdf", sPcPath, clsDef.BookInfo.stateHistoryId);
                    sPdfFile = cComm.fileDownLoadToPcName4Pdf(sServerName, sPdfFile);
                }
                // Path of the finished PDF. The catch below turns any exception into "".
                return sPdfFile;
            }
            catch
            {
                return "";
            }
        }

        private string downJun(string sPcPath)
        {
            // Reads hwp1, so start must create the editor before this runs.
            return downJun(sPcPath, hwp1.axHwpCtrl1_auto);
        }
        /// <summary>
        /// Builds the JUN document in two stages. First it gets the main PDF: a server PDF, a
        /// converted server file, or text generated from law data through junWord. Then it turns
        /// the attachments into PDFs and merges everything into sPcPath\{id}.pdf. Unlike downSin,
        /// the merge runs even when the server already has a PDF.
        /// </summary>
        private string downJun(string sPcPath, HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            // 선택한 문서 PC에 다운로드 하기
            try
            {
                // 첨부파일 PC에 저장받을 TMP폴더
                string getPath = cComm.createFolder("TmpPath");

                // First lookup. An empty string means the server has no PDF for JUN.
                string sServerName = cComm.getServerFileName4Pdf(clsDef.BookInfo.stateHistoryId, "JUN");
                string sPdfFile = string.Empty;
                string sJunPdfFile = string.Empty;

                #region 법령안 1단계 - 준조서
                // 공포본 중 PDF가 있는가?
                if (sServerName.Equals(""))
                {
                    // Second lookup, for any JUN attachment stored for this record.
                    sServerName = cComm.getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId, "JUN");

                    // 첨부파일이 서버에 존재하는가?
                    if (sServerName.Equals(""))
                    {
                        #region 참조한 준조서 파일이 있고 서버에 (자치입법_준조서, 자치입법_본문, 자치입법_공포)이 모두 없을 경우
                        // PdfMerge하기
                        clsDef.filecd = "JUN";
                        // junWord fills textControl1 from the law data string, and the next lines
                        // save it as PDF.
                        bool hasByul = _fTXTfunc.junWord(textControl1, _cLaw.dcLawToStr(), false);
                        sPdfFile = string.Format("{0}\\{1}_jun.pdf", getPath, clsDef.BookInfo.stateHistoryId);
                        textControl1.Save(sPdfFile, StreamType.AdobePDF);
                        #endregion
                    }
                    else
                    {
                        // The main PDF goes in the temporary folder because it is only one input
                        // to the merge below.
                        sPdfFile = string.Format("{0}\\{1}_jun.pdf", getPath, clsDef.BookInfo.stateHistoryId);

                        #region Pdf파일 변환하기
                        // 서버파일 위치를 PC로 가져오기
                        string DownLoadPath = cComm.fileDownLoadToPc(sServerName);
                        System.IO.FileInfo fInfo = new System.IO.FileInfo(DownLoadPath);

                        if (fInfo.Extension.ToLower() == ".doc")
                        {
                            textControl1.Load(DownLoadPath, StreamType.MSWord);
                            textControl1.Save(sPdfFile, StreamType.AdobePDF);
                        }
                        else if (fInfo.Extension.ToLower() == ".docx")
                        {
                            textControl1.Load(DownLoadPath, StreamType.WordprocessingML);
                            textControl1.Save(sPdfFile, StreamType.AdobePDF);
                        }
                        else if (fInfo.Extension.ToLower() == ".hwp" || fInfo.Extension.ToLower() == ".hwpx")
                        {
                            // The format argument comes from the extension; for example, ".hwpx"
                            // gives "HWPX".
                            axHwpCtrl1.Open(DownLoadPath, fInfo.Extension.Substring(1).ToUpper(), "");
                            axHwpCtrl1.SaveAs(sPdfFile, "PDF","");
                        }
                        #endregion
                    }
                }
                else
                {
                    #region 다른 공포본 파일이 있는 경우
                    // 다른 공포본 파일이 있는 경우
                    if (sServerName != "")
                    {
                        // The downloaded PDF becomes the first part of the merge.
                        sPdfFile = cComm.fileDownLoadToPc4Pdf(sServerName);
                    }
                    #endregion
                }
                #endregion

                #region 법령안 2단계 - 별표/서식 변환
                // The XML is fetched again here to find the attachments.
                string strXml = cComm.streamToStr(cXml.getAlveLix(clsDef.BookInfo.stateHistoryId));
                clsCommon.doc_root doc = cComm.getDocRoot(strXml);

                // 2014.3.25 별표/서식 API 통합으로 인하여 연혁코드로 일괄 찾는 것으로 변경
                // 2014.8.18 수정
                // 2014.9.18 별표, 서식 합치기 수정
                string byulFileNames = _fTXTfunc.append_Byul(doc.root, axHwpCtrl1, textControl1, textControl2);

                // Merge할 PDF 파일 구성
                byulFileNames = sPdfFile + "," + byulFileNames;
                // The main PDF comes first. For example, "t\1_jun.pdf" plus "b1.pdf,b2.pdf" gives
                // three files in that order.
                string[] sfiles = byulFileNames.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                #endregion


                // Same output name as downSin uses, so start receives one kind of path from either
                // method.
                string mergeTmpPath = string.Format("{0}\\{1}.pdf", sPcPath, clsDef.BookInfo.stateHistoryId);
                cComm.MergeDocuments(mergeTmpPath, sfiles);

                return mergeTmpPath;
            }
            catch
            {
                return "";
            }
        }

        // Sin을 TX -> HWP로 변환
        private bool createSinHWP(TXTextControl.TextControl TX_MAIN, TXTextControl.TextControl TX_TEMP, HwpObjectLib.IHwpObject HWP_MAIN, bool includeByul)
        {
            // The inner try returns false without a message when the HWP conversion fails. The
            // outer catch shows the exception before returning false.
            try
            {
                #region 신조서만들기
                // 신조서에 여백을 넣는 메소드
                if (!_fTXTfunc.sinWord(TX_MAIN, _cLaw.dcGLawToStr()))
                {
                    // If sinWord fails, the method stops before the HWP document is touched.
                    return false;
                }
                #endregion

                #region 한글각색
                // 한글 결과물 만들기
                try
                {
                    // TX신조서를 HWP신조서로 바꿈
                    // 전역 변수 에러 => 함수 사용
                    _cHwpTXT.changeTXTtoHWP(TX_MAIN, HWP_MAIN);

                    // 2013.2.26 준조서와 별지 연결 open 문제로 인해 hwp함수로만 추가(문제 시 개발자와 상의)
                    if (includeByul)
                        _frmHwpFunc.append_Byul(HWP_MAIN, null, TX_TEMP, clsLaw.dcGLaw.root);

                    // 커서 이동
                    _frmHwpFunc.hwpMoveFirstPageCaret(HWP_MAIN);
                    // Moves the caret to the first page and sets normal zoom before the caller
                    // saves the document.
                    _frmHwpFunc.hwpViewProperties(HWP_MAIN, "ViewZoomNormal");

                }
                catch
                {
                    return false;
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "createSinHWP");
                return false;
            }
        }

        /// <summary>
        /// Downloads FilePath + serverFileName into ApprovalPath as {id}_{filecd}{ext}. For
        /// example, "x/a.HWP" with id "12" and filecd "SIN" becomes ApprovalPath\12_sin.hwp.
        /// Returns that local path, or "" on error.
        /// </summary>
        public string fileDownLoadToPc(string serverFileName, string statehistoryId, string filecd)
        {
            // An empty name is returned unchanged, so the caller gets "" without any download
            // being tried.
            if (serverFileName == string.Empty) return serverFileName;

            string localFileName = string.Empty;

            // 서버파일 경로
            string webPath = cComm.getConfig("FilePath") + serverFileName;

            // 다운링크파일명: statehistoryId.hwp
            // 다운받을 파일명: 파일이름
            try
            {
                System.Net.WebClient wClient = new System.Net.WebClient();

                // PC에 저장할 경로
                string localPath = cComm.getConfig("ApprovalPath");

                // 서버에 저장되어있는 파일확장자 알아보기
                System.IO.FileInfo fInfo = new System.IO.FileInfo(serverFileName);

                // 파일을 다운로드 하기 위한 PC 경로 구성하기
                string ment = string.Format("{0}\\{1}_{2}{3}", localPath, statehistoryId, filecd.ToLower(), fInfo.Extension.ToLower());

                // 파일을 다운로드 한다.
                wClient.DownloadFile(webPath, ment);
                // Set only after DownloadFile returns, so a failed download leaves it empty.
                localFileName = ment;


            }
            catch (Exception ex)
            {
                // The message includes the full URL and the exception text.
                string ment2 = "파일다운로드 오류\n" + webPath + "\r\r" + ex.ToString();

                clsCommon.WMsg(ment2, "파일다운로드");
                localFileName = string.Empty;
            }

            return localFileName;
        }
        #endregion


        /// <summary>
        /// Appends the lowercased flag as one UTF-8 line to ApprovalPath\{id}.txt. FileMode.Append
        /// creates the file if it is missing, so repeated runs add lines. Any error is ignored.
        /// </summary>
        private void makeResultFile(string YN)
        {
            try
            {
                string path = cComm.getConfig("ApprovalPath");
                // Backslashes are changed to the platform separator, which leaves the path
                // unchanged on Windows.
                string resultPath = string.Format("{0}\\{1}{2}", path, clsDef.BookInfo.stateHistoryId, ".txt").Replace('\\', Path.DirectorySeparatorChar);

                System.IO.FileStream fs = new System.IO.FileStream(resultPath, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.UTF8);
                // "Y" is written as "y" and "N" as "n".
                sw.WriteLine(YN.ToLower());
                sw.Close();
                fs.Close();
            }
            catch
            {
            }
        }

        #region 종료
        private void FrmApproval_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposes the form's controls as it closes, releasing the TX controls.
            Dispose(true);
        }
        /// <summary>
        /// Called on every panel size change, including before start creates hwp1.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            // 2013.5.3  한/글오토메이션 추가
            clsWin.reSize2(hwp1, panel1);
        }
        #endregion

    }
}
