/*
 * Starts external programs, shuts down this application and moves files between the PC and a
 * server over HTTP. Upload methods copy the fields of a userFile into query-string parameters or
 * multipart form fields, post the local file at file.fullname, and report the outcome by return
 * value. Download methods join a getConfig base address with a server file name and save the body
 * into the TmpPath folder or a path the caller gives. Shared clsDef flags steer the branches:
 * serverMode, site, juyoEncoding, MSG_SHOW and debug. Before writing, several downloads pass their
 * target through checkLocalPath so it stays inside the temp folder. Most upload and download
 * methods catch exceptions, report them through WMsg and LogWrite, and return false, an empty
 * string or null rather than throwing.
 */
namespace AlveLix
{
    using System;
    using System.Collections.Specialized;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;

    public partial class clsCommon
    {
        /// <summary>
        /// Empty handler: raising it has no effect.
        /// </summary>
        private void proc_Exited(object sender, EventArgs e)
        {
        }

        //외부 실행파일 프로세스 실행
        internal void ProcessExecute(string FileName, string Argexe, string param, string KillProcudt)
        {
            // Starts FileName once and returns at once without waiting for the program. Any
            // exception while building or starting the process goes to WMsg, so the caller gets no
            // sign of failure.
            try
            {
                Process proc = new Process();
                //시작 정보 파일 또는 실행 파일의 정보 : FileName
                proc.StartInfo.FileName = FileName;

                //이벤트 레이징 허용 : 
                proc.EnableRaisingEvents = true;

                // The "runas" verb asks the Windows shell to start the program elevated. It only
                // takes effect when the start goes through the shell (UseShellExecute).
                proc.StartInfo.Verb = "runas";

                //프로세스 이벤트 동적 등록 -[Tab][Tab] : proc.Exited
                proc.Exited += new EventHandler(ProcessExecute_Exited);
                // The three values are joined with single spaces and are not quoted. A value that
                // contains spaces therefore reaches the program as several arguments. For example,
                // "a", "b c" and "d" give the argument line "a b c d".
                string _argumnets  = string.Format("{0} {1} {2}", Argexe, param, KillProcudt);
                proc.StartInfo.Arguments = _argumnets;
                // Once started, the process runs on its own. When it exits, ProcessExecute_Exited
                // is raised, and that handler does nothing.
                proc.Start();
            }
            catch (Exception ex)
            {
                WMsg(ex);
            }
        }

        /// <summary>
        /// Empty handler, so the exit of a program started by ProcessExecute triggers no action.
        /// </summary>
        private void ProcessExecute_Exited(object sender, EventArgs e)
        {
        }

        //외부 실행파일 프로세스 실행
        internal void ProcessEnd(string FileName, string winTitle, string KillProcudt)
        {
            // Hands a window title and a process name to the helper program in FileName, then asks
            // this application to exit.
            try
            {
                // An empty title returns before anything is started, so Application.Exit is not
                // reached either. A null title is not equal to string.Empty and carries on.
                if (winTitle == string.Empty) return;

                // If the helper file is absent, the method returns quietly, and the application
                // keeps running.
                if (!File.Exists(FileName))
                {
                    return;
                }

                Process proc = new Process();
                //시작 정보 파일 또는 실행 파일의 정보 : FileName
                proc.StartInfo.FileName = FileName;
                //이벤트 레이징 허용 : 
                proc.EnableRaisingEvents = true;
                //프로세스 이벤트 동적 등록 -[Tab][Tab] : proc.Exited
                proc.Exited += new EventHandler(ProcessEnd_Exited);
                // Each value is wrapped in double quotes so that it arrives as one argument even
                // when it contains spaces. For example, title My App and X.vshost give "My App"
                // "X.vshost".
                string _argumnets = string.Format("\"{0}\" \"{1}\"", winTitle, KillProcudt);

                proc.StartInfo.Arguments = _argumnets;
                // The helper is started without waiting for it to finish.
                proc.Start();


                // Application.Exit asks every message loop to close its forms and end. It does not
                // stop the calling code, which continues after this method returns. It runs only
                // after Start has succeeded.
                Application.Exit();

            }
            catch (Exception ex)
            {
                // If Start throws, control lands here before Application.Exit, so the application
                // stays open.
                WMsg(ex);
            }
        }

