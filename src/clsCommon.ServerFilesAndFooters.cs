/*
 * Gathers file and document helpers: downloading server text, uploading or deleting server files
 * through fileUpload, merging PDFs and stamping headers and footers on them, building footer and
 * date strings from database time, looking up book-related ids, local folder housekeeping,
 * revision-history checks and a work-log post. Upload and delete both build a userFile record
 * whose id, server name and type come from a server file name found by book id or state-history
 * id, then hand it to fileUpload. Many methods read the static clsDef state (site, serverMode,
 * BookInfo), so it must be set before they run. Most methods catch exceptions themselves,
 * reporting them through WMsg, Msg or LogWrite or ignoring them, and return an empty string or
 * false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using System.Data;
using System.Collections.Specialized;
using System.Web;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Security.Principal;
using System.Security.AccessControl;

using TXTextControl;
using TXTextControl.DocumentServer;

using DevComponents.DotNetBar;

using iTextSharp.text;
using iTextSharp.text.pdf;
using ICSharpCode.SharpZipLib;
using System.Net.Security;
using HwpObjectLib;
using Microsoft.Win32;

namespace AlveLix
{
    public partial class clsCommon
    {
        #region 화면 filehtmw.jsp 결과 파일 가져오기

        /// <summary>
        /// Returns the response body at ServerUri as text; on any failure it shows a message with
        /// the URI and exception and returns an empty string, so a caller cannot tell an empty
        /// response from a failed one.
        /// </summary>
        internal string fileDownLoadToString4jsp(string ServerUri)
        {
            string xmlStr = string.Empty;

            try
            {
                System.Net.WebClient wc = new System.Net.WebClient();
                // The response bytes are decoded as EUC-KR, so a server sending another encoding
                // would give garbled Korean text.
                wc.Encoding = Encoding.GetEncoding("euc-kr");

                // These ServicePointManager settings are process-wide, so they also apply to every
                // later request in the application; they must be set before DownloadString so an
                // HTTPS URI can negotiate TLS 1.0 to 1.2.
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                xmlStr = wc.DownloadString(ServerUri);

            }
            catch (Exception ex)
            {
                WMsg("다운로드가 실패하였습니다.\r관리자에게 문의 하세요!" + "\r" + ServerUri + "\r" + ex.ToString(), "fileDownLoadToString4jsp");
            }
            return xmlStr;
        }

        #endregion

        /// <summary>
        /// 정보보기
        /// </summary>
        public void ViewProperties(IHwpObject axHwpCtrl1, String ViewProperties)
        {
            try
            {
                // The action name comes from the ViewProperties parameter, not a fixed name; the
                // set's ApplyTo item is set to 3 before Execute runs the action on the control,
                // and any failure is only shown as a message.
                dynamic hAction = axHwpCtrl1.CreateAction(ViewProperties);
                dynamic hSet = hAction.CreateSet();
                dynamic hItemSet = hSet.CreateItemSet("ViewProperties", "ViewProperties");

                hSet.SetItem("ApplyTo", 3);



                hAction.Execute(hSet);


            }
            catch (Exception ex)
            {
                WMsg(ex.ToString(), "ViewProperties");
            }
        }

        /// <summary>
        /// file
        /// </summary>
        internal bool fileDelete(string bookid, string statehistoryid, string filecd, bool msg)
        {
            // Stays false unless the non-server-mode branch is reached; the server-mode branch
            // returns directly with the outcome of fileUpload.
            bool ctrlResult = false;

            try
            {
                // An empty file code is rejected before any lookup, with a warning.
                if (filecd == "")
                {
                    WMsg("파일 종류가 선택 되지 않았습니다.", "파일종류 오류");
                    return false;
                }

                string serverFileNameWithPath = string.Empty;

                // These file codes are stored per book, so the server file is found by bookid;
                // every other code is found by statehistoryid.
                if (filecd == "BUSIN" || filecd == "BUCARD" || filecd == "EVVITRO_001" || filecd == "EVVITRO_002" || filecd == "EVVITRO_003")
                    serverFileNameWithPath = getServerFileNameByBookId(bookid, filecd);
                else
                    serverFileNameWithPath = getServerFileNameByStateHistoryId(statehistoryid, filecd);

                // An empty name means the server holds no file of this kind for that id.
                if (!serverFileNameWithPath.Equals(""))
                {
                    // The server file is downloaded to the PC first; when the returned local path
                    // is non-empty it becomes the record's fullname.
                    string pcFileName = fileDownLoadToPc(serverFileNameWithPath);

                    /// 처리할 파일정보 클래스 설정
                    clsCommon.userFile uF = new clsCommon.userFile();
                    FileInfo fi = new FileInfo(serverFileNameWithPath);

                    // The id is the server file name without its extension: a server path ending
                    // in 12345.pdf gives fileid 12345, serverfile 12345.pdf and filetype pdf.
                    string fileid = fi.Name.Replace(fi.Extension, "");
                    uF.fileid = fileid;     /// ID를 얻어서 파일명
                    uF.filecd = filecd;                 /// 파일종류
                    uF.pcfilename = fi.Name;
                    uF.serverfile = uF.fileid + fi.Extension;      /// file id + 확장자
                    // Substring(1) drops the leading dot; a name with no extension makes it throw,
                    // which the catch reports and turns into false.
                    uF.filetype = fi.Extension.Substring(1);      /// 확장자
                    // State code, book id and state-history id come from the current
                    // clsDef.BookInfo, not from the bookid and statehistoryid arguments used for
                    // the lookup.
                    uF.statecd = clsDef.BookInfo.stateCd;        /// 상태코드
                    uF.bookid = clsDef.BookInfo.bookId;
                    uF.statehistoryid = clsDef.BookInfo.stateHistoryId;
                    if (pcFileName != string.Empty)
                    {
                        fi = new FileInfo(pcFileName);
                        uF.fullname = fi.FullName;
                    }
                    uF.contid = "";
                    // work is DELETE here and INSERT in upLoadToServer; fileUpload receives the
                    // same kind of record either way.
                    uF.work = "DELETE";       /// 처리구분

                    // fileUpload is called only in server mode; otherwise nothing is sent and the
                    // method reports success.
                    if (clsDef.serverMode)
                    {
                        if (!fileUpload(uF))
                        {
                            return false;
                        }

                        return true;
                    }
                    else
                    {
                        ctrlResult = true;
                    }
                }
                else
                {
                    // With msg false and no server file, ctrlResult stays false and the method
                    // returns false without a message.
                    if (msg)
                    {
                        WMsg("서버에 저장된 파일이 없습니다.", findFilecdHname(filecd));
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                WMsg(ex.ToString(), "");
                ctrlResult = false;
            }

            return ctrlResult;
        }
        #region File
        /// <summary>
        /// 파일열기
        /// </summary>
        /// <returns></returns>
        internal string fileOpen()
        {
            string fileFullName = string.Empty;

            // Shows a picker for any file type and returns the chosen full path, or an empty
            // string when the dialog is cancelled or throws.
            OpenFileDialog od = new OpenFileDialog();
            try
            {
                od.Filter = "모든파일 (*.*;)|*.*";

                if (od.ShowDialog() == DialogResult.OK)
                {
                    string temp = od.FileName;
                    FileInfo fi = new FileInfo(temp);

                    fileFullName = temp;
                }
                else
                {
                    fileFullName = "";
                }
            }
            catch (Exception ex)
            {
                Msg(ex.ToString(), "");
            }

            return fileFullName;
        }


        /// <summary>
        /// 서버에 저장
        /// </summary>
        internal bool upLoadToServer(string fileName, string statecd, string report, string stateHisoryId, string bookId, bool msg)
        {
            try
            {
                // gulName is the display name of the file code and appears in every message this
                // method shows.
                string gulName = findFilecdHname(report);

                string fileid = string.Empty;
                string serverFileNameWithPath = string.Empty;

                // Per-book codes, BURES among them here, are looked up by bookId; all other codes
                // by stateHisoryId.
                if (report == "BUSIN" || report == "BURES" || report == "BUCARD" || report == "EVVITRO_001" || report == "EVVITRO_002" || report == "EVVITRO_003")
                {
                    serverFileNameWithPath = getServerFileNameByBookId(bookId, report);
                }
                else
                {
                    serverFileNameWithPath = getServerFileNameByStateHistoryId(stateHisoryId, report);
                }

                // When a server file already exists its id is reused so the upload replaces it;
                // otherwise a new id is requested.
                if (!serverFileNameWithPath.Equals(""))
                {
                    if (msg)
                    {
                        // Declining the overwrite prompt returns true, so the caller sees success
                        // even though nothing was uploaded.
                        if( !ynMsg("서버에 " + gulName + "파일이 이미 저장되어 있습니다.\n\n서버파일을 덮어쓰시겠습니까?", "서버로저장"))
                            return true;
                    }

                    // Everything before the first dot is the id: for 12345.hwp this is 12345.
                    fileid = serverFileNameWithPath.Remove(serverFileNameWithPath.IndexOf("."));
                }
                else
                {
                    // A returned id containing 오류 is treated as a failed request and stops the
                    // upload with a warning.
                    fileid = getID("FileID");

                    if (fileid.Contains("오류"))
                    {
                        WMsg("getId 오류!" + '\r' + '\r' + "잠시후에 다시 작업해 보시고 문제가 계속되면" + '\r' + '\r' + " 관리자에게 문의하세요!", "getID 오류");
                        return false;
                    }
                }

                // The local file supplies the extension and name: a local report.pdf with id 12345
                // is stored as 12345.pdf with filetype pdf.
                FileInfo fi = new FileInfo(fileName);
                
                /// 처리할 파일정보 클래스 설정
                clsCommon.userFile uWF = new clsCommon.userFile();
                uWF.fileid = fileid;     /// ID를 얻어서 파일명
                uWF.filecd = report;  /// 파일종류
                uWF.pcfilename = fi.Name;
                uWF.serverfile = fileid + fi.Extension;   /// file id + 확장자
                uWF.bookid = bookId;
                uWF.statecd = statecd;
                uWF.filetype = fi.Extension.Substring(1);   /// 확장자
                uWF.fullname = fileName;    /// Full Name
                uWF.work = "INSERT";        /// 처리구분
                // statehistoryid comes from clsDef.BookInfo; the stateHisoryId argument is used
                // only for the lookup above.
                uWF.statehistoryid = clsDef.BookInfo.stateHistoryId;
                if (!fileUpload(uWF))
                {
                    WMsg(gulName + " 파일 저장에 실패하였습니다!", "파일저장실패");
                    return false;
                }
                // The success message is shown only when msg is true; failures are always shown.
                if (msg)
                    WMsg(gulName + " 파일 저장이 완료되었습니다!", "파일저장");

                return true;
            }
            catch (Exception ex)
            {
                WMsg(ex.ToString(), "upLoadToServer");
                return false;
            }
        }

        /// <summary>
        /// 파일병합
        /// </summary>
        /// <param name="outputFile"></param>
        /// <param name="files"></param>
        internal bool MergeDocuments(string outputFile, string[] files)
        {
            // Holds the file being read so the failure log can name the input that could not be
            // processed.
            string filesss = string.Empty;

            // Created before the try so the catch can close it if it was already opened.
            Document document = new Document();

            try
            {
                // An empty array, or one whose entries are all null or empty, fails at once: only
                // then does the concatenation give an empty string.
                if (files.Length == 0)
                {
                    return false;
                }

                string tmpStr2 = string.Empty;
                foreach (string str2 in files)
                {
                    tmpStr2 += str2;
                }
                if (tmpStr2 == string.Empty)
                {
                    return false;
                }

                // FileMode.Create truncates any existing output file, so a failed merge can leave
                // it partly written.
                FileStream fs = new FileStream(outputFile, FileMode.Create);

                // PdfCopy copies pages unchanged from each reader into the output, in the order of
                // the array.
                PdfCopy writer = new PdfCopy(document, fs);
                document.Open();
                foreach (string f in files)
                {
                    // Null or empty entries are skipped, so the remaining files still merge.
                    if (f == null || f == string.Empty)
                    {
                        continue;
                    }
                    filesss = f;

                    // No owner password is passed to the reader.
                    byte[] userPD = null;

                    PdfReader reader = new PdfReader(f, userPD);

                    int iPageNums = reader.NumberOfPages;
                    // iTextSharp numbers pages from 1, so the loop runs 1 through NumberOfPages
                    // inclusive.
                    for (int iPageCount = 1; iPageCount <= iPageNums; iPageCount++)
                    {
                        PdfImportedPage importedPage = writer.GetImportedPage(reader, iPageCount);
                        writer.AddPage(importedPage);
                    }
                }
                // Closing the document finishes writing the output; before this the merged PDF is
                // incomplete.
                document.Close();

                return true;
            }
            catch (Exception ex)
            {
                // A read or copy failure is logged with the file in progress and not shown to the
                // user.
                string err = "파일이 손상되었습니다.\r\r" + filesss + "\r\r" + ex.ToString();
                LogWrite("MergeDocuments " + err);

                try
                {
                    // Closing a half-written document may itself throw, so that error is ignored
                    // and false is returned.
                    if (document.IsOpen()) document.Close();
                }
                catch { }

                return false;
            }
        }


        /// <summary>
        /// 바닥글 추가 iTextSharp
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <param name="footerStr"></param>
        /// <returns></returns>
        internal bool addFooter(string fileFullName, string footerStr, bool footer)
        {
            try
            {
                // An empty path or a missing file returns false without a message.
                if (fileFullName == string.Empty) return false;

                System.IO.FileInfo fi = new FileInfo(fileFullName);

                if (!fi.Exists) return false;

                // Batang is located in the Fonts folder beside the Windows system folder and
                // registered so GetFont can find it by its Korean family name; Identity-H encoding
                // is needed to render Korean text.
                string strFontPath = (Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\..\Fonts\batang.ttc");
                FontFactory.Register(strFontPath);
                iTextSharp.text.Font font = FontFactory.GetFont("바탕체", "Identity-H", 10);

                // The whole PDF is read into memory because the stamper writes to a MemoryStream,
                // and the file is overwritten only after stamping succeeds.
                byte[] sourcePDF = System.IO.File.ReadAllBytes(fileFullName);
                using (var ms = new System.IO.MemoryStream())
                {
                    var pdfReader = new iTextSharp.text.pdf.PdfReader(sourcePDF);

                    using (var pdfStamper = new iTextSharp.text.pdf.PdfStamper(pdfReader, ms))
                    {
                        // sum is read once; every page gets the text left-aligned at x 30 with no
                        // rotation.
                        for (int i = 1, sum = pdfReader.NumberOfPages; i <= sum; i++)
                        {
                            // PDF coordinates start at the lower-left corner: footer true puts the
                            // text at y 30 near the bottom, false at y 800 near the top of an A4
                            // page, which is about 842 points tall.
                            if (footer)
                            {
                                iTextSharp.text.pdf.ColumnText.ShowTextAligned(
                                    pdfStamper.GetOverContent(i),
                                    Element.ALIGN_LEFT,
                                    new Phrase(footerStr, font),
                                    30, 30, 0);
                            }
                            else
                            {
                                iTextSharp.text.pdf.ColumnText.ShowTextAligned(
                                    pdfStamper.GetOverContent(i),
                                    Element.ALIGN_LEFT,
                                    new Phrase(footerStr, font),
                                    30, 800, 0);
                            }
                        }
                    }

                    // ToArray works even if disposing the stamper closed the MemoryStream, and it
                    // now holds the complete stamped PDF.
                    sourcePDF = ms.ToArray();
                }

                // Replaces the original file; any earlier exception leaves it untouched.
                System.IO.File.WriteAllBytes(fileFullName, sourcePDF);

                return true;
            }
            catch (Exception ex)
            {
                WMsg(ex.ToString(), "addFooter");
                return false;
            }

        }

        /// <summary>
        /// 좌우에 padding처리한 footer와 머리글 추가
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <param name="footerStr1"></param>
        /// <param name="footerStr2"></param>
        /// <returns></returns>
        internal bool addHeaderFooter4Pridenix(string fileFullName, string headerStr, string footerStr1, string footerStr2)
        {
            try
            {
                string footerStr3 = string.Empty;

                if (fileFullName == string.Empty) return false;

                System.IO.FileInfo fi = new FileInfo(fileFullName);

                if (!fi.Exists) return false;

                string strFontPath = (Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\..\Fonts\batang.ttc");
                FontFactory.Register(strFontPath);
                iTextSharp.text.Font font = FontFactory.GetFont("바탕체", "Identity-H", 10);

                byte[] sourcePDF = System.IO.File.ReadAllBytes(fileFullName);
                using (var ms = new System.IO.MemoryStream())
                {
                    var pdfReader = new iTextSharp.text.pdf.PdfReader(sourcePDF);

                    // Width and height come from page 1 and are used on every page, so pages of
                    // another size get positions computed for the first page.
                    iTextSharp.text.Rectangle size = pdfReader.GetPageSize(1);

                    float width = size.Width;
                    float height = size.Height;

                    using (var pdfStamper = new iTextSharp.text.pdf.PdfStamper(pdfReader, ms))
                    {


                        for (int i = 1, sum = pdfReader.NumberOfPages; i <= sum; i++)
                        {
                            // The centre footer carries page numbers: footerStr2 ABC on page 2 of
                            // 5 reads ABC [2/5].
                            footerStr3 = string.Format("{0} [{1}/{2}]", footerStr2, i.ToString(), sum.ToString());

                            // footer 생성
                            iTextSharp.text.pdf.ColumnText.ShowTextAligned(
                                pdfStamper.GetOverContent(i),
                                Element.ALIGN_LEFT,
                                new Phrase(footerStr1, font),
                                30, 30, 0);

                            // Starts at half the page width: on a 595-point-wide page the text
                            // begins at x 297.5.
                            iTextSharp.text.pdf.ColumnText.ShowTextAligned(
                                pdfStamper.GetOverContent(i),
                                Element.ALIGN_LEFT,
                                new Phrase(footerStr3, font),
                                width / 2, 30, 0);

                            // 홈페이지생성 footer
                            string homePage = getConfig("SITEURL");
                            // For BRIDERIO the right-hand footer is drawn with an empty string.
                            // getConfig is called once per page.
                            if (clsDef.site == clsDef.SiteList.BRIDERIO) homePage = string.Empty;
                            // Right-aligned so the text ends 30 points from the right edge.
                            iTextSharp.text.pdf.ColumnText.ShowTextAligned(
                                    pdfStamper.GetOverContent(i),
                                    Element.ALIGN_RIGHT,
                                    new Phrase(homePage, font),
                                    width - 30, 30, 0);

                            // header 생성
                            if (i % 2 == 0)
                            {
                                // Even pages put the header left-aligned at the top-left, odd
                                // pages right-aligned at the top-right: page 1 right, page 2 left,
                                // page 3 right.
                                iTextSharp.text.pdf.ColumnText.ShowTextAligned(
                                    pdfStamper.GetOverContent(i),
                                    Element.ALIGN_LEFT,
                                    new Phrase(headerStr, font),
                                    30, height - 30, 0);
                            }
                            else
                            {
                                iTextSharp.text.pdf.ColumnText.ShowTextAligned(
                                    pdfStamper.GetOverContent(i),
                                    Element.ALIGN_RIGHT,
                                    new Phrase(headerStr, font),
                                    width - 30, height - 30, 0);
                            }
                        }
                    }

                    sourcePDF = ms.ToArray();
                }

                System.IO.File.WriteAllBytes(fileFullName, sourcePDF);

                return true;
            }
            catch (Exception ex)
            {
                WMsg(ex.ToString(), "addFooter");
                return false;
            }

        }

        /// <summary>
        /// Guards values spliced into SQL text: only a non-empty string of ASCII digits passes
        /// unchanged; null, empty or anything else becomes the literal NULL, so 123 stays 123 while
        /// 12a gives BOOKID=NULL, which matches no row.
        /// </summary>
        private static string toSqlNumber(string value)
        {
            if (value != null && Regex.IsMatch(value, "^[0-9]+$"))
                return value;
            return "NULL";
        }

        /// <summary>
        /// PRIDENIX uses the grade-based footer for the given book; every other site uses the
        /// user-and-time footer, which ignores bookId.
        /// </summary>
        internal string getFooterStr(string bookId)
        {
            try
            {
                if (clsDef.site == clsDef.SiteList.PRIDENIX)
                    return getFooterStr4PRIDENIX(bookId);
                else
                    return getFooterStr();

            }
            catch (System.Exception ex)
            {
                WMsg(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the BOOKCODE column of the book's rule-history row through getDataFromDB, which
        /// receives the query, the book id and the column name; an exception is shown and gives an
        /// empty string.
        /// </summary>
        internal string getBookCode(string bookid)
        {
            try
            {
                string strQuery = string.Format("select BOOKID as ID,TITLE,BOOKCODE from TB_LM_RULEHISTORY where BOOKID={0} ", toSqlNumber(bookid));

                // For MIVAFEN the ID is cast through DECIMAL(20) to VARCHAR so it comes back as
                // plain digits. The other branches return the raw column.
                if (clsDef.site == clsDef.SiteList.MIVAFEN)
                {
                    strQuery = string.Format("select CAST(CAST(BOOKID  AS DECIMAL(20)) AS VARCHAR(20)) as ID, TITLE,BOOKCODE from TB_LM_RULEHISTORY where BOOKID={0} ", toSqlNumber(bookid));
                }

                string bookcode = getDataFromDB(strQuery, bookid, "BOOKCODE");

                return bookcode;
            }
            catch (System.Exception ex)
            {
                WMsg(ex);
                return string.Empty;
            }

        }


        internal string getHeaderStr(string bookid)
        {
            try
            {
                // Same row and dialect choice as getBookCode.
                string strQuery = string.Format("select BOOKID as ID,TITLE,BOOKCODE from TB_LM_RULEHISTORY where BOOKID={0} ", toSqlNumber(bookid));

                if (clsDef.site == clsDef.SiteList.MIVAFEN)
                    strQuery = string.Format("select CAST(CAST(BOOKID  AS DECIMAL(20)) AS VARCHAR(20)) as ID,TITLE,BOOKCODE from TB_LM_RULEHISTORY where BOOKID={0} ", toSqlNumber(bookid));


                // getDataFromDB is called once per column, so the query runs twice.
                string bookcode = getDataFromDB(strQuery, bookid, "BOOKCODE");
                string title = getDataFromDB(strQuery, bookid, "TITLE");

                // The book code prefixes the title only for BRIDERIO and BELDETEC, and only when
                // it is non-empty.
                if ((clsDef.site == clsDef.SiteList.BRIDERIO || clsDef.site == clsDef.SiteList.BELDETEC) && bookcode != "")
                    return bookcode + " " + title;
                else
                    return title;
            }
            catch (System.Exception ex)
            {
                WMsg(ex);
                return string.Empty;
            }

        }

        internal string getFooterStr()
        {
            try
            {
                string sQuery = string.Empty;

                // The dialect is chosen by site first, then by the dbms config, so the listed
                // sites get the SQL Server form whatever dbms says; CONVERT style 112 gives
                // yyyymmdd and style 24 hh:mi:ss.
                if (clsDef.site == clsDef.SiteList.BRIDERIO ||
                    clsDef.site == clsDef.SiteList.MIVAFEN ||
                    clsDef.site == clsDef.SiteList.GALNENO ||
                    clsDef.site == clsDef.SiteList.IXVITEC ||
                    getConfig("dbms") == "MSSQL")
                    sQuery = "SELECT  CONVERT(VARCHAR, GETDATE(), 112) || '-'|| CONVERT(VARCHAR, GETDATE(), 24) as ID ";
                else if (clsDef.site == clsDef.SiteList.KR || getConfig("dbms") == "CUBRID")
                    sQuery = "select to_char(sysdatetime,'YYMMDD-HH24MISS') as ID";
                else if (getConfig("dbms") == "MYSQL")
                    sQuery = "select DATE_FORMAT(NOW(),'%Y-%m-%d %H:%i:%s') as ID";
                else
                    sQuery = "select to_char(sysdate,'YYMONDD-hh24miss') as ID from dual";

                // The database result comes back as XML and the text of its ID node is the
                // formatted server time, so the footer uses database time, not the PC clock.
                string xmlStr = getXmlDataFromDB(sQuery);

                clsCommon.doc_root dc = getDocRoot(xmlStr);
                // When no ID node is found SelectSingleNode returns null, this line throws and the
                // method returns an empty string.
                string footer = dc.root.SelectSingleNode(clsDef.descendant + "ID").InnerText;

                string sabun = getMeatXml("sabun");
                string gradeCd = getMeatXml("grade");
                if (clsDef.site == clsDef.SiteList.GALNENO)
                {
                    // GALNENO replaces the dashes in the time with spaces, and its footer joins
                    // sabun and time with a space instead of a dash.
                    footer = footer.Replace("-", " ");
                }
                // With sabun S1, time text X and grade 03 this gives S1-X-03; an empty grade drops
                // the final dash and grade, giving S1-X.
                string _footer = string.Format("{0}-{1}{2}", sabun, footer, gradeCd == "" ? "" : "-" + gradeCd);
                if (clsDef.site == clsDef.SiteList.GALNENO)
                {
                    _footer = string.Format("{0} {1}{2}", sabun, footer, gradeCd == "" ? "" : "-" + gradeCd);
                }

                return _footer;
            }
            catch (System.Exception ex)
            {
                WMsg(ex.ToString(), "getFooterStr");
                return string.Empty;
            }
        }


        /// <summary>
        /// 년월일을 구한다
        /// </summary>
        /// <returns></returns>
        internal string GetSysDate()
        {
            try
            {
                // Here MYSQL is tested before KR and CUBRID, the reverse of getFooterStr, so a KR
                // site configured for MYSQL gets the MySQL query; that form gives yyyy-mm-dd while
                // the others give yyyymmdd.
                string sQuery = string.Empty;

                if (clsDef.site == clsDef.SiteList.BRIDERIO ||
                    clsDef.site == clsDef.SiteList.MIVAFEN ||
                    clsDef.site == clsDef.SiteList.GALNENO ||
                    clsDef.site == clsDef.SiteList.IXVITEC ||
                    getConfig("dbms") == "MSSQL")
                    sQuery = "SELECT  CONVERT(VARCHAR, GETDATE(), 112) as ID ";
                else if (getConfig("dbms") == "MYSQL")
                    sQuery = "select DATE_FORMAT(NOW(),'%Y-%m-%d') as ID";
                else if (clsDef.site == clsDef.SiteList.KR || getConfig("dbms") == "CUBRID")
                    sQuery = "select to_char(sysdatetime,'YYYYMMDD') as ID";
                else
                    sQuery = "select to_char(sysdate,'YYYYMMDD') as ID from dual";

                string xmlStr = getXmlDataFromDB(sQuery);
                // An empty query result returns an empty string before any XML parsing.
                if (xmlStr == string.Empty) return string.Empty;

                clsCommon.doc_root dc = getDocRoot(xmlStr);
                string result = dc.root.SelectSingleNode(clsDef.descendant + "ID").InnerText;

                return result;
            }
            catch (System.Exception ex)
            {
                WMsg(ex.ToString(), "GetSysdate");
                return string.Empty;
            }
        }

        internal string getFooterStr4PRIDENIX(string bookId)
        {
            try
            {
                string sQuery = string.Empty;

                // DT is the database's sysdate as yyyymmdd-hh24miss and GRADE the book's grade;
                // each is read by a separate getDataFromDB call, so the query runs twice.
                sQuery = string.Format("select BOOKID as ID, to_char(sysdate,'YYYYMMDD-hh24miss') as DT,GRADE from TB_LM_RULEHISTORY where BOOKID={0} ", toSqlNumber(bookId));


                string sysdate = getDataFromDB(sQuery, bookId, "DT");
                string gradeCd = getDataFromDB(sQuery, bookId, "GRADE");

                // 2018.05.29 문서등급 06인 경우는 DL로 처리 (초안에 많음.)
                gradeCd = gradeCd.PadLeft(2, '0');
                // Padding comes first, so a stored grade 6 also becomes 06 and then DL.
                if (gradeCd == "06")
                {
                    gradeCd = "DL";
                }

                string sabun = getMeatXml("sabun");
                string footer = string.Empty;


                // With sabun S1 and time X: grade DL gives DL-S1-X and grade 03 gives DL03-S1-X;
                // without a sabun these become DL-X and DL03-X.
                if (gradeCd == "DL")
                {
                    if (sabun != "")
                        footer = footer = string.Format("DL-{0}-{1}", sabun, sysdate);
                    else
                        footer = string.Format("DL-{0}", sysdate);
                }
                else
                {
                    if (sabun != "" && gradeCd != "")
                        footer = string.Format("DL{0}-{1}-{2}", gradeCd, sabun, sysdate);
                    else if (sabun == "" && gradeCd != "")
                        footer = string.Format("DL{0}-{1}", gradeCd, sysdate);
                    else if (sabun != "" && gradeCd == "")
                        footer = string.Format("{0}-{1}", sabun, sysdate);
                }

                return footer;
            }
            catch (System.Exception ex)
            {
                WMsg(ex.ToString(), "getFooterStr");
                return string.Empty;
            }
        }

        internal string getSystemDate()
        {
            try
            {
                // Returns database date-time text whose shape depends on the dialect; SQL Server
                // style 11 gives yy/mm/dd, followed by a dash and the hh:mi:ss time.
                string sQuery = string.Empty;

                if (clsDef.site == clsDef.SiteList.BRIDERIO ||
                    clsDef.site == clsDef.SiteList.MIVAFEN ||
                    clsDef.site == clsDef.SiteList.GALNENO ||
                    clsDef.site == clsDef.SiteList.IXVITEC ||
                    getConfig("dbms") == "MSSQL")
                    sQuery = "select CONVERT(VARCHAR, GETDATE(), 11) || '-' || CONVERT(VARCHAR, GETDATE(), 24) as ID";
                else if (clsDef.site == clsDef.SiteList.KR || getConfig("dbms") == "CUBRID")
                    sQuery = "select to_char(sysdatetime,'YYMMDD-HH24MISS') as ID";
                else if (getConfig("dbms") == "MYSQL")
                    sQuery = "select DATE_FORMAT(NOW(),'%Y-%m-%d %H:%i:%s') as ID";
                else
                    sQuery = "select to_char(sysdate,'yy/mm/dd-hh24:mi:ss') as ID from dual";

                string xmlStr = getXmlDataFromDB(sQuery);

                clsCommon.doc_root dc = getDocRoot(xmlStr);
                string result = dc.root.SelectSingleNode(clsDef.descendant + "ID").InnerText;

                return result;
            }
            catch (System.Exception ex)
            {
                WMsg(ex.ToString(), "getSystemDate");
                return string.Empty;
            }
        }

        internal string getStatehistoryIdByBookId(string bookId)
        {
            try
            {
                // Selects the book's state-history id among rows whose stateid is 5000, 6000 or
                // 7000; any error returns an empty string without a message.
                string strQuery = string.Format("select a.statehistoryid, a.bookid as ID from TB_LM_STATEHISTORY a where a.bookid = {0} and a.stateid in ('5000','6000','7000') ", toSqlNumber(bookId));


                if (clsDef.site == clsDef.SiteList.MIVAFEN)
                {
                    strQuery = string.Format("select CAST(CAST(a.statehistoryid  AS DECIMAL(20)) AS VARCHAR(20)) as statehistoryid, CAST(CAST(a.bookid   AS DECIMAL(20)) AS VARCHAR(20)) as ID from TB_LM_STATEHISTORY a where a.bookid = {0} and a.stateid in ('5000','6000','7000')", toSqlNumber(bookId));
                }

                string statehistoryid = getDataFromDB(strQuery, bookId, "STATEHISTORYID");

                return statehistoryid;
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }

        internal string getOBookIdByBookId(string bookId)
        {
            try
            {
                // Returns the book's OBOOKID; the local named statehistoryid holds that value, and
                // any error gives an empty string silently.
                string strQuery = string.Format("select obookid, bookid as ID from TB_LM_RULEHISTORY  where bookid = {0} ", toSqlNumber(bookId));

                if (clsDef.site == clsDef.SiteList.MIVAFEN)
                {
                    strQuery = string.Format("select CAST(CAST(obookid  AS DECIMAL(20)) AS VARCHAR(20)) as obookid, CAST(CAST(BOOKID  AS DECIMAL(20)) AS VARCHAR(20)) as ID from TB_LM_RULEHISTORY  where bookid = {0} ", toSqlNumber(bookId));
                }

                string statehistoryid = getDataFromDB(strQuery, bookId, "OBOOKID");

                return statehistoryid;
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }
        #endregion

        internal void deleteFile(DirectoryInfo d)
        {
            try
            {
                // Today's date is normalised through GetDateString into yyyy-MM-dd text for the
                // comparison below.
                string today = DateTime.Now.ToShortDateString();
                today = Convert.ToDateTime(GetDateString(today)).ToString("yyyy-MM-dd");

                string[] files = Directory.GetFiles(d.FullName, "*.*");
                foreach (string f in files)
                {
                    FileInfo fi = new FileInfo(f);

                    string tmp = string.Empty;

                    tmp = fi.CreationTime.ToShortDateString();

                    tmp = fi.CreationTime.AddDays(7).ToShortDateString();


                    // The dates are compared as strings: when today's text sorts after the
                    // creation-date-plus-seven-days text, the file is deleted.
                    if (today.CompareTo(tmp) > 0)
                    {
                        fi.Delete();
                    }
                }

                // Subfolders are cleaned recursively after the files; folders themselves are never
                // removed, and an exception anywhere ends the rest of the pass silently.
                DirectoryInfo[] dirList = d.GetDirectories();
                foreach (DirectoryInfo dirInfo in dirList)
                {
                    deleteFile(dirInfo);
                }
            }
            catch { }
        }

        internal string createFolder(string folderName)
        {
            // The argument is first used as a config key; when the config has no value for it, the
            // argument itself is the path, which is created if absent; an empty string is returned
            // when creation fails.
            string _folderName = getConfig(folderName);
            if (_folderName == string.Empty)
                _folderName = folderName;

            try
            {
                if (!Directory.Exists(_folderName))
                {
                    Directory.CreateDirectory(_folderName);
                }
            }
            catch
            {
                _folderName = "";
            }
            return _folderName;
        }

        /// <summary>
        /// Like createFolder but takes the path directly, with no config lookup.
        /// </summary>
        internal string createFolder4send(string folderName)
        {
            try
            {
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
                return folderName;
            }
            catch
            {
                return string.Empty;
            }
        }

        internal void deleteFolder(string folderName)
        {
            try
            {
                // Resolves the path the same way as createFolder, then deletes it with all
                // contents; errors such as a locked file are ignored, so the folder can remain
                // partly deleted.
                string _folderName = getConfig(folderName);
                if (_folderName == string.Empty)
                    _folderName = folderName;

                if (Directory.Exists(_folderName))
                {
                    Directory.Delete(_folderName, true);
                }
            }
            catch (Exception)
            {

            }

        }

        internal void deleteFolder4send(string folderName)
        {
            try
            {
                // Deletes the given path directly, with no config lookup; errors are ignored as in
                // deleteFolder.
                if (Directory.Exists(folderName))
                {
                    Directory.Delete(folderName, true);
                }
            }
            catch (Exception)
            {

            }

        }

        internal bool canSinGu(clsCommon.doc_root dcLaw, string revCha, bool showMsg, string report)
        {
            // Decides whether revision revCha has a usable previous revision; report only fills in
            // the messages. Any failed check sets msg, and a non-empty msg makes the result false.
            bool re = true;

            try
            {
                if (dcLaw == null) return false;

                // descendant:: searches the whole history tree for the first hisitem whose revcha
                // matches exactly.
                string xpath = "descendant::hisitem[@revcha=\"" + revCha + "\"]";

                XmlNode nd = dcLaw.root.SelectSingleNode(xpath);

                string msg = string.Empty;
                if (nd == null)
                {
                    msg = "개정이력을 찾을 수 없습니다.";  // 개정이력을 찾을 수 없습니다.
                }
                else if (getNodeAttVal(nd, "revcd").Equals("전부개정"))
                {
                    msg = string.Format("지금 차수에서 전부개정되어 {0} 없습니다.", report);
                }
                else if (getNodeAttVal(nd, "revcd").Equals("제정"))
                {
                    msg = string.Format("지금 차수에서 제정되어 {0} 없습니다", report);
                }
                else if (getNodeAttVal(nd, "revcd").Equals("폐지"))
                {
                    msg = string.Format("지금 차수에서 폐지되어 {0} 없습니다", report);
                }
                // 20150723 규정번호가 같은것은 제정 또는 전부개정법이다.
                if (nd != null)
                {
                    string bookId = nd.GetAttVal(clsDef.hisItemAttr.bookid);
                    string oBookId = nd.GetAttVal(clsDef.hisItemAttr.obookid);

                    // Runs after the revcd checks and replaces their message whenever bookid
                    // equals obookid.
                    if (bookId == oBookId)
                    {
                        msg = string.Format("지금 차수에서 제정 또는 전부개정되어 {0} 없습니다", report);
                    }
                }
                if (msg == "")
                {
                    // The next sibling is treated as the previous revision; there is none for the
                    // last item, and one marked noformyn Y also fails.
                    System.Xml.XmlNode ndPriv = nd.NextSibling;

                    if (ndPriv == null)
                    {
                        msg = string.Format("이전 내역이 없어 {0} 없습니다.", report);
                    }
                    else if (getNodeAttVal(ndPriv, "noformyn").Equals("Y"))
                    {
                        msg = string.Format("이전 차수가 비정형 문서이어서 {0} 없습니다.", report);

                    }
                }

                if (msg != "")
                {
                    // With showMsg the progress form is hidden before the warning is shown;
                    // without it the method returns false silently.
                    if (showMsg)
                    {
                        Program._fProc.HideForm();
                        WMsg(msg, "문서확인");
                    }

                    re = false;
                }
                return re;
            }
            catch
            {
                // Any exception, for example from a missing root, returns false with no message.
                return false;
            }

        }

        internal string getBeforeLawTitle(clsCommon.doc_root dcLaw, string revCha)
        {
            // Returns the title of the item after the matching hisitem, the same item canSinGu
            // treats as the previous revision; empty when either is missing or on error.
            string re = string.Empty;
            try
            {

                string xpath = "descendant::hisitem[@revcha=\"" + revCha + "\"]";

                System.Xml.XmlNode nd = dcLaw.root.SelectSingleNode(xpath);
                string msg = string.Empty;
                if (nd != null)
                {
                    System.Xml.XmlNode ndPriv = nd.NextSibling;

                    if (ndPriv != null)
                    {
                        re = getNodeAttVal(ndPriv, clsDef.hisItemAttr.title);
                    }
                }
            }
            catch { }

            return re;
        }
        // 작업로그 저장
        internal void setLog(string actiongbn)
        {
            string serverLog = string.Empty;
            try
            {

                // The log is sent only in server mode; otherwise the method does nothing.
                if (clsDef.serverMode)
                {
                    System.Net.WebClient myWebClient = new System.Net.WebClient();
                    myWebClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    myWebClient.Encoding = Encoding.UTF8;
                    System.Collections.Specialized.NameValueCollection myNameValueCollection = new System.Collections.Specialized.NameValueCollection();

                    // The target URL comes from the setLog config entry.
                    serverLog = getConfig("setLog");

                    myNameValueCollection.Set("bookid", clsDef.BookInfo.bookId);
                    myNameValueCollection.Set("actiongbn", actiongbn);
                    myNameValueCollection.Set("userid", clsDef.Meta.sabun);
                    myNameValueCollection.Set("deptcd", "");



                    // UploadValues sends the values form-encoded in a POST and blocks until the
                    // reply arrives.
                    byte[] responseArray = myWebClient.UploadValues(serverLog, "POST", myNameValueCollection);
                    string ss = System.Text.Encoding.ASCII.GetString(responseArray);
                }
            }
            catch (Exception ex)
            {
                // A failure is always written to the log and shown to the user only when MSG_SHOW
                // is set; it never propagates.
                string errMsg = "작업로그 저장에 실패하였습니다!\nr" + ex.ToString();
                LogWrite(errMsg);
                if(clsDef.MSG_SHOW)
                    WMsg(errMsg, "setLog");
            }
        }

        /// <summary>
        /// 현행화 찾기
        /// </summary>
        /// <returns></returns>
        internal bool isCurrent(XmlNode node)
        {
            string value = string.Empty;
            try
            {
                // Only these structural element names, or any name containing byul, can be
                // current; every other node gives false.
                if (node.Name != clsDef.elem.pyun
                  && node.Name != clsDef.elem.jang
                  && node.Name != clsDef.elem.jeol
                  && node.Name != clsDef.elem.gwan
                  && node.Name != clsDef.elem.jo
                  && node.Name != clsDef.elem.buchick
                            && !(node.Name.Contains(clsDef.elem.byul))

                    )
                    return false;



                string startCha = getNodeAttVal(node, clsDef.attr.startcha);

                string endCha = getNodeAttVal(node, clsDef.attr.endcha);
                // A missing bound becomes 0: startcha 3 and endcha 5 is current for revisions 3
                // through 5, while a node lacking both is current only when revCha is 0.
                if (startCha == "") startCha = "0";
                if (endCha == "") endCha = "0";

                string curstate = getNodeAttVal(node, clsDef.attr.curstate);

                // Non-numeric attributes or revCha make Convert.ToInt32 throw; the catch shows and
                // logs the node name, contid, contno and inner XML, and returns false.
                int max = Convert.ToInt32(endCha);
                int min = Convert.ToInt32(startCha);
                int current = Convert.ToInt32(clsDef.BookInfo.revCha);

                if (min > current) return false;
                if (max < current) return false;

                return true;

            }
            catch (Exception ex)
            {
                string msg = string.Format("nodeName={0} \rcontid={1} \rcontno={2} \rnodeinnerxml={3}\r{4}", node.Name, getNodeAttVal(node, clsDef.attr.contid), getNodeAttVal(node, clsDef.attr.contno), node.InnerXml, ex.ToString());
                WMsg(msg, "isCurrent");
                LogWrite(msg);
                return false;
            }

        }
    }

}
