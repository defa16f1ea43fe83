/*
 * Starts a Windows Forms desktop program and sends it down one of many modes. Main shows a shared
 * progress form, reads a diagnostic flag file, and asks clsFirst.getExeForm for a mode string.
 * That string picks which form runs under Application.Run. Most modes then clean up temporary
 * folders, automation processes and related processes before the process exits. WebPostRequest
 * sends url-encoded form POSTs through HttpWebRequest, and it also has raw-socket helpers that
 * write an HTTP GET by hand and read until the server closes the connection.
 */
using System;
using System.Windows.Forms;
using System.IO;
using TXTextControl;
using DevComponents.DotNetBar.Metro;
using System.Net.Http;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections;
using HwpObjectLib;

using System.Runtime.CompilerServices;

namespace AlveLix
{
    static class Program
    {
        /// <summary>
        /// A single progress form that every branch of Main shows and hides, so its text changes as
        /// the program moves from loading to document work to shutdown.
        /// </summary>
        internal static FrmProgress _fProc = new FrmProgress();
        internal static FrmProgress2 progress = new FrmProgress2();

        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
		{
			DirectoryInfo di = new DirectoryInfo(Application.StartupPath);
			// The drive is reduced to its letter and colon, for example "D:\" becomes "D:", so it
			// can prefix paths such as "{drive}\velvetix\msg.txt".
			clsDef.velvetixDrive = di.Root.Name.Replace("\\", "").Replace("/", "");
			
			// Passing "test" as the first argument turns on the debug flag.
			if (args.Length > 0 && args[0] == "test") {
				clsDef.debug = true;
				clsDef.velvetixDrive = "c:";
			}
			clsDef.velvetixDrive = "c:";

			// The loading text is shown before the slower startup work; DoEvents lets the form
			// paint, because no message loop runs until Application.Run.
			_fProc.ShowForm(clsDef.ProgLoadingText);
			Application.DoEvents();

			// If the DPI call throws, the flag records false, so clsDef.SetProcessDpiAwareness
			// tells whether the setting took effect.
			try
			{
				clsDpi.SetProcessDpiAwareness(PROCESS_DPI_AWARENESS.Process_DPI_Unaware);
				clsDef.SetProcessDpiAwareness = true;
			}
			catch (Exception)
			{
				clsDef.SetProcessDpiAwareness = false;
			}


			clsCommon clcommon = new clsCommon();

			try
			{
				Application.EnableVisualStyles();
				// Diagnostic WMsg boxes appear only when msg.txt contains exactly "1"; any other
				// content leaves MSG_SHOW as it was.
				string chkMSG = clcommon.readFile(string.Format("{0}\\velvetix\\msg.txt", clsDef.velvetixDrive));
				if (chkMSG.Equals("1")) clsDef.MSG_SHOW = true;
                if (clsDef.MSG_SHOW) clsCommon.WMsg("clsFirst시작", "clsFirst");

                clsFirst clFirst = new clsFirst();
				// The mode string is compared with case-sensitive Equals in each branch below, so
				// "BYUL" and "byul" are different modes.
				string sExe = clFirst.getExeForm(args);
                
                if (clsDef.MSG_SHOW) clsCommon.WMsg(sExe, "!!!sExe====");

                // BYUL stores the mode name itself as filecd, and after FrmFileView closes it
                // skips the shutdown sequence used by the modes in the later block.
                if (sExe.Equals("BYUL") )
                {
					Application.DoEvents();
					clsDef.filecd = sExe;
                    Application.Run(new FrmFileView());
                }
				else if (sExe.Equals("hwpcomp"))
				{
					// hwpcomp starts an external comparer with six quoted arguments taken from the
					// clsDef file1/file2 fields, which must already hold values; Main does not
					// wait for it and returns at once.
					System.Diagnostics.Process program = new System.Diagnostics.Process();
					program.StartInfo.FileName = string.Format("{0}\\velvetix\\exe\\hwpCompare.exe", clsDef.velvetixDrive);
					string sArgument = string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\" \"{5}\"", clsDef.file1, clsDef.file1Title, clsDef.file1Revdt, clsDef.file2, clsDef.file2Title, clsDef.file2Revdt);
					program.StartInfo.Arguments = sArgument;
					program.Start();
				}
                else if (!sExe.Equals("check"))
                {
                    if (sExe.Equals("alvelix"))
                    {

                        if (clsDef.MSG_SHOW) clsCommon.WMsg("Application.Run(new FrmRe());", "programcs -1");
                        Application.Run(new FrmRe());
                        if (clsDef.MSG_SHOW) clsCommon.WMsg("Application.Run(new FrmRe()) end;", "programcs -1");
                    }
                    else if (sExe.Equals("prtlaw"))
                    {
                        // prtlaw and prtlaw4s differ only in this flag and in the extra ing()
                        // call; both run FrmDown and then delete the TmpPath folder.
                        clsDef.prtMokcha4Save = false;

					    _fProc.ShowForm(clsDef.ProgDocu);
					    Application.DoEvents();
					    Application.Run(new FrmDown());

                        clcommon.deleteFolder("TmpPath");
                    }
                    else if (sExe.Equals("prtlaw4s"))
                    {
                        clsDef.prtMokcha4Save = true;

					    _fProc.ShowForm(clsDef.ProgDocu);
					    _fProc.ing();
					    Application.DoEvents();
					    Application.Run(new FrmDown());
                        clcommon.deleteFolder("TmpPath");

                    }
                    else if (sExe.Equals("blanksin"))
                    {
					    _fProc.ShowForm();
					    _fProc.ing();
                        Application.DoEvents();
                        Application.Run(new FrmBlankSinGu());

                        clcommon.deleteFolder("TmpPath");
                    }
                    else if (sExe.Equals("downlaw"))
                    {
					    _fProc.ShowForm(clsDef.ProgLoadingText);
					    _fProc.ing();

                        Application.DoEvents();
                        // bookids and did are both read from the same "bookid" meta key.
                        clsDef.bookids = clcommon.getMeatXml("bookid");
                        clsDef.did = clcommon.getMeatXml("bookid");
                        Application.Run(new FrmDownLaw());

                    }
                    else if (sExe.Equals("fileview"))
                    {
					    _fProc.ShowForm(clsDef.ProgDocu);
					    _fProc.ing();

                        Application.DoEvents();

                        // filecd is upper-cased here and in promul, but it is used as read in
                        // fileview4down.
                        clsDef.filecd = clcommon.getMeatXml("filecd").ToUpper();
                        Application.Run(new FrmFileView());

                        clcommon.deleteFolder("TmpPath");

                    }
				    else if (sExe.Equals("approval"))
					    Application.Run(new FrmApproval());
				    else if (sExe.Equals("RULEGIAN"))
				    {
					    // The Gyuljae modes hide the progress form first, and RULEGIAN,
					    // ICPARULEGIAN, KISEDRULEGIAN and STURULEGIAN pass the mode string
					    // unchanged to FrmGyuljae.
					    _fProc.HideForm();

					    if (clsDef.MSG_SHOW) clsCommon.WMsg("RULEGIAN 시작");
					    Application.Run(new FrmGyuljae(sExe));
				    }
				    else if (sExe.Equals("ICPARULEGIAN"))
				    {
					    _fProc.HideForm();

					    if (clsDef.MSG_SHOW) clsCommon.WMsg("ICPARULEGIAN 시작");
					    Application.Run(new FrmGyuljae(sExe));
				    }

				    else if (sExe.Equals("KISEDRULEGIAN") || sExe.Equals("STURULEGIAN"))
                    {
					    _fProc.HideForm();

					    if (clsDef.MSG_SHOW) clsCommon.WMsg("KISEDRULEGIAN 시작");
                        Application.Run(new FrmGyuljae(sExe));

                        clcommon.deleteFolder("TmpPath");
                    }
				    //2014. 12.. 판례결정 화면처리
				    else if (sExe.Equals("SUITGIAN"))
                    {
                        // SUITGIAN, sajun and the multi modes pass fixed strings instead: sajun
                        // becomes "SAJUN", and KIERMULTIGIAN and MULTIGIAN both become
                        // "ICPARULEGIAN".
                        Application.Run(new FrmGyuljae("SUITGIAN"));
                    }
				    //2015. 03. 12 사전입법예고 화면 처리 (유사법령 > 사전입법예고)
				    else if (sExe.Equals("sajun"))
				    {
                        Application.Run(new FrmGyuljae("SAJUN"));
                    }
				    else if (sExe.Equals("promul"))
                    {
					    _fProc.ShowForm();
					    _fProc.ing();

					    Application.DoEvents();
                        clsDef.filecd = clcommon.getMeatXml("filecd").ToUpper();
                        Application.Run(new FrmFileView());
                    }
				
				    //2015.04.15 FrmAttachFile 추가
                    else if (sExe.Equals("attachfile"))
                    {
					    _fProc.HideForm();

					    Application.Run(new FrmGian());
				    }

				    //2016.07.06 FrmGian 추가
                    else if (sExe.Equals("formGian"))
                    {
					    _fProc.HideForm();

					    Application.Run(new FrmGian());
				    }
				 
				    //2015.08.04 부칙일괄생성 추가
                    else if (sExe.Equals("insertBuchick"))
                    {
					    // insertBuchick works without any message loop and then goes straight on
					    // to the shared shutdown below.
					    clsLaw MLaw = new clsLaw("Program.cs");
					    MLaw.insertBuchick(true);
				    }

				    //2014. 12.. 다수결정 화면처리
				    else if (sExe.Equals("KIERMULTIGIAN") || sExe.Equals("MULTIGIAN"))
				    {
					    if (clsDef.MSG_SHOW) clsCommon.WMsg("RULEGIANKIER 시작");
					    Application.Run(new FrmGyuljae("ICPARULEGIAN"));
				    }
				    else if (sExe.Equals("fileview4down"))
                    {
                        clsDef.filecd = clcommon.getMeatXml("filecd");
                        Application.Run(new FrmDown());
                        clcommon.deleteFolder("TmpPath");
                    }
                    else if (sExe.Equals("downloadfile"))
                    {
                        Application.Run(new FrmDownloadFile());
                    }
                    else
                    {
                        // An unknown mode only shows this message, and it still goes through the
                        // shutdown steps below.
                        clsCommon.WMsg("metaXml의 exeform 값이 잘못되었습니다.", "Main");
                    }

                    // After the chosen form closes, HWP automation processes are killed and their
                    // .asv files deleted, but only when automation was used.
                    if (clsWin.hwpAutomation)
                    {
					    clsWin.kill_autoHwpProcess();
					    clsWin.deleteAsvFiles();
				    }
				    if (clsDef.MSG_SHOW) clsCommon.WMsg("종료");
				
				    // Shutdown shows the end text, ends processes matched by the configured exe,
				    // the window title and the vshost name, and then Environment.Exit(0) ends the
				    // process.
				    _fProc.ShowForm(clsDef.ProgEnd);
				    clcommon.ProcessEnd(clsDef.ProcessEndExe, clsDef.winTitle, Application.ProductName + ".vshost");
				    _fProc.HideForm();
				    Environment.Exit(0);
				    Application.Exit();
				    if (clsDef.MSG_SHOW) clsCommon.WMsg("종료2");
                }

			}
			catch
			{
				// Any exception during dispatch runs the same process cleanup, but the program
				// ends through Application.Exit instead of Environment.Exit.
				_fProc.ShowForm(clsDef.ProgEnd);
				clcommon.ProcessEnd(clsDef.ProcessEndExe, clsDef.winTitle, Application.ProductName + ".vshost");
				_fProc.HideForm();
				Application.Exit();
			}
			finally
			{
				
			}
		}


		
    }

    /// <summary>
    /// Handles Web (HTTP) POST requests.
    /// </summary>
    class WebPostRequest
    {
        private System.Net.HttpWebRequest theRequest;
        private System.Net.HttpWebResponse theResponse;
        /// <summary>
        /// Holds ready-made "key=value" strings in call order; only the value part is URL-encoded.
        /// </summary>
        private System.Collections.ArrayList theQueryData; // array of key-value pairs
        private string _url = string.Empty;
        /// <summary>
        /// Constructor taking in the URL of the page to send the POST request to.
        /// </summary>
        /// <param name="url"></param>
        public WebPostRequest(string url)
        {
            // The request is created here, so each instance sends one POST to the URL given.
            theRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            theRequest.Method = "POST";
            theRequest.ProtocolVersion = System.Net.HttpVersion.Version11;
            // With no keep-alive and no Expect: 100-continue, the body is sent at once, with no
            // wait for a 100 response, and the connection is not reused.
            theRequest.KeepAlive = false;
            theRequest.ServicePoint.Expect100Continue = false;
            theQueryData = new System.Collections.ArrayList();
            _url = url;
        }

        /// <summary>
        /// Adds a key-value pair to the query data.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(string key, string value)
        {
            // For example, Add("q", "a b") stores "q=a+b", since UrlEncode turns a space into "+".
            theQueryData.Add(string.Format("{0}={1}", key, System.Web.HttpUtility.UrlEncode(value)));
        }

        /// <summary>
        /// Handles sending of the POST data and accepting the response.
        /// </summary>
        /// <returns>The response from the server</returns>
        public string GetResponse()
        {
            try
            {
                // change type and length as per manifest
                theRequest.ContentType = "application/x-www-form-urlencoded";
                theRequest.ReadWriteTimeout = 1000000;
                // Pairs are joined in the order they were added: "a=1" and "b=2" give "a=1&b=2".
                string postData = string.Join("&", (string[])theQueryData.ToArray(typeof(string)));
                // ContentLength counts characters, which equals the byte count written by the
                // StreamWriter only while the whole body, keys included, is ASCII.
                theRequest.ContentLength = postData.Length;

                //write the request
                System.IO.StreamWriter writer = new System.IO.StreamWriter(theRequest.GetRequestStream());
                writer.Write(postData);
                writer.Close();

                //do the request and get the response
                theResponse = (System.Net.HttpWebResponse)theRequest.GetResponse();
                System.IO.StreamReader reader = new System.IO.StreamReader(theResponse.GetResponseStream());
                return reader.ReadToEnd();
            }
            catch (Exception e)
            {
                // On any failure the caller gets the exception text where a response body would
                // be.
                return e.ToString();
            }
        }

        /// <summary>
        /// Sends a GET for "/" whose Host header is url and data joined together, and collects the
        /// whole reply as ASCII text.
        /// </summary>
        public void aa2(Uri targetUri, string url, string data)
        {
            string strbuf = string.Empty;

            try
            {
                Socket httpSkt = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                httpSkt.Connect(targetUri.Host, targetUri.Port);

                WebPostRequest.SendRequest(httpSkt, "GET / HTTP/1.1\r\n" +
                                    "Host: " + url + data + "\r\n" +
                                    "Connection: close\r\n\r\n");

                // Each Receive fills up to 64000 bytes, and each chunk is decoded and appended
                // before the next read.
                byte[] buffer = new byte[64000];

                StringBuilder sb = new StringBuilder(buffer.Length);

                // Reading continues until Receive returns 0, that is, until the peer closes the
                // connection, which the request's "Connection: close" asks it to do.
                int recvSize = httpSkt.Receive(buffer, buffer.Length, 0);

                while (recvSize.Equals(0) == false)
                {
                    sb.Append(Encoding.ASCII.GetString(buffer, 0, recvSize));
                    recvSize = httpSkt.Receive(buffer, buffer.Length, 0);
                }

                strbuf = sb.ToString();
            }
            catch (Exception e)
            {
                strbuf = e.ToString();
            }
        }

        /// <summary>
        /// Because ASCII encoding gives one byte per character, request.Length equals the buffer
        /// length, and the return value is the number of bytes the socket accepted.
        /// </summary>
        public static int SendRequest(Socket socket, string request)
        {
            // The request goes out as plain HTTP text, with nothing before the request line.
            int requestLength = request.Length;
            byte[] buffer = Encoding.ASCII.GetBytes(request);

            return socket.Send(buffer, requestLength, SocketFlags.None);
        }

        /// <summary>
        /// Uses the host and port of targetUri only to connect; the request line and Host header
        /// are fixed and do not come from targetUri.
        /// </summary>
        public static string ReadRawStringFromUri(Uri targetUri)
        {
            try
            {
                Socket httpSkt = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                httpSkt.Connect(targetUri.Host, targetUri.Port);

                // This request has no "Connection: close", so the read loop ends only when the
                // server closes the connection on its own.
                SendRequest(httpSkt, "GET / HTTP/1.1\r\n" +
                                    "Host: vrs.ngii.go.kr:2101\r\n\r\n");

                byte[] buffer = new byte[64000];
                StringBuilder sb = new StringBuilder(buffer.Length);
                int recvSize = httpSkt.Receive(buffer, buffer.Length, 0);

                while (recvSize.Equals(0) == false)
                {
                    sb.Append(Encoding.ASCII.GetString(buffer, 0, recvSize));
                    recvSize = httpSkt.Receive(buffer, buffer.Length, 0);
                }

                return sb.ToString();
            }
            catch
            {
                // Any socket or connect failure gives an empty string rather than an exception.
                return String.Empty;
            }
        }
        /// <summary>
        /// The Uri is built before the inner method's try block, so a malformed URL throws
        /// UriFormatException to the caller instead of returning empty.
        /// </summary>
        public static string ReadRawStringFromUri(string targetUrl)
        {
            return ReadRawStringFromUri(new Uri(targetUrl));
        }
    }
}