        private void ProcessEnd_Exited(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Closes the given form, launches the end helper through ProcessEnd with the clsDef helper
        /// path and title, then kills every process whose name equals ProductName. That set can
        /// include the running process itself, and killing it ends execution at that point.
        /// </summary>
        public void KillProgram(Form form)
        {
            form.Close();
            // The name passed is ProductName plus ".vshost". Because ProcessEnd calls
            // Application.Exit, the loop below still runs in this same call.
            ProcessEnd(clsDef.ProcessEndExe, clsDef.winTitle, Application.ProductName + ".vshost");

            // Kill throws if a listed process has already exited or cannot be opened. Nothing in
            // this method catches that.
            Process[] process = Process.GetProcessesByName(Application.ProductName);
            foreach (Process item in process)
                item.Kill();
        }


        /// <summary>
        /// Same kill loop as above, without closing a form or starting the helper.
        /// </summary>
        public void KillProgram()
        {
            Process[] process = Process.GetProcessesByName(Application.ProductName);
            foreach (Process item in process)
                item.Kill();
        }

        /// <summary>
        /// serverMode:true : 서버에서 ID를 받아옴
        /// serverMode:false : 로컬 id.txt 값을 증가시켜 사용
        /// </summary>
        public string getID(string IdURL)
        {
            // Local mode keeps a counter in id.txt, resolved against the current working
            // directory. Server mode reads an ID from the address that getConfig returns for
            // IdURL.
            string id = string.Empty;
            string URI = string.Empty;

            if (!clsDef.serverMode)
            {
                // Encoding.Default is used for reading, while the writer below uses UTF-8. For
                // digits both give the same bytes. The UTF-8 writer puts a byte order mark at the
                // start of the file, and StreamReader's default BOM detection consumes it on the
                // next read.
                StreamReader sr = new StreamReader("id.txt", Encoding.Default);
                string strID = sr.ReadToEnd();
                sr.Close();

                // Convert.ToInt32 accepts surrounding whitespace, so "41\r\n" parses to 41 and the
                // method returns "42". An empty or non-numeric file throws FormatException, and a
                // value beyond Int32 throws OverflowException. Neither is caught here. In an
                // unchecked context, nid++ at int.MaxValue wraps to int.MinValue.
                int nid = Convert.ToInt32(strID);
                nid++;

                // FileMode.Create truncates the file, so the new value replaces the old one
                // entirely and is followed by a line break.
                FileStream fs = new FileStream("id.txt", FileMode.Create, FileAccess.Write);
                StreamWriter write = new StreamWriter(fs, Encoding.UTF8);

                strID = nid.ToString();
                write.WriteLine(strID);

                write.Close();
                fs.Close();
                return strID;
            }
            else
            {
                id = string.Empty;
                // In server mode IdURL is a config key, not an address. The address comes from
                // getConfig.
                URI = this.getConfig(IdURL);
                try
                {
                    WebClient myWebClient = new WebClient();

                    myWebClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    myWebClient.Encoding = Encoding.UTF8;
                    // OpenRead sends a GET request and returns the response body as a stream.
                    Stream s = myWebClient.OpenRead(URI);

                    StreamReader sr = new StreamReader(s, Encoding.Default);


                    id = sr.ReadToEnd();
                    id = id.Trim();

                    string strMatchID = id;



                    // The pattern takes the first run of one or more digits. For example, a body
                    // of "id=00123;" gives "00123", with leading zeros kept. If the body has no
                    // digit, the whole trimmed body is kept as the ID.
                    string pattern = @"\d{1,}";
                    //입력받은 문자열이 패턴과 일치하는 지 여부를 확인
                    //IgnoreCase : 대소문자 구분을 제거
                    //ExplicitCapture : Regex 개체의 명시적으로 명명되거나 번호가 지정된 그룹만 유효한 캡처로 간주 (?)
                    Match m = Regex.Match(id, pattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    // The IgnoreCase and ExplicitCapture options change nothing for this pattern,
                    // since it has no letters and no groups.
                    if (m.Success)
                    {
                        strMatchID = m.Value.ToString();
                    }

                    id = strMatchID;
                    // An empty response becomes the text "GetID 오류", which is returned as the ID
                    // rather than thrown.
                    if (id.Trim() == string.Empty)
                        id = "GetID 오류";
                }
                catch (Exception ex)
                {
                    // On any exception, the user sees the URL and the exception, and the same text
                    // is returned in place of an ID. Callers can only tell it apart by its
                    // content.
                    string s = "GetID 오류\n" + URI + "\n" + ex.ToString();
                    WMsg(s, "GetID 오류");
                    return "GetID 오류\n" + URI + "\n" + ex.ToString();
                }

                return id.Trim();
            }



        }

        /// <summary>
        /// Sends fileId and isFileDelete as query-string parameters in an empty POST to the address
        /// getConfig gives for "DeleteFile".
        /// </summary>
        public bool deleteFile(string fileid, string isFileDelete)
        {
            bool result = false;
            string URI = this.getConfig("DeleteFile");
            try
            {
                WebClient myWebClient = new WebClient();
                myWebClient.QueryString["fileId"] = fileid;
                myWebClient.QueryString["isFileDelete"] = isFileDelete;
                // When serverMode is off, no request is sent, yet the method still reports true.
                if (clsDef.serverMode)
                {
                    string returnvalue = myWebClient.UploadString(URI, "POST", "");
                }

                // True means only that no exception was thrown. The server's reply is not
                // inspected.
                result = true;
            }
            catch (Exception ex)
            {
                // On failure, the error text is both shown and logged, and the method returns
                // false.
                string s = "파일삭제 오류\n" + URI + "\n" + ex.ToString();
                WMsg(s, "파일삭제");
                this.LogWrite(s);
                result = false;
            }


            return result;
        }

        /// <summary>
        /// In local mode it returns true without uploading. Otherwise it posts file.fullname with
        /// the file's fields in the query string, and returns true when UploadFile completes
        /// without an exception.
        /// </summary>
        public bool fileUpload(userFile file)
        {
            if (!clsDef.serverMode) return true;
            string tmpMsg = string.Empty;

            bool result = false;

            string URI = this.getConfig("UploadFile");

            try
            {
                // For SYBEBEX, square brackets become parentheses before anything else, so
                // "a[1].hwp" becomes "a(1).hwp". The preview, the log and the query all see the
                // replaced name.
                if (clsDef.site == clsDef.SiteList.SYBEBEX)
                {
                    file.pcfilename = file.pcfilename.Replace("[", "(").Replace("]", ")");
                }

                WebClient myWebClient = new WebClient();

                // FindServicePoint returns the ServicePoint shared by every request to this host
                // in the process, so these settings outlast this call. A lease of 100000000 ms is
                // about 27.8 hours. Keep-alive probes start after 100 s idle and repeat every 1 s.
                ServicePoint servicePoint = ServicePointManager.FindServicePoint(new Uri(URI));
                servicePoint.ConnectionLeaseTimeout = 100000000;
                servicePoint.SetTcpKeepAlive(true, 100000, 1000);

                myWebClient.QueryString["fileid"] = file.fileid;
                myWebClient.QueryString["serverfile"] = file.serverfile;
                myWebClient.QueryString["filetype"] = file.filetype;
                myWebClient.QueryString["filecd"] = file.filecd;
                myWebClient.QueryString["bookid"] = file.bookid;
                myWebClient.QueryString["contid"] = file.contid;
                myWebClient.QueryString["statecd"] = file.statecd;
                myWebClient.QueryString["work"] = file.work;
                myWebClient.QueryString["statehistoryid"] = file.statehistoryid;
                // Only records which branch ran, for the log text. It is "Y" only in the encoding
                // branch.
                string juyoEncoding = "N";
                // LANVITOR is tested first, so its values are sent raw even when
                // clsDef.juyoEncoding is true.
                if (clsDef.site == clsDef.SiteList.LANVITOR)
                {
                    myWebClient.QueryString["pcfilename"] = file.pcfilename;
                    myWebClient.QueryString["sayu"] = file.sayu;
                    myWebClient.QueryString["juyo"] = file.juyo;
                }
                else if (clsDef.site == clsDef.SiteList.ZENVIVIO || clsDef.juyoEncoding)
                {
                    // UrlEncode turns spaces into '+' and non-ASCII characters into %XX UTF-8
                    // bytes. For example, "a b.hwp" becomes "a+b.hwp".
                    myWebClient.QueryString["pcfilename"] = HttpUtility.UrlEncode(file.pcfilename);
                    myWebClient.QueryString["sayu"] = HttpUtility.UrlEncode(file.sayu);
                    myWebClient.QueryString["juyo"] = HttpUtility.UrlEncode(file.juyo);
                    juyoEncoding = "Y";
                }
                else
                {
                    myWebClient.QueryString["pcfilename"] = file.pcfilename;
                    myWebClient.QueryString["sayu"] = file.sayu;
                    myWebClient.QueryString["juyo"] = file.juyo;
                }

                // This runs after the branch above, so for PRIRIRA it overrides whatever sayu and
                // juyo were set to. Moving it earlier would let the site branch put the values
                // back.
                if (clsDef.site == clsDef.SiteList.PRIRIRA)
                {
                    myWebClient.QueryString["sayu"] = string.Empty;
                    myWebClient.QueryString["juyo"] = string.Empty;
                }


                // The preview appears only when the MSG setting is exactly "1". It shows the
                // original pcfilename, not the encoded value placed in the query.
                if (this.getConfig("MSG").Equals("1"))
                {
                    Msg("\r\rfileid :" + file.fileid +
                               "\rstatecd :" + file.statecd +
                               "\rpcfilename :" + file.pcfilename +
                               "\rserverfile :" + file.serverfile +
                               "\rfiletype :" + file.filetype +
                               "\rfilecd :" + file.filecd +
                               "\rbookid :" + file.bookid +
                               "\rcontid :" + file.contid +
                               "\rwork :" + file.work +
                               "\rbookid :" + file.bookid, "");

                }

                // Built before the upload so the catch block can log it as well. Unlike the
                // preview, it includes the values actually placed in the query string.
                tmpMsg = "\rfileid :" + file.fileid +
                               "\rstatecd :" + file.statecd +
                               "\rpcfilename :" + file.pcfilename +
                               "\rserverfile :" + file.serverfile +
                               "\rfiletype :" + file.filetype +
                               "\rfilecd :" + file.filecd +
                               "\rbookid :" + file.bookid +
                               "\rcontid :" + file.contid +
                               "\rwork :" + file.work +
                               "\rbookid :" + file.bookid +
                               "\rjuyoEncoding :" + juyoEncoding +
                               "\rpcfilename :" + myWebClient.QueryString["pcfilename"] +
                               "\rsayu :" + myWebClient.QueryString["sayu"] +
                               "\rjuyo :" + myWebClient.QueryString["juyo"];




                // UploadFile sends the local file as a multipart/form-data POST body, with the
                // fields carried in the URL's query string, and blocks until the reply arrives.
                byte[] bytes = myWebClient.UploadFile(URI, "POST", file.fullname);
                // The reply is decoded as ASCII, so any non-ASCII byte becomes '?'. It is used
                // only in the log.
                string returnvalue = System.Text.Encoding.ASCII.GetString(bytes);

                this.LogWrite(returnvalue + tmpMsg);

                result = true;

                // A filecd containing "byul" in any case, such as "BYUL01", sets the shared flag
                // clsDef.Save.BYUL. This happens only after a successful upload, and nothing here
                // resets the flag.
                if (file.filecd.ToLower().Contains("byul"))
                {
                    clsDef.Save.BYUL = true;
                }


            }
            catch (Exception ex)
            {
                // Only an exact "DELETE" in file.work gives the delete title. Any other value is
                // reported as an upload.
                string title = string.Empty;
                if (file.work == "DELETE")
                    title = "파일삭제";
                else
                    title = "파일업로드001";

                string s = title + " 오류\r" + URI + "\n" + ex.ToString();
                this.LogWrite(s + tmpMsg);

                // For BELRELIA only the short title is shown to the user. The log above still gets
                // the full URL and exception.
                if (clsDef.site == clsDef.SiteList.BELRELIA)
                    s = title + " 오류";

                // The user sees the message, which for BELRELIA is the short one, and the method
                // returns false.
                WMsg(s, title);
                result = false;
            }


            return result;
        }

        /// <summary>
        /// 별첨파일 하나에 대한 업로드
        /// </summary>
        internal bool fileUpload4rea(userFile file)
        {
            // Posts one file with its fields as multipart form data through HttpClient. There is
            // no serverMode check, so it posts in either mode.
            bool result = false;
            string URI = this.getConfig("UploadFile2");
            HttpClient myWebClient = null;
            MultipartFormDataContent form = null;
            try
            {
                myWebClient = new HttpClient();
                form = new MultipartFormDataContent();

                // StringContent throws ArgumentNullException for a null value, so any null field
                // aborts before sending and ends in the catch block with false.
                form.Add(new StringContent(file.fileid), "fileid");
                form.Add(new StringContent(file.serverfile), "serverfile");
                form.Add(new StringContent(file.filetype), "filetype");
                form.Add(new StringContent(file.filecd), "filecd");
                form.Add(new StringContent(file.bookid), "bookid");
                form.Add(new StringContent(file.contid), "contid");
                form.Add(new StringContent(file.statecd), "statecd");
                form.Add(new StringContent(file.work), "work");
                form.Add(new StringContent(file.statehistoryid), "statehistoryid");

                // Same encoding rule as fileUpload. There is no LANVITOR exception and no PRIRIRA
                // blanking here.
                if (clsDef.site == clsDef.SiteList.ZENVIVIO || clsDef.juyoEncoding)
                {
                    form.Add(new StringContent(HttpUtility.UrlEncode(file.pcfilename)), "pcfilename");
                    form.Add(new StringContent(HttpUtility.UrlEncode(file.sayu)), "sayu");
                    form.Add(new StringContent(HttpUtility.UrlEncode(file.juyo)), "juyo");
                }
                else
                {
                    form.Add(new StringContent(file.pcfilename), "pcfilename");
                    form.Add(new StringContent(file.sayu), "sayu");
                    form.Add(new StringContent(file.juyo), "juyo");
                }

                // The loop body runs exactly once, with i = 0, so the only file part is named
                // "file0".
                int i = 0;
                while (i < 1)
                {

                    string filePath = file.fullname;
                    // An empty or null fullname adds no file part, and the form is posted with the
                    // text fields alone.
                    if (!(filePath == string.Empty || filePath == null))
                    {
                        // Adding the file content as StreamContent
                        StreamContent f = new StreamContent(System.IO.File.Open(filePath, FileMode.Open));
                        // File.Open with only a mode opens the file for read/write with no
                        // sharing, so a read-only file or one held by another program throws. The
                        // stream belongs to form and is closed when form is disposed in finally.
                        f.Headers.Add("Content-Type", "multipart/form-data");

                        // The file name sent is the full local path. For example, C:\tmp\a.hwp
                        // gives form-data; name="file0"; filename="C:\tmp\a.hwp".
                        string formData = string.Format("form-data; name=\"file{0}\"; filename=\"{1}\"", i.ToString(), filePath);

                        f.Headers.Add("Content-Disposition", formData);

                        form.Add(f, string.Format("file{0}", i.ToString()), filePath);
                    }
                    i++;
                }

                // .Result blocks the calling thread until the response arrives. A network failure
                // surfaces as an AggregateException, which the general catch handles.
                HttpResponseMessage responses = myWebClient.PostAsync(URI, form).Result;
                string s = responses.Content.ReadAsStringAsync().Result;

                // Any status other than 200, including other 2xx codes, counts as failure. The
                // message shows the status name, such as NotFound.
                if (!(responses.StatusCode == HttpStatusCode.OK))
                {
                    WMsg("fileUpload4rea\rsURL\r" + responses.StatusCode.ToString(), "fileUpload4rea");
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                WMsg(ex);
                result = false;
            }
            finally
            {
                // Disposing the multipart form also disposes its parts, which releases the local
                // file opened above.
                if (form != null) form.Dispose();
                if (myWebClient != null) myWebClient.Dispose();
            }
            return result;
        }



        /// <summary>
        /// Returns the server's reply text rather than a bool. The empty string stands both for
        /// local mode and for any failure, so callers cannot tell the two apart.
        /// </summary>
        public string fileUpload4ZENVIVIO_RULEGIAN(userFile file)
        {
            if (!clsDef.serverMode) return string.Empty;
            bool result = false;
            string URI = this.getConfig("UploadFile");
            try
            {

                WebClient myWebClient = new WebClient();

                // Same shared host settings as in fileUpload.
                ServicePoint servicePoint = ServicePointManager.FindServicePoint(new Uri(URI));
                servicePoint.ConnectionLeaseTimeout = 100000000;
                servicePoint.SetTcpKeepAlive(true, 100000, 1000);


                // Only the basic fields are sent, raw. There is no sayu, juyo or site-specific
                // encoding.
                myWebClient.QueryString["fileid"] = file.fileid;
                myWebClient.QueryString["pcfilename"] = file.pcfilename;
                myWebClient.QueryString["serverfile"] = file.serverfile;
                myWebClient.QueryString["filetype"] = file.filetype;
                myWebClient.QueryString["filecd"] = file.filecd;
                myWebClient.QueryString["bookid"] = file.bookid;
                myWebClient.QueryString["contid"] = file.contid;
                myWebClient.QueryString["statecd"] = file.statecd;
                myWebClient.QueryString["work"] = file.work;
                myWebClient.QueryString["statehistoryid"] = file.statehistoryid;


                if (this.getConfig("MSG").Equals("1"))
                {
                    Msg("\r\rfileid :" + file.fileid +
                               "\rstatecd :" + file.statecd +
                               "\rpcfilename :" + file.pcfilename +
                               "\rserverfile :" + file.serverfile +
                               "\rfiletype :" + file.filetype +
                               "\rfilecd :" + file.filecd +
                               "\rbookid :" + file.bookid +
                               "\rcontid :" + file.contid +
                               "\rwork :" + file.work +
                               "\rbookid :" + file.bookid, "");

                }
                byte[] bytes = myWebClient.UploadFile(URI, "POST", file.fullname);
                string returnvalue = System.Text.Encoding.ASCII.GetString(bytes);




                // The reply is returned as decoded ASCII and not checked.
                return returnvalue;
            }
            catch (Exception ex)
            {
                // Failures are only logged. Unlike the other upload methods, nothing is shown to
                // the user.
                string s = "결재파일 업로드 오류\r\n" + ex.ToString();
                this.LogWrite(s);

                return string.Empty;
            }
        }


        /// <summary>
        /// Uploads to the "UploadFile4g" address and succeeds only when the trimmed reply is
        /// exactly "Y". For example, "Y\r\n" gives true, while "y" or "N" gives false without any
        /// message.
        /// </summary>
        public bool fileUpload4LANVITOR(userFile file)
        {
            if (!clsDef.serverMode) return true;
            bool result = false;
            string URI = this.getConfig("UploadFile4g");
            try
            {
                WebClient myWebClient = new WebClient();

                ServicePoint servicePoint = ServicePointManager.FindServicePoint(new Uri(URI));
                servicePoint.ConnectionLeaseTimeout = 100000000;
                servicePoint.SetTcpKeepAlive(true, 100000, 1000);

                myWebClient.QueryString["fileid"] = file.fileid;
                myWebClient.QueryString["pcfilename"] = file.pcfilename;
                myWebClient.QueryString["serverfile"] = file.serverfile;
                myWebClient.QueryString["filetype"] = file.filetype;
                myWebClient.QueryString["filecd"] = file.filecd;
                myWebClient.QueryString["bookid"] = file.bookid;
                myWebClient.QueryString["contid"] = file.contid;
                myWebClient.QueryString["statecd"] = file.statecd;
                myWebClient.QueryString["work"] = file.work;
                myWebClient.QueryString["statehistoryid"] = file.statehistoryid;


                if (this.getConfig("MSG").Equals("1"))
                {
                    Msg("\r\rfileid :" + file.fileid +
                               "\rstatecd :" + file.statecd +
                               "\rpcfilename :" + file.pcfilename +
                               "\rserverfile :" + file.serverfile +
                               "\rfiletype :" + file.filetype +
                               "\rfilecd :" + file.filecd +
                               "\rbookid :" + file.bookid +
                               "\rcontid :" + file.contid +
                               "\rwork :" + file.work +
                               "\rbookid :" + file.bookid, "");

                }
                byte[] bytes = myWebClient.UploadFile(URI, "POST", file.fullname);
                string returnvalue = System.Text.Encoding.ASCII.GetString(bytes);

                // The comparison is case-sensitive and ordinal.
                if (returnvalue.Trim() == "Y")
                    result = true;
                else
                    result = false;
            }
            catch (Exception ex)
            {
                // The exception path matches fileUpload, with its own title number.
                string title = string.Empty;
                if (file.work == "DELETE")
                    title = "파일삭제";
                else
                    title = "파일업로드002";

                string s = title + " 오류\r" + URI + "\n" + ex.ToString();
                this.LogWrite(s);

                if (clsDef.site == clsDef.SiteList.BELRELIA)
                    s = title + " 오류";

                WMsg(s, title);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Same upload as fileUpload, with wonan and userid added. It has no site-specific
        /// encoding.
        /// </summary>
        public bool fileUpload(userFile file, string wonan)
        {
            if (!clsDef.serverMode) return true;
            bool result = false;
            string URI = this.getConfig("UploadFile");
            try
            {
                WebClient myWebClient = new WebClient();

                ServicePoint servicePoint = ServicePointManager.FindServicePoint(new Uri(URI));
                servicePoint.ConnectionLeaseTimeout = 100000000;
                servicePoint.SetTcpKeepAlive(true, 100000, 1000);

                myWebClient.QueryString["fileid"] = file.fileid;
                myWebClient.QueryString["pcfilename"] = file.pcfilename;
                myWebClient.QueryString["serverfile"] = file.serverfile;
                myWebClient.QueryString["filetype"] = file.filetype;
                myWebClient.QueryString["filecd"] = file.filecd;
                myWebClient.QueryString["bookid"] = file.bookid;
                myWebClient.QueryString["contid"] = file.contid;
                myWebClient.QueryString["statecd"] = file.statecd;
                myWebClient.QueryString["work"] = file.work;
                myWebClient.QueryString["statehistoryid"] = file.statehistoryid;

                myWebClient.QueryString["sayu"] = file.sayu;
                myWebClient.QueryString["juyo"] = file.juyo;

                // The one wonan value is sent under two names, "wonan" and "finished".
                myWebClient.QueryString["wonan"] = wonan;
                myWebClient.QueryString["finished"] = wonan;
                myWebClient.QueryString["userid"] = file.userid;

                // These repeat the assignments above with the same values, so the final query is
                // unchanged.
                myWebClient.QueryString["sayu"] = file.sayu;
                myWebClient.QueryString["juyo"] = file.juyo;

                if (this.getConfig("MSG").Equals("1"))
                {
                    Msg("\r\rfileid :" + file.fileid +
                               "\rstatecd :" + file.statecd +
                               "\rpcfilename :" + file.pcfilename +
                               "\rserverfile :" + file.serverfile +
                               "\rfiletype :" + file.filetype +
                               "\rfilecd :" + file.filecd +
                               "\rbookid :" + file.bookid +
                               "\rcontid :" + file.contid +
                               "\rwork :" + file.work +
                               "\rbookid :" + file.bookid, "");

                }
                byte[] bytes = myWebClient.UploadFile(URI, "POST", file.fullname);
                string returnvalue = System.Text.Encoding.ASCII.GetString(bytes);

                // As in fileUpload, true means UploadFile finished without an exception. The reply
                // is not read.
                result = true;
            }
            catch (Exception ex)
            {
                // For EVVITRO, or when wonan is "Y", a failed upload still returns true, and
                // nothing is logged or shown.
                if (clsDef.site == clsDef.SiteList.EVVITRO || wonan == "Y")
                {
                    result = true;
                }
                else
                {
                    // Reached only for sites other than EVVITRO when wonan is not "Y".
                    string title = string.Empty;
                    if (file.work == "DELETE")
                        title = "파일삭제";
                    else
                        title = "파일업로드003";

                    string s = title + " 오류\r" + URI + "\n" + ex.ToString();
                    this.LogWrite(s);

                    if (clsDef.site == clsDef.SiteList.BELRELIA)
                        s = title + " 오류";

                    WMsg(s, title);
                    result = false;
                }
            }

            return result;
        }


        /// <summary>
        /// Hands the upload to the FrmUpDown dialog and returns whether it closed with OK. The
        /// message flag is passed on as frm.MSG.
        /// </summary>
        internal bool fileUploadByUpDown(userFile file, bool message)
        {
            try
            {
                // Set replaces any earlier value under the same key, so each field is present
                // once.
                NameValueCollection pamCol = new NameValueCollection();

                pamCol.Set("fileid", file.fileid);
                pamCol.Set("pcfilename", file.pcfilename);
                pamCol.Set("serverfile", file.serverfile);
                pamCol.Set("filetype", file.filetype);
                pamCol.Set("filecd", file.filecd);
                pamCol.Set("bookid", file.bookid);
                pamCol.Set("contid", file.contid);
                pamCol.Set("statecd", file.statecd);
                pamCol.Set("work", file.work);
                pamCol.Set("statehistoryid", file.statehistoryid);
                pamCol.Set("sayu", file.sayu);
                pamCol.Set("juyo", file.juyo);

                FrmUpDown frm = new FrmUpDown();
                frm.UPDOWN = clsDef.UPDOWN.fileUpload;
                frm.myNameValueCollection = pamCol;
                frm.METHOD = "POST";
                frm.URL = this.getConfig("UploadFile");
                frm.PCFILENAME = file.fullname;
                frm.MSG = message;
                // ShowDialog blocks until the dialog closes. Any exception here or above returns
                // false with no message or log.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch { return false; }
        }

        public bool fileDownLoad(string file)
        {
            bool result = false;
            string URI = string.Empty;
            // A name that contains "http" is used as the full URL, and the local file takes the
            // part after its last '/'. checkLocalPath rejects any name that would land outside
            // TmpPath.
            if (file.Contains("http"))
            {
                URI = file;
                // Takes the text after the last '/', so ".../docs/report.pdf" gives "report.pdf".
                // An address ending in '/' gives an empty name, and the download then targets the
                // folder itself and fails.
                file = file.Substring(file.LastIndexOf('/') + 1);
            }
            else
            {
                // The configured FilePath is joined to the name with no separator, so that base
                // must already end with '/'.
                URI = this.getConfig("FilePath") + file;
            }
            try
            {
                WebClient myWebClient = new WebClient();

                // A missing TmpPath folder is created, including any parent folders.
                string path = this.getConfig("TmpPath") + "\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                string localFile = path + file;
                // A name such as "..\x.dll" makes checkLocalPath throw IOException. The catch
                // below reports it as a download error and returns false.
                this.checkLocalPath(path, localFile);
                // DownloadFile overwrites an existing file of the same name.
                myWebClient.DownloadFile(URI, localFile);

                result = true;
            }
            catch (Exception ex)
            {
                string s = "파일다운로드 오류\n" + URI +
                "\r\r" + ex.ToString();
                WMsg(s, "파일다운로드");
                this.LogWrite(s);
                result = false;
            }


            return result;
        }

        /// <summary>
        /// Saves an image from the ImageURL base under a random name. Only the extension of the
        /// server name reaches the local path: "img/a.png" with a random id R becomes
        /// TmpPath\R.png.
        /// </summary>
        public string imagefileDownLoadToPc(string serverFileName)
        {
            //서버에 imagetooldir
            string fullFileName = string.Empty;
            string fileUrl = this.getConfig("ImageURL") + serverFileName;

            try
            {
                //서버폴더
                WebClient myWebClient = new WebClient();
                string LocalTmp = this.getConfig("TmpPath") + "\\";

                if (!Directory.Exists(LocalTmp))
                {
                    Directory.CreateDirectory(LocalTmp);
                }

                string randomid = this.GetRandomId();
                FileInfo fileInfo = new FileInfo(serverFileName);
                string localFile = LocalTmp + randomid + fileInfo.Extension;
                // The full local path is returned on success, and an empty string on failure.
                myWebClient.DownloadFile(fileUrl, localFile);

                fullFileName = localFile;
            }
            catch (Exception)
            {
                // In debug mode a failure is silent. Otherwise it is shown and logged.
                if (!clsDef.debug)
                {
                    // Whatever the exception, the text reports that the image file is absent on
                    // the server.
                    string s = string.Format("파일다운로드 오류\n" + fileUrl + "\n서버에 이미지 파일\n {0}이 없습니다!\n", serverFileName);
                    WMsg(s, "파일다운로드");
                    this.LogWrite(s);

                }
                fullFileName = string.Empty;
            }

            return fullFileName;
        }

        /// <summary>
        /// PDF 파일속성을 이용한 파일생성
        /// </summary>
        public string fileDownLoadToPc4Pdf(string serverFileName)
        {
            // An empty name returns an empty string without any request.
            if (serverFileName == string.Empty) return string.Empty;

            string fullFileName = string.Empty;
            // Uses the pdfFilePath base rather than FilePath.
            string fileUrl = this.getConfig("pdfFilePath") + serverFileName;


            try
            {
                //서버폴더
                WebClient myWebClient = new WebClient();
                string LocalTmp = this.getConfig("TmpPath") + "\\";

                if (!Directory.Exists(LocalTmp))
                {
                    Directory.CreateDirectory(LocalTmp);
                }
                string randomid = this.GetRandomId();
                FileInfo fileInfo = new FileInfo(serverFileName);
                // The local file keeps the server name as given, so downloading the same name
                // again overwrites it. A name reaching outside TmpPath, such as "..\a.pdf", is
                // rejected by checkLocalPath.
                string localFile = LocalTmp + serverFileName;
                this.checkLocalPath(LocalTmp, localFile);
                myWebClient.DownloadFile(fileUrl, localFile);

                fullFileName = localFile;
            }
            catch (Exception ex)
            {
                string s = "파일다운로드 오류\n" + fileUrl + "\n서버에 파일이 없습니다!\n" + ex.ToString();
                // The dialog depends on MSG_SHOW. The log entry is always written.
                if (clsDef.MSG_SHOW) WMsg(s, "파일다운로드");
                this.LogWrite(s);
                fullFileName = string.Empty;
            }

            return fullFileName;
        }


        /// <summary>
        /// Downloads to a path the caller chooses. There is no folder creation and no
        /// checkLocalPath, so the folder must already exist. Returns pcFileName on success and an
        /// empty string on failure.
        /// </summary>
        public string fileDownLoadToPcName(string serverFileName, string pcFileName)
        {
            if (serverFileName == string.Empty) return string.Empty;

            // The FilePath base is joined directly to the name, as in fileDownLoad.
            string uri = this.getConfig("FilePath") + serverFileName;
            try
            {
                WebClient myWebClient = new WebClient();

                // JALDETRO passes the address as a string and other sites pass a Uri. Both
                // overloads download to the same pcFileName.
                if (clsDef.site == clsDef.SiteList.JALDETRO)
                {
                    myWebClient.DownloadFile(uri, pcFileName);
                }
                else
                {
                    myWebClient.DownloadFile(new Uri(uri), pcFileName);
                }
                return pcFileName;
            }
            catch (Exception ex)
            {
                string s = "파일다운로드 오류 fileDownLoadToPcName\n" + uri +
                "\r\r" + ex.ToString();
                if (clsDef.MSG_SHOW) WMsg(s, "파일다운로드");
                this.LogWrite(s);
                return string.Empty;
            }

        }

        /// <summary>
        /// DRM-처리 파일 속성을 적용한 파일생성
        /// </summary>
        public string fileDownLoadToPcName(string serverFileName, string pcFileName, bool drm)
        {
            // Same download as the two-argument overload, followed by encryption(pcFileName) when
            // drm is true.
            if (serverFileName == string.Empty) return string.Empty;

            string uri = this.getConfig("FilePath") + serverFileName;
            try
            {
                WebClient myWebClient = new WebClient();

                if (clsDef.site == clsDef.SiteList.JALDETRO)
                {
                    myWebClient.DownloadFile(uri, pcFileName);
                }
                else
                {
                    myWebClient.DownloadFile(new Uri(uri), pcFileName);
                }
                // If encryption throws, the catch reports it under the download message and
                // returns an empty string, although the file has already been written.
                if (drm) encryption(pcFileName);
                return pcFileName;
            }
            catch (Exception ex)
            {
                string s = "파일다운로드 오류 fileDownLoadToPcName\n" + uri +
                "\r\r" + ex.ToString();
                if (clsDef.MSG_SHOW) WMsg(s, "파일다운로드");
                this.LogWrite(s);
                return string.Empty;
            }
        }



        /// <summary>
        /// 바이트 단위 다운로드 예제
        /// 영문으로 된 파일명과 한글로 된파일명 모두 다운로드가 가능하다.
        /// </summary>
        internal string fileDownLoadToPcNameByWebRequest(string serverFileName, string pcFileName)
        {
            // Downloads with resume support. If pcFileName exists, the method reads and discards
            // as many bytes from the start of a fresh response as the local file holds, then
            // appends the rest.
            if (serverFileName == string.Empty) return string.Empty;

            string uri = this.getConfig("FilePath") + serverFileName;
            try
            {
                WebRequest req = WebRequest.Create(uri);

                // The first request is closed right after reading ContentLength. The real transfer
                // uses a second request.
                WebResponse response = req.GetResponse();
                long totalBytes = response.ContentLength;   //   파일의 총 크기를 구한다.
                response.Close();
                Thread.Sleep(50);   //   꼭 필요하다. 없으면 간혹 파일이 중간에 날아간다.

                //   서버의 파일을 읽는다.
                req = WebRequest.Create(uri);
                response = req.GetResponse();
                Stream stream = response.GetResponseStream();

                //   복사할 파일 스트림 생성(이 예제에서는 파일을 **오픈* 했지만 DB에 저장도 가능할 것입니다)
                FileInfo file = new FileInfo(pcFileName);
                FileMode mode;
                long existLen = 0;

                // An existing file is opened in Append mode, and its length becomes the number of
                // response bytes to skip.
                if (file.Exists)
                {
                    mode = FileMode.Append;
                    existLen = file.Length;
                }
                else
                {
                    mode = FileMode.Create;
                }

                FileStream saveFileStream = new FileStream(pcFileName, mode);

                long onePercentBytes = 0;
                byte[] buf = new byte[2048];
                long currDLSize = 0;
                int readSize;
                int readLen = 2048;

                //   기존 파일의 용량 이후로 계속 차감한다.
                while (currDLSize < existLen)
                {
                    // The last read is shortened so skipping stops exactly at existLen. For
                    // example, with 5000 existing bytes it reads 2048, then 2048, then 904.
                    if (currDLSize + 2048 > existLen)
                    {
                        readLen = (int)(existLen - currDLSize);
                    }

                    readSize = stream.Read(buf, 0, readLen);
                    // If the response ends before existLen, as when the server file is shorter
                    // than the local one, skipping stops and the loop below appends nothing.
                    if (readSize <= 0)
                        break;
                    currDLSize = currDLSize + readSize;
                }

                //   실제로 다운로드
                bool loopFlag = true;
                while (loopFlag)
                {
                    // Reads continue until Read returns 0, and each chunk is written after the
                    // existing content.
                    readSize = stream.Read(buf, 0, 2048);

                    if (readSize > 0)
                    {
                        saveFileStream.Write(buf, 0, readSize);

                        //   현재 다운로드 받은 용량 표시(소스코드에서는 생략)
                        totalBytes += readSize;
                        onePercentBytes += readSize;
                    }
                    else
                    {
                        loopFlag = false;
                        break;
                    }
                }

                //   파일 스트림을 닫는다.
                saveFileStream.Close();
                // The response stream and response close only after the file stream, on the
                // success path.
                stream.Close();
                response.Close();
                Thread.Sleep(50);   //   꼭 필요하다. 없으면 간혹 파일이 중간에 날아간다.

                return pcFileName;

            }
            catch (System.Net.WebException ex)
            {
                // Only WebException is caught. An IOException from opening or writing the local
                // file reaches the caller.
                WMsg(ex);
                return string.Empty;
            }
        }



        /// <summary>
        /// 랜덤값 + 파일명으로 저장
        /// </summary>
        public string fileDownLoadToPc(string serverFileName)
        {
            // An empty name is returned as is, with no request.
            if (serverFileName == string.Empty) return serverFileName;

            string fullFileName = string.Empty;
            string uri = this.getConfig("FilePath") + serverFileName;
            try
            {
                WebClient myWebClient = new WebClient();
                string tmpPath = this.getConfig("TmpPath") + "\\";
                if (!Directory.Exists(tmpPath))
                {
                    Directory.CreateDirectory(tmpPath);
                }
                string rand = this.GetRandomId();
                // The random id keeps repeated downloads apart. For example, id R and "a.hwp"
                // become TmpPath\R_a.hwp, and checkLocalPath rejects names that climb out of
                // TmpPath.
                string file = tmpPath + rand + "_" + serverFileName;
                this.checkLocalPath(tmpPath, file);

                myWebClient.DownloadFile(uri, file);

                fullFileName = file;
            }
            catch (Exception ex)
            {
                string s = "파일다운로드 오류\n" + uri +
                "\r\r" + ex.ToString();
                if (clsDef.MSG_SHOW) WMsg(s, "파일다운로드");
                this.LogWrite(s);
                fullFileName = string.Empty;
            }

            return fullFileName;
        }

        /// <summary>
        /// UrLfile을 위한 DL
        /// </summary>
        /// <param name="ServerFullFileName"></param>
        /// <returns></returns>
        public string fileDownLoadToPc4includeUrl(string ServerFullFileName)
        {
            // The input is a full download address. A null value throws here, before the try
            // block.
            ServerFullFileName = ServerFullFileName.Trim();
            if (ServerFullFileName == string.Empty)
            {
                MessageBox.Show("다운로드할 파일이 없습니다.", ServerFullFileName);
                return string.Empty;
            }

            // 파일명 추출
            try
            {
                // Splitting on '/' and reversing puts the last segment first. For example,
                // ".../x/doc.pdf" gives "doc.pdf" and the extension ".pdf". An address ending in
                // '/' gives no extension.
                string[] fileArray = ServerFullFileName.Split(new char[] { '/' });
                System.Array.Reverse(fileArray);
                string fileName = fileArray[0];
                string fileExtension = Path.GetExtension(fileName);
                // The local name is a new ID plus the extension, such as "57.pdf". getID's error
                // text, if returned, becomes part of the name.
                string id = this.getID("FileID");
                string serverFileName = string.Format("{0}{1}", id, fileExtension);
                // Uses clsDef.tmpPath rather than the TmpPath setting, and this folder is not
                // created here.
                string clientFullPath = Path.Combine(clsDef.tmpPath, serverFileName);

                WebClient myWebClient = new WebClient();
                //서버> 클라이언트.
                //ServerFullFileName : URL 다운로드 주소
                //clientFullPath : 사용자 모듈에서 접근 가능한  파일 다운로드 경로
                myWebClient.DownloadFile(ServerFullFileName, clientFullPath);

                // Returns the local path on success. Any failure goes to WMsg and returns an empty
                // string.
                return clientFullPath;
            }
            catch (Exception ex)
            {
                WMsg(ex);
                return string.Empty;
            }
        }


        /// <summary>
        /// 랜덤값 + 파일명으로 저장
        /// </summary>
        public string fileDownLoadToUrlfilePc(string serverFileName, string url)
        {
            // An empty name returns "". An empty url with a non-empty name returns the bare server
            // name, not a local path.
            if (serverFileName == string.Empty || url == "") return serverFileName;

            string fullFileName = string.Empty;
            // A '/' is inserted, so url should not end with one. For example, "U" and "a.pdf" give
            // "U/a.pdf".
            string uri = url + "/" + serverFileName;
            try
            {
                WebClient myWebClient = new WebClient();
                string tmpPath = this.getConfig("TmpPath") + "\\";
                if (!Directory.Exists(tmpPath))
                {
                    Directory.CreateDirectory(tmpPath);
                }
                string rand = this.GetRandomId();
                FileInfo fileInfo = new FileInfo(serverFileName);
                // The local name is the random id, '_' and the server name, checked by
                // checkLocalPath below.
                string file = tmpPath + rand + "_" + serverFileName;
                this.checkLocalPath(tmpPath, file);

                myWebClient.DownloadFile(uri, file);

                fullFileName = file;
            }
            catch (Exception ex)
            {
                string s = "파일다운로드 오류\n" + uri +
                "\r\r" + ex.ToString();
                if (clsDef.MSG_SHOW) WMsg(s, "fileDownLoadToUrlfilePc");
                this.LogWrite(s);
                fullFileName = string.Empty;
            }

            return fullFileName;
        }

        /// <summary>
        /// pdf 파일 래핑이 가능하도록 설정하여 파일을 만듬.
        /// </summary>
        /// <param name="serverFileName"></param>
        /// <param name="pcFileName"></param>
        /// <returns></returns>
        public string fileDownLoadToPcName4Pdf(string serverFileName, string pcFileName)
        {
            // Has no empty-name check. An empty name requests the pdfFilePath base address itself.
            string fullFileName = string.Empty;
            string uri = this.getConfig("pdfFilePath") + serverFileName;
            try
            {
                WebClient myWebClient = new WebClient();

                // Saves to the caller's path without folder creation or a path check.
                myWebClient.DownloadFile(uri, pcFileName);

                fullFileName = pcFileName;
            }
            catch (Exception ex)
            {
                string s = "파일다운로드 오류\n" + uri +
                "\n서버에 파일이 없습니다!\n" + ex.ToString();
                if (clsDef.MSG_SHOW) WMsg(s, "파일다운로드");
                this.LogWrite(s);
                fullFileName = string.Empty;
            }

            return fullFileName;
        }

        /// <summary>
        /// Looks up the server file name for a state history id and file code, then saves it to
        /// TmpPath under a random name.
        /// </summary>
        public string fileDownLoadToPc(string stateHistoryId, string fileCd)
        {
            string serverFileName = this.getServerFileNameByStateHistoryId(stateHistoryId, fileCd);
            // An empty lookup result returns "" with no message.
            if (serverFileName.Equals("")) return "";

            string fullFileName = string.Empty;
            bool useUTF8URL = false;

            string url = this.getConfig("FilePath") + serverFileName;
            try
            {

                WebClient myWebClient = new WebClient();
                string tmpPath = this.getConfig("TmpPath") + "\\";
                if (!Directory.Exists(tmpPath))
                {
                    Directory.CreateDirectory(tmpPath);
                }
                string rand = this.GetRandomId();
                FileInfo fileInfo = new FileInfo(serverFileName);
                // Only the extension survives. For example, "x/y.hwp" with random id R becomes
                // TmpPath\R.hwp.
                string file = tmpPath + rand + fileInfo.Extension;

                myWebClient.DownloadFile(url, file);

                fullFileName = file;
            }
            catch (Exception ex)
            {
                // The message carries both lookup keys so the failing record can be identified.
                string s = string.Format("파일다운로드 오류\n {0} \n stateHistoryid={1} ::: fileCd ={2} \n서버에 파일이 없습니다!\n {3}", url, stateHistoryId, fileCd, ex.ToString());

                WMsg(s, "파일다운로드");
                this.LogWrite(s);
                fullFileName = string.Empty;
            }
            return fullFileName;
        }

        /// <summary>
        /// Returns the whole body in memory, or null on failure rather than an empty array.
        /// </summary>
        public byte[] fileDownLoadByByteArray(string serverFileName)
        {
            byte[] returnData = null;

            string uri = this.getConfig("FilePath") + serverFileName;
            try
            {
                WebClient myWebClient = new WebClient();
                myWebClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                // The lease timeout is set on the host's shared ServicePoint, as in the upload
                // methods.
                ServicePoint servicePoint = ServicePointManager.FindServicePoint(new Uri(uri));
                servicePoint.ConnectionLeaseTimeout = 100000000;
                // DownloadData blocks until the full body has been read.
                returnData = myWebClient.DownloadData(uri);
                myWebClient.Dispose();
            }
            catch (Exception ex)
            {
                string s = uri + "Stream fileDownLoadToPc 에러\n" + ex.ToString();
                this.LogWrite(s);
                WMsg(s, uri);
            }

            return returnData;
        }

        /// <summary>
        /// 로컬 저장 경로가 기준 폴더 안에 있는지 확인
        /// </summary>
        private void checkLocalPath(string baseDir, string localFile)
        {
            // Both paths go through GetFullPath, which resolves ".", ".." and relative parts
            // against the current directory.
            string root = Path.GetFullPath(baseDir);
            // The trailing separator stops a sibling folder from passing the prefix test. For
            // example, root C:\tmp\ does not accept C:\tmp2\a.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith("\\"))
                root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(localFile);
            // The case-insensitive test suits Windows paths. The IOException thrown here ends in
            // the calling method's catch block.
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new IOException("파일 경로가 올바르지 않습니다: " + localFile);
        }

    }
}
