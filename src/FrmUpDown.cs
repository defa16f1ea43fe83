/*
 * Shows a small progress window that performs one HTTP transfer as soon as it appears and reports
 * the outcome through DialogResult. The caller sets the write-only properties (URL, method, form
 * values, file paths, the UPDOWN mode, and the MultiPart or SaveBy_HttpWebRequest flags) before
 * showing it, and the Shown handler picks a single route from them. The multipart and
 * HttpWebRequest-style routes run synchronously on the UI thread and post XML taken from the form
 * values. The other routes start a WebClient async call. Its progress events move the bar, and its
 * completion handler stores any downloaded string, bytes or stream, disposes the client and closes
 * the form. Every route ends by setting DialogResult to OK or Cancel and closing, and downloaded
 * data is read back afterwards through the DOWN* getters.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Net.Http;

namespace AlveLix
{
    /// <summary>
    /// 데이터 전송용 프로그래스바
    /// </summary>
    public class FrmUpDown : DevComponents.DotNetBar.Office2007Form
    {
        #region ▩ 전역변수

        /// <summary>
        /// 다운로드 클래스 선언
        /// </summary>
        private WebClient _wc;

        /// <summary>
        /// 체크 변수
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// 넘기는 변수개체
        /// </summary>
        private NameValueCollection _myNameValueCollection;

        /// <summary>
        /// 넘기는 내용타입
        /// </summary>
        private string _contentType = string.Empty;

        /// <summary>
        /// 넘길 주소
        /// </summary>
        private string _URL = string.Empty;

        /// <summary>
        /// 넘기는 방법
        /// </summary>
        private string _METHOD = string.Empty;

        /// <summary>
        /// 다운로드할 PC파일명
        /// </summary>
        private string _PCFILENAME;

        /// <summary>
        /// 다운로드할 서버파일명
        /// </summary>
        private string _SVRFILENAME;

        /// <summary>
        /// 업로드이냐, 다운로드이냐
        /// </summary>
        private string _UPDOWN;

        /// <summary>
        /// 다운로드 파일명
        /// </summary>
        private string _DOWNFILE;

        /// <summary>
        /// 다운로드 string
        /// </summary>
        private string _DOWNSTRING;

        /// <summary>
        /// 다운로드 byte[]
        /// </summary>
        private byte[] _DOWNBYTE;

        /// <summary>
        /// 다운로드 Stream
        /// </summary>
        private Stream _DOWNSTREAM;

        /// <summary>
        /// 메세지박싱
        /// </summary>
        private bool _MSG = true;

        /// <summary>
        /// Xml, Gxml _myNameValueCollection에 담아서 보내는 경우
        /// _SaveBy_HttpWebRequest = true 로 수정하고 HttpWebRequest 사용
        /// </summary>
        private bool _SaveBy_HttpWebRequest = false;

        /// <summary>
        /// FrmUpDown이 함수를 호출하기 위해!!!
        /// </summary>
        private FrmRe _fMain;

        /// <summary>
        /// cComm is used only for its LogWrite calls, which trace each stage of the multipart
        /// upload with numbered markers.
        /// </summary>
        clsCommon cComm = new clsCommon();

        /// <summary>
        /// The bar is driven two ways: the multipart and HttpWebRequest routes set fixed steps (30,
        /// 50, 60, 70, 99), while the WebClient routes copy the percentage from progress events.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        /// <summary>
        /// label1 shows the current percentage number just left of label2's fixed "%" sign, and
        /// several completion handlers overwrite it with "completed".
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// label3 is cleared on load and is set to "completed" only by the value-upload completion
        /// handler.
        /// </summary>
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Holds designer-created components and is disposed in Dispose when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region ▩ 생성자
        /// <summary>
        /// The constructor only builds the controls and no transfer starts until the form is shown,
        /// so every setter has to be called before Show or ShowDialog.
        /// </summary>
        public FrmUpDown()
        {
            InitializeComponent();
        }
        #endregion

        #region ▩ 초기 로드 & 종료 이벤트 : FrmDownUp_Load / FrmDownUp_Shown
        
        #region ☆ 폼 로드(FrmUpDown_Load)
        /// <summary>
        /// 폼 로드(FrmUpDown_Load)
        /// </summary>
        /// <param name="sender">개체</param>
        /// <param name="e">이벤트</param>
        private void FrmUpDown_Load(object sender, EventArgs e)
        {
            this.label3.Text = "";
            // Lets the cleared label and the initial layout repaint before the Shown handler
            // begins work that may block the UI thread.
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion

        #region ☆ 폼 활성화(FrmUpDown_Shown)
        /// <summary>
        /// 폼 활성화(FrmUpDown_Shown)
        /// </summary>
        /// <param name="sender">개체</param>
        /// <param name="e">이벤트</param>
        private void FrmUpDown_Shown(object sender, EventArgs e)
        {
            // Pumping messages here lets the new window paint before any work starts, because the
            // multipart and HttpWebRequest routes hold the UI thread until they finish.
            System.Windows.Forms.Application.DoEvents();

            // The order of checks decides the route: MultiPart wins over SaveBy_HttpWebRequest,
            // and both win over UPDOWN. For example, with MultiPart true and UPDOWN set to
            // fileDownload, only the multipart upload runs. If neither flag is set and UPDOWN
            // matches none of the constants, no branch runs and the form stays open with nothing
            // in progress.
            if (_MultiPart)
            {
                label1.Text = "30";
                // The bar jumps to a fixed 30 because this synchronous route raises no progress
                // events of its own.
                progressBarX1.Value = 30;
                System.Windows.Forms.Application.DoEvents();
                // fileUploadByMultiPart sets DialogResult and closes the form itself, so Shown has
                // nothing left to do after it.
                fileUploadByMultiPart();
            }
            else
            if (_SaveBy_HttpWebRequest)
            {
                label1.Text = "30";
                progressBarX1.Value = 30;
                System.Windows.Forms.Application.DoEvents();
                // This route also ends by closing the form, with OK unless an exception is thrown.
                strUploadByHttpWebRequest();
            }
            else
            if (_UPDOWN == clsDef.UPDOWN.fileDownload)
            {
                // Each WebClient route returns right after starting its request, and the form
                // stays open until the matching completion handler closes it.
                fileDownloadAsync();
            }
            else
            if (_UPDOWN == clsDef.UPDOWN.fileUpload)
            {
                fileUploadAsync();
            }
            else
                if (_UPDOWN == clsDef.UPDOWN.strUpload)
                {
                    strUploadAsync();
                }
            else
            if (_UPDOWN == clsDef.UPDOWN.strDownload)
            {
                strDownloadAsync();
            }
            else
            if (_UPDOWN == clsDef.UPDOWN.byteDownload)
            {
                byteDownloadAsync();
            }
            else
            if (_UPDOWN == clsDef.UPDOWN.streamDownload)
            {
                // Unlike the other downloads, this route hands back an open stream instead of a
                // buffered result.
                streamDownloadAsync();
            }
        }
        #endregion
        #endregion

        #region ▩ 기타 이벤트 : fileUploadByMultiPart
        /// <summary>
        /// multipart/form-data;
        /// </summary>
        private void fileUploadByMultiPart()
        {
            // Holds the message from a failed file write. A write failure cancels the dialog
            // before anything is uploaded.
            string ex0s="";

            try
            {
                // Marks the start of the numbered log trail that the later LogWrite calls
                // continue.
                cComm.LogWrite(" - 0001 - fileUploadByMultiPart 시작 ");

                // Both files go into the velvetix\xml folder on the drive given by clsDef. An
                // existing file with the same name is overwritten.
                string xmlBFileName = Path.Combine(string.Format(@"{0}\mten\xml", clsDef.velvetixDrive), $"{clsDef.BookInfo.stateHistoryId}B.XML");
                // Both names share the stateHistoryId from clsDef.BookInfo and differ only by the
                // B or G suffix, so an id of 17 gives 17B.XML and 17G.XML.
                string xmlGFileName = Path.Combine(string.Format(@"{0}\mten\xml", clsDef.velvetixDrive), $"{clsDef.BookInfo.stateHistoryId}G.XML");

                // Both sizes stay 0 until both files are written. They are then read back from
                // disk and sent as the filebsize and filegsize fields.
                long sizeb = 0;
                long sizeg = 0;

                try
                {
                    // UTF8Encoding(false) writes no byte order mark, so the file begins with the
                    // XML text itself and its length excludes the three BOM bytes.
                    var encoding = new UTF8Encoding(false);

                    // Only the BUD and STU sites get UTF-8, and every other site writes the same
                    // text in euc-kr. The choice changes the byte counts sent later: a Hangul
                    // syllable takes 3 bytes in UTF-8 but 2 in euc-kr, so 1,000 syllables come to
                    // about 3,000 versus 2,000 bytes.
                    if (clsDef.site == clsDef.SiteList.BUD ||
                        clsDef.site == clsDef.SiteList.STU)
                    {
                        File.WriteAllText(xmlBFileName, this._myNameValueCollection.Get("Xml"), encoding);
                    }
                    else
                    {
                        // If the euc-kr code page is not available to the runtime, GetEncoding
                        // throws and the catch below cancels the dialog before any upload.
                        File.WriteAllText(xmlBFileName, this._myNameValueCollection.Get("Xml"),
                        System.Text.Encoding.GetEncoding("euc-kr"));
                    }

                    // 50 marks that the B file is on disk.
                    label1.Text = "50";
                    progressBarX1.Value = 50;
                    System.Windows.Forms.Application.DoEvents();

                    cComm.LogWrite(" - 0002 -bxml 생성 " + xmlBFileName + " 파일생성");

                    if (clsDef.site == clsDef.SiteList.BUD ||
                                clsDef.site == clsDef.SiteList.STU)
                    {
                        File.WriteAllText(xmlGFileName, this._myNameValueCollection.Get("Gxml"), encoding);
                    }
                    else
                    {
                        File.WriteAllText(xmlGFileName, this._myNameValueCollection.Get("Gxml"),
                        System.Text.Encoding.GetEncoding("euc-kr"));
                    }

                    cComm.LogWrite(" - 0002 -gxml 생성 " + xmlGFileName + " 파일생성");

                    // The lengths are read only after both writes return and a one-second pause
                    // has passed. They are on-disk byte counts in the chosen encoding, not string
                    // lengths.
                    System.Threading.Thread.Sleep(1000);
                    FileInfo finfo = new FileInfo(xmlBFileName);
                    sizeb = finfo.Length;
                    finfo = new FileInfo(xmlGFileName);
                    sizeg = finfo.Length;
                }
                catch (Exception ex0)
                {
                    // If writing fails, nothing is uploaded: a half-written or older file must not
                    // be sent as the saved document.
                    ex0s = $"0005 fileUploadByMultiPart 파일생성 ex0.tostring = \r{ex0.ToString()}";
                    cComm.LogWrite(ex0s);
                    MessageBox.Show(ex0s, "0005 fileUploadByMultiPart 파일생성");
                    // Closing here and returning skips both the upload and the Close at the end of
                    // the method.
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }



                label1.Text = "70";
                progressBarX1.Value = 70;
                System.Windows.Forms.Application.DoEvents();


                // The target URL is logged before the request, so a failing call can be matched
                // with its endpoint in the log.
                cComm.LogWrite(" - 0004 _URL호출전 " + _URL + " _URL호출전");

                // A new HttpClient is created for each call, and its timeout is raised below from
                // the 100-second default.
                HttpClient wc = new System.Net.Http.HttpClient();

                string url = _URL;
                // The body carries four text fields (metaXml, allrevyn, filebsize, filegsize) and
                // two file parts named fileb and fileg.
                var formData = new MultipartFormDataContent();
                              
                // Both files are reopened by path, so they must still exist. If either is missing,
                // File.Open throws and the outer catch cancels.
                var fileStreamB = new StreamContent(System.IO.File.Open(xmlBFileName, FileMode.Open));
                var fileStreamG = new StreamContent(System.IO.File.Open(xmlGFileName, FileMode.Open));

                // Get returns null for a missing key and StringContent rejects null text by
                // throwing, so a caller that omits metaXml or allrevyn ends up in the outer catch
                // with Cancel.
                formData.Add(new StringContent(this._myNameValueCollection.Get("metaXml")), "metaXml");
                formData.Add(new StringContent(this._myNameValueCollection.Get("allrevyn")), "allrevyn");
                // The sizes go as decimal text, so a 2,048-byte B file sends "2048".
                formData.Add(new StringContent(sizeb.ToString()), "filebsize");
                formData.Add(new StringContent(sizeg.ToString()), "filegsize");

                // Each file part gets its own Content-Type and a Content-Disposition that names
                // the field and uses the full local path as the filename.
                fileStreamB.Headers.Add("Content-Type", "multipart/form-data");
                fileStreamB.Headers.Add("Content-Disposition", "form-data; name=\"fileb\"; filename=\"" + xmlBFileName + "\"");
                formData.Add(fileStreamB, "fileb", xmlBFileName);

                fileStreamG.Headers.Add("Content-Type", "multipart/form-data");
                fileStreamG.Headers.Add("Content-Disposition", "form-data; name=\"fileg\"; filename=\"" + xmlGFileName + "\"");
                formData.Add(fileStreamG, "fileg", xmlGFileName);

                // Fifteen minutes allows for large XML uploads. A request that runs longer throws,
                // and the outer catch handles it.
                wc.Timeout = new TimeSpan(0, 15, 0); //20231213 타임아웃 15분
                HttpResponseMessage response;
                string result2;
                try
                {
                    // .Result blocks the UI thread until the full response arrives. Network errors
                    // and timeouts surface as exceptions for the outer catch.
                    response = wc.PostAsync(url, formData).Result;

                    cComm.LogWrite(" - 0005 weblinkUrlL호출후 " + url + " weblinkUrl호출후");

                    result2 = response.Content.ReadAsStringAsync().Result.Trim();
                }
                finally
                {
                    // Disposing the multipart content also disposes the two StreamContent parts
                    // and the file streams they wrap, whether or not the request succeeded, so the
                    // files are released for the next save.
                    formData.Dispose();
                }

                cComm.LogWrite(" - 0005 weblinkUrlL호출후 result2.ToString() = " + result2.ToString() + " result2.ToString()");

                label1.Text = "100";
                // The bar is set to 99 and the label to 100 before the result is judged, whatever
                // the outcome.
                progressBarX1.Value = 99;
                System.Windows.Forms.Application.DoEvents();


                // On the MIDELIX site, a body of "N" counts as a failed save even when the HTTP
                // status is 200. The check ignores case and surrounding whitespace.
                if (clsDef.site == clsDef.SiteList.MIDELIX && result2.ToUpper() == "N")
                {
                    clsCommon.WMsg("일시적오류로 DB저장에 실패했습니다.\r\r다시 저장버튼을 클릭해 주세요!", "fileUploadByMultiPart");
                    this.DialogResult = DialogResult.Cancel;

                }
                else if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    clsCommon.WMsg("DB저장에 오류가 발생했습니다.\r다시 저장버튼을 클릭해 주세요\r문제가 계속될 시 관리자에게 연락하세요!" + response.StatusCode.ToString(), "fileUploadByMultiPart");
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    // OK is set only when the status is 200 and, on MIDELIX, the body is not "N".
                    // The body is not examined otherwise.
                    this.DialogResult = DialogResult.OK;
                }



            }
            catch (Exception ex)
            {
                // Covers the request, timeout and response errors. It shows the full exception
                // text whatever MSG is set to.
                var errmsg = $"006 fileUploadByMultiPart ex.tostring = \r{ex.ToString()}";

                cComm.LogWrite(errmsg);
                MessageBox.Show(errmsg, "006 fileUploadByMultiPart");

                DialogResult = DialogResult.Cancel;
            }



            // Reached on success and on any failure after the files were written, because a write
            // failure has already returned.
            Close();
        }
        #endregion

        #region ▩ 기타 이벤트 : fileDownloadAsync / _wc_DownloadFileCompleted
        /// <summary>
        /// 파일(다운로드)
        /// </summary>
        private void fileDownloadAsync()
        {
            // Each call creates a fresh WebClient in _wc, and the completion handler disposes it.
            _wc = new WebClient();

            // _isBusy is set true after a request starts and false in the completion handler.
            // While it is true, this call only calls CancelAsync and starts nothing.
            if (_isBusy)
            {
                _wc.CancelAsync();
            }
            else
            {
                try
                {
                    Uri uri = new Uri(_URL);
                    // The handlers are attached before the request starts, so no progress or
                    // completion event is missed.
                    _wc.DownloadFileCompleted += new AsyncCompletedEventHandler(_wc_DownloadFileCompleted);
                    _wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(_wc_DownloadProgressChanged);
                    _wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    ServicePoint sp = ServicePointManager.FindServicePoint(uri);
                    // These ServicePointManager settings are process-wide, so they also apply to
                    // later connections made anywhere in the program, which then allow TLS 1.0,
                    // 1.1 and 1.2.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                           | SecurityProtocolType.Tls11
                                                           | SecurityProtocolType.Tls12;

                    // The form values travel as query-string parameters on the URL. A null
                    // collection makes Add throw ArgumentNullException, and the catch turns that
                    // into Cancel.
                    _wc.QueryString.Add(_myNameValueCollection);
                    // With Proxy set to null, the request goes straight to the server and ignores
                    // any configured proxy.
                    _wc.Proxy = null;

                    // Any earlier file at _PCFILENAME is deleted before the download starts. If
                    // the delete throws, the catch cancels without contacting the server.
                    if (File.Exists(_PCFILENAME)) File.Delete(_PCFILENAME);

                    // The call returns at once. Because it starts on the UI thread, its events
                    // come back on that thread, so the handlers can update controls directly.
                    _wc.DownloadFileAsync(uri, _PCFILENAME);


                    this._isBusy = true;
                }
                catch (Exception ex)
                {
                    // With _MSG false the message is skipped, but the dialog still cancels.
                    if(_MSG)
                        clsCommon.WMsg("다운로드가 실패하였습니다.\r관리자에게 문의 하세요!\r" + _SVRFILENAME + "\r" + ex.ToString(), "fileDownLoadAsync");
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
        }

        /// <summary>
        /// 파일(다운로드) 완료시점(_wc_DownloadFileCompleted)
        /// </summary>
        /// <param name="sender">개체</param>
        /// <param name="e">이벤트</param>
        private void _wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The busy flag is cleared first, so it is reset whether the download failed or
            // succeeded.
            this._isBusy = false;

            // e.Error carries network failures and also HTTP error statuses, which WebClient
            // reports as a WebException.
            if (e.Error != null)
            {
                if(_MSG)
                    clsCommon.WMsg("다운로드가 실패하였습니다.\r관리자에게 문의 하세요!\r" + e.Error.Message.ToString(), "_wc_DownloadFileCompleted");
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // label2, which normally shows "%", becomes "completed" here.
                label2.Text = "completed";
                DialogResult = DialogResult.OK;
            }

            // The client is disposed before closing, and the next transfer creates a new one.
            _wc.Dispose();
            Close();
        }
        #endregion

        #region ▩ 기타 이벤트 : fileUploadAsync / _wc_UploadFileCompleted
        /// <summary>
        /// 파일(업로드)
        /// </summary>
        private void fileUploadAsync()
        {
            _wc = new WebClient();

            if (_isBusy)
            {
                _wc.CancelAsync();
            }
            else
            {
                try
                {
                    Uri uri = new Uri(_URL);
                    _wc.UploadFileCompleted += new UploadFileCompletedEventHandler(_wc_UploadFileCompleted);
                    _wc.UploadProgressChanged += new UploadProgressChangedEventHandler(_wc_UploadProgressChanged);
                    _wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    ServicePoint sp = ServicePointManager.FindServicePoint(uri);

                    // The form values go on the query string, while the file itself forms the
                    // request body.
                    _wc.QueryString.Add(_myNameValueCollection);

                    // _METHOD supplies the HTTP verb for the upload of the file at _PCFILENAME.
                    _wc.UploadFileAsync(uri, _METHOD, _PCFILENAME);
                    this._isBusy = true;
                }
                catch (Exception ex)
                {
                    string msg = $"저장에 실패하였습니다.\r관리자에게 문의 하세요!\r{_URL}\r{ex.ToString()}";
                    // On the BELRELIA site, the URL and exception text are left out of the message
                    // shown to the user.
                    if (clsDef.site == clsDef.SiteList.BELRELIA) msg = "저장에 실패하였습니다.\r관리자에게 문의 하세요!";

                    if (_MSG)
                        clsCommon.WMsg(msg, "fileUploadAsync");
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
        }

        /// <summary>
        /// 파일(업로드) 완료시점(_wc_UploadFileCompleted)
        /// </summary>
        /// <param name="sender">개체</param>
        /// <param name="e">이벤트</param>
        private void _wc_UploadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            this._isBusy = false;

            if (e.Error != null)
            {
                if (_MSG)
                    clsCommon.WMsg("파일업로드에 실패하였습니다.\r관리자에게 문의 하세요!\r" + e.Error.Message.ToString(), "_wc_UploadFileCompleted");
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Success replaces the percentage in label1 with "completed", and DoEvents
                // repaints it before the form closes.
                label1.Text = "completed";
                System.Windows.Forms.Application.DoEvents();
                DialogResult = DialogResult.OK;
            }

            _wc.Dispose();
            Close();
        }
        #endregion

        #region ▩ 기타 이벤트 : strDownloadAsync / _wc_DownloadStringCompleted
        /// <summary>
        /// 스트링 다운로드(strDownloadAsync)
        /// </summary>
        private void strDownloadAsync()
        {
            _wc = new WebClient();

            if (_isBusy)
            {
                _wc.CancelAsync();
            }
            else
            {
                try
                {
                    Uri uri = new Uri(_URL);
                    _wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(_wc_DownloadStringCompleted);
                    _wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(_wc_DownloadProgressChanged);
                    _wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    ServicePoint sp = ServicePointManager.FindServicePoint(uri);

                    // As in the file download, the values are sent as query-string parameters.
                    _wc.QueryString.Add(_myNameValueCollection);
                    _wc.DownloadStringAsync(uri);
                    this._isBusy = true;
                }
                catch (Exception ex)
                {
                    // Unlike the other starters, this catch shows its message even when MSG is
                    // false.
                    string msg = $"저장에 실패하였습니다.\r관리자에게 문의 하세요!\r{_URL}\r{ex.ToString()}";
                    clsCommon.WMsg(msg, "strDownloadAsync");
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
        }

        /// <summary>
        /// 스트링 다운로드 완료시점(_wc_DownloadStringCompleted)
        /// </summary>
        /// <param name="sender">개체</param>
        /// <param name="e">이벤트</param>
        private void _wc_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            this._isBusy = false;

            if (e.Error != null)
            {
                if (_MSG)
                    clsCommon.WMsg("데이터 다운로드에 실패하였습니다.\r관리자에게 문의 하세요!\r" + e.Error.Message.ToString(), "_wc_DownloadStringCompleted");
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                label1.Text = "completed";
                System.Windows.Forms.Application.DoEvents();
                // _DOWNSTRING is replaced only on success, so DOWNSTRING is meaningful only when
                // DialogResult is OK.
                _DOWNSTRING = e.Result;
                DialogResult = DialogResult.OK;
            }
            _wc.Dispose();
            Close();
        }
        #endregion

        #region ▩ 기타 이벤트 : byteDownloadAsync / _wc_DownloadDataCompleted
        /// <summary>
        /// byte[] 다운로드(byteDownloadAsync)
        /// </summary>
        private void byteDownloadAsync()
        {
            _wc = new WebClient();

            if (_isBusy)
            {
                _wc.CancelAsync();
            }
            else
            {
                try
                {
                    Uri uri = new Uri(_URL);
                    _wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(_wc_DownloadDataCompleted);
                    _wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(_wc_DownloadProgressChanged);
                    _wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    ServicePoint sp = ServicePointManager.FindServicePoint(uri);

                    _wc.QueryString.Add(_myNameValueCollection);
                    // The whole response body is buffered in memory as one byte array.
                    _wc.DownloadDataAsync(uri);
                    this._isBusy = true;
                }
                catch (Exception ex)
                {
                    string msg = $"저장에 실패하였습니다.\r관리자에게 문의 하세요!\r{_URL}\r{ex.ToString()}";

                    if (_MSG)
                        clsCommon.WMsg(msg, "strDownloadAsync");
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
        }

        /// <summary>
        /// byte[] 다운로드 완료시점(_wc_DownloadDataCompleted)
        /// </summary>
        /// <param name="sender">개체</param>
        /// <param name="e">이벤트</param>
        private void _wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            this._isBusy = false;

            if (e.Error != null)
            {
                if (_MSG)
                    clsCommon.WMsg("데이터 다운로드에 실패하였습니다.\r관리자에게 문의 하세요!\r" + e.Error.Message.ToString(), "_wc_DownloadStringCompleted");
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                label1.Text = "completed";
                System.Windows.Forms.Application.DoEvents();
                // As with the string download, DOWNBYTE holds this result only when DialogResult
                // is OK.
                _DOWNBYTE = e.Result;
                DialogResult = DialogResult.OK;
            }
            _wc.Dispose();
            Close();
        }
        #endregion

        #region ▩ 기타 이벤트 : streamDownloadAsync / _wc_OpenReadCompleted
        /// <summary>
        /// Stream 다운로드(streamDownloadAsync)
        /// </summary>
        private void streamDownloadAsync()
        {
            _wc = new WebClient();

            if (_isBusy)
            {
                _wc.CancelAsync();
            }
            else
            {
                try
                {
                    Uri uri = new Uri(_URL);
                    _wc.OpenReadCompleted += new OpenReadCompletedEventHandler(_wc_OpenReadCompleted);
                    _wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(_wc_DownloadProgressChanged);
                    _wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    ServicePoint sp = ServicePointManager.FindServicePoint(uri);

                    _wc.QueryString.Add(_myNameValueCollection);
                    // The call completes once the response stream is open. The body is read later
                    // by whoever uses DOWNSTREAM.
                    _wc.OpenReadAsync(uri);
                    this._isBusy = true;
                }
                catch (Exception ex)
                {
                    string msg = $"저장에 실패하였습니다.\r관리자에게 문의 하세요!\r{_URL}\r{ex.ToString()}";
                    if (_MSG)
                        clsCommon.WMsg(msg, "strDownloadAsync");
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
        }

        /// <summary>
        /// Stream 다운로드 완료시점(_wc_OpenReadCompleted)
        /// </summary>
        /// <param name="sender">개체</param>
        /// <param name="e">이벤트</param>
        private void _wc_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            this._isBusy = false;

            if (e.Error != null)
            {
                if (_MSG)
                    clsCommon.WMsg("데이터 다운로드에 실패하였습니다.\r관리자에게 문의 하세요!\r" + e.Error.Message.ToString(), "_wc_DownloadStringCompleted");
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                label1.Text = "completed";
                System.Windows.Forms.Application.DoEvents();
                // The stream stays open for the caller to read and close. This form never closes
                // it, even though _wc is disposed next.
                _DOWNSTREAM = e.Result;
                DialogResult = DialogResult.OK;
            }
            _wc.Dispose();
            Close();
        }
        #endregion

        #region ▩ 기타 이벤트 : strUploadAsync / _wc_UploadValuesCompleted
        /// <summary>
        /// 스트링 업로드(strUploadAsync)
        /// </summary>
        private void strUploadAsync()
        {
            _wc = new WebClient();

            if (_isBusy)
            {
                _wc.CancelAsync();
            }
            else
            {
                try
                {
                    Uri uri = new Uri(_URL);
                    _wc.UploadValuesCompleted += new UploadValuesCompletedEventHandler(_wc_UploadValuesCompleted);
                    _wc.UploadProgressChanged += new UploadProgressChangedEventHandler(_wc_UploadProgressChanged);
                    _wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    ServicePoint sp = ServicePointManager.FindServicePoint(uri);
                    //그누보드 전송에서 오류날때 처리추가
                    //(Expect: 100-continue) Request 전송시 HTTP 응답 프로토콜 지원문제 Header 내용 변경

                    sp.Expect100Continue = false;
                    // Idle connections get their first keep-alive probe after 360,000 ms (6
                    // minutes), then probes 1 ms apart. ConnectionLeaseTimeout of 3,600,000 ms (1
                    // hour) closes a connection once its current request ends after that age.
                    // These settings belong to the ServicePoint for this host, so other requests
                    // to it share them.
                    sp.SetTcpKeepAlive(true, 360000, 1);
                    sp.ConnectionLeaseTimeout = 3600000; 

                    // Unlike the other WebClient routes, this one sends the values in the request
                    // body as form-encoded pairs and adds nothing to QueryString.
                    _wc.UploadValuesAsync(uri, _METHOD, _myNameValueCollection);
                    this._isBusy = true;
                }
                catch (Exception ex)
                {
                    string msg = $"저장에 실패하였습니다.\r관리자에게 문의 하세요!\r{_URL}\r{ex.ToString()}";
                    if (_MSG)
                        clsCommon.WMsg(msg, "fileUploadAsync");
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
        }

        /// <summary>
        /// 스트링 업로드(_wc_UploadValuesCompleted)
        /// </summary>
        /// <param name="sender">개체</param>
        /// <param name="e">이벤트</param>
        private void _wc_UploadValuesCompleted(object sender, UploadValuesCompletedEventArgs e)
        {
            this._isBusy = false;

            if (e.Error != null)
            {
                if (_MSG)
                    clsCommon.WMsg("데이터 저장에 실패하였습니다.\r관리자에게 문의 하세요!\r" + e.Error.Message.ToString(), "_wc_UploadValuesCompleted");
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Success is shown in label3 here rather than in label1.
                label3.Text = "completed";
                System.Windows.Forms.Application.DoEvents();
                // The reply body in e.Result is not stored. Only the absence of an error decides
                // OK.
                DialogResult = DialogResult.OK;
            }

            _wc.Dispose();
            Close();
        }


        /// <summary>
        /// Xml, Gxml _myNameValueCollection에 담아서 보내는 경우
        /// _SaveBy_HttpWebRequest = true 로 수정하고 HttpWebRequest 사용
        /// </summary>
        private void strUploadByHttpWebRequest()
        {
            try
            {
                // Only the four named keys are copied into the request, so any other entries in
                // the collection are not sent.
                WebPostRequest wpr = new WebPostRequest(_URL);
                string _Xml = _myNameValueCollection.Get("Xml");
                string _Gxml = _myNameValueCollection.Get("Gxml");
                string _metaXml = _myNameValueCollection.Get("metaXml");
                string _allrevyn = _myNameValueCollection.Get("allrevyn");


                // The bar is set to a fixed step because this synchronous post reports no
                // progress.
                label1.Text = "60";
                progressBarX1.Value = 60;
                System.Windows.Forms.Application.DoEvents();

                wpr.Add("Xml", _Xml);
                wpr.Add("Gxml", _Gxml);
                wpr.Add("metaXml", _metaXml);
                wpr.Add("allrevyn", _allrevyn);
                // GetResponse blocks the UI thread. res is not inspected, so any call that returns
                // without throwing ends with OK.
                string res = wpr.GetResponse();

                label1.Text = "100";
                progressBarX1.Value = 99;
                System.Windows.Forms.Application.DoEvents();

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any exception, including one from GetResponse, is shown through WMsg whatever
                // MSG is set to, and the dialog cancels.
                clsCommon.WMsg(ex);
                DialogResult = DialogResult.Cancel;
            }
            Close();

        }
        #endregion

        #region ▩ 기타 이벤트 : _wc_UploadProgressChanged _wc_DownloadProgressChanged
        /// <summary>
        /// 업로드 프로그래스바 갯수 지정(_wc_UploadProgressChanged)
        /// </summary>
        /// <param name="sender">개체</param>
        /// <param name="e">이벤트</param>
        private void _wc_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            try
            {
                // The bar moves only for values strictly between 0 and 100, while the label always
                // shows the raw number. At 100 the label reads 100 and the bar stays at its last
                // in-range value, such as 97.
                if (e.ProgressPercentage > 0 && e.ProgressPercentage < 100)
                    progressBarX1.Value = e.ProgressPercentage;
                label1.Text = e.ProgressPercentage.ToString();
                // DoEvents repaints during uploads, while the download handler updates the
                // controls without it.
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                // A failure while updating the controls ends the dialog from inside the progress
                // event: the client is disposed and the form closes with Cancel.
                string msg = $"데이터업로드에 실패하였습니다.\r관리자에게 문의 하세요!\r{_URL}\r{ex.ToString()}";
                if (_MSG)
                    clsCommon.WMsg(msg, "_wc_UploadProgressChanged");

                DialogResult = DialogResult.Cancel;
                _wc.Dispose();
                Close();
            }
        }

        /// <summary>
        /// 다운로드 프로그래스바 갯수 지정(_wc_DownloadProgressChanged) 
        /// </summary>
        /// <param name="sender">개체</param> 
        /// <param name="e">이벤트</param>
        private void _wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // Uses the same 0-to-100 guard as the upload handler, so the bar and label can
                // differ at the ends of the range.
                if (e.ProgressPercentage > 0 && e.ProgressPercentage < 100)
                    progressBarX1.Value = e.ProgressPercentage;
                label1.Text = e.ProgressPercentage.ToString();
            }
            catch (Exception ex)
            {
                string msg = $"데이터 다운로드에 실패하였습니다.\r관리자에게 문의 하세요!\r{_URL}\r{ex.ToString()}";
                if (_MSG)
                    clsCommon.WMsg(msg, "_wc_DownloadProgressChanged");

                DialogResult = DialogResult.Cancel;
                _wc.Dispose();
                Close();
            }
        }

        #endregion

        #region ▩ 넘기는 변수 프로퍼티 : myNameValueCollection / contentType / URL / METHOD
        /// <summary>
        /// 넘기는 변수개체
        /// </summary>
        public NameValueCollection myNameValueCollection
        {
            // Every route reads this collection: as the query string for WebClient downloads and
            // file uploads, as the body for strUploadAsync, and as the source of Xml, Gxml,
            // metaXml and allrevyn for the two XML routes.
            set { _myNameValueCollection = value; }
        }

        /// <summary>
        /// 넘기는 contentType
        /// </summary>
        public string contentType
        {
            set { _contentType = value; }
        }

        /// <summary>
        /// 넘길 주소
        /// </summary>
        public string URL
        {
            // The WebClient routes parse this into a Uri, so a malformed value throws
            // UriFormatException inside their try blocks and cancels the dialog.
            set { _URL = value; }
        }

        /// <summary>
        /// 넘기는 방법
        /// </summary>
        public string METHOD
        {
            // Only fileUploadAsync and strUploadAsync read _METHOD, using it as the HTTP verb.
            set { _METHOD = value; }
        }
        #endregion

        #region ▩ 기타 프로퍼티 : PCFILENAME / SVRFILENAME / UPDOWN
        /// <summary>
        /// PCFILENAME
        /// </summary>
        public string PCFILENAME
        {
            // This is the local path used as the download target for fileDownload and as the file
            // sent by fileUpload.
            set { _PCFILENAME = value; }
        }

        /// <summary>
        /// SVRFILENAME
        /// </summary>
        public string SVRFILENAME
        {
            // Appears only in the message shown when a file download fails to start.
            set { _SVRFILENAME = value; }
        }

        /// <summary>
        /// UPDOWN
        /// </summary>
        public string UPDOWN
        {
            // Compared against the clsDef.UPDOWN constants in Shown, and only when MultiPart and
            // SaveBy_HttpWebRequest are both false.
            set { _UPDOWN = value; }
        }

        #endregion

        #region ▩ 다운로드 프로퍼티 : DOWNFILE / DOWNSTRING / DOWNBYTE / DOWNSTREAM
        /// <summary>
        /// DOWNFILE
        /// </summary>
        public string DOWNFILE
        {
            get { return _DOWNFILE; }
            set { _DOWNFILE = value; }
        }

        /// <summary>
        /// DOWNSTRING
        /// </summary>
        public string DOWNSTRING
        {
            // Filled by the string download on success.
            get { return _DOWNSTRING; }
            set { _DOWNSTRING = value; }
        }

        /// <summary>
        /// DOWNBYTE
        /// </summary>
        public byte[] DOWNBYTE
        {
            get { return _DOWNBYTE; }
            set { _DOWNBYTE = value; }
        }

        /// <summary>
        /// DOWNSTREAM
        /// </summary>
        public Stream DOWNSTREAM
        {
            // Holds the open response stream from the stream download. Closing it is left to the
            // caller.
            get { return _DOWNSTREAM; }
            set { _DOWNSTREAM = value; }
        }
        #endregion

        #region ▩ 메세지박스 : MSG
        /// <summary>
        /// MSG
        /// </summary>
        public bool MSG
        {
            // False hides most failure boxes, but the multipart route, the HttpWebRequest route
            // and the string-download start failure still show theirs.
            set { _MSG = value; }
        }
        #endregion

        #region ▩ Xml, Gxml _myNameValueCollection에 담아서 보내는 경우 : SaveBy_HttpWebRequest
        /// <summary>
        /// Xml, Gxml _myNameValueCollection에 담아서 보내는 경우
        /// _SaveBy_HttpWebRequest = true 로 수정하고 HttpWebRequest 사용, SaveBy_HttpWebRequest
        /// </summary>
        public bool SaveBy_HttpWebRequest
        {
            // Selects the HttpWebRequest-style XML post in Shown, unless MultiPart is also set.
            set { _SaveBy_HttpWebRequest = value; }
        }
        #endregion

        #region ▩ 기타 : SetParent
        /// <summary>
        /// FrmUpDown이 함수를 호출하기 위해!!!
        /// </summary>
        public void SetParent(FrmRe frmParent)
        {
            // Stores the parent reference in _fMain.
            _fMain = frmParent;
        }

        #endregion
        /// <summary>
        /// When true, Shown runs the multipart XML upload ahead of every other route.
        /// </summary>
        bool _MultiPart = false;
        public bool MultiPart
        { set { _MultiPart = value; } }

        #region ▩ 폼 디자이너
        /// <summary>
        /// Disposes the designer components when disposing, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 303×33 client area with the bar docked across the top and the three labels
        /// beneath it, and wires the Load and Shown handlers that start the work. ControlBox is
        /// false, so the window has no title-bar close button while a transfer runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarX1.Location = new System.Drawing.Point(0, 0);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(303, 15);
            this.progressBarX1.TabIndex = 0;
            this.progressBarX1.Text = "progressBarX1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(88, 20);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(124, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "%";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(160, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "label3";
            // 
            // FrmUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(303, 33);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBarX1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FrmUpDown";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmUpDown_Load);
            this.Shown += new System.EventHandler(this.FrmUpDown_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
