/*
 * Shared helpers for the clsCommon partial class. getVariableFromDB loads one book's revision
 * record into static clsDef fields that later work reads. It reads meta flags, runs one query
 * keyed by the state history id, pulls each column out of the returned XML, then applies the
 * revision-mode and tag-date rules from config. The remaining members cover registry display
 * names, weekday stripping, config and meta XML lookups, zip packing and unpacking, HWPUNIT
 * conversion and small data holders. Zipping and unzipping lean on GenerateFileList, which marks
 * empty folders with a trailing slash, and on IsEntryInsideFolder, which checks each entry before
 * it is written. Most errors are shown in message boxes or swallowed, and several fatal cases
 * request Application.Exit.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;
using System.Data.OleDb;


namespace AlveLix
{
    public partial class clsCommon
    {
        clsDef cDef = new clsDef();
        string[] _sGujoTitle = { "hang", "ho",  "mok", "dan"};
        /// <summary>
        /// Two-row lookup table: row 0 holds element names and row 1 holds the Korean label in the
        /// same column, so column i of one row always pairs with column i of the other. A
        /// rectangular initializer with rows of unequal length does not compile, which keeps any
        /// added pair aligned.
        /// </summary>
        string[,] _sNodeElement = {{"pyun", "jang", "jeol", "gwan", "jo", "hang", "ho", "mok", "dan", "byul", "byulch", "byulji2", "byulji", "byulji0","byulbuchim",   "byulseo", "byulbu",  "byulbupyo", "byulchumbu",  "buchick"},
        {"편", "장", "절", "관", "조", "항", "호", "목", "단","별표", "별첨", "별지", "별지서식", "별지서식 공", "붙임", "별표서식", "부록", "부표", "첨부", "부칙" }};
        /// <summary>
        /// Same pairing as _sNodeElement, 20 columns per row, but with the list-level names law,
        /// bon, byullist and buchicklist added and hang, ho, mok and dan left out.
        /// </summary>
        string[,] _sElement = {{"law", "bon", "pyun",      "jang", "jeol", "gwan",  "jo",    "byullist", "byul", "byulch",  "byulji2",   "byulji",  "byulji0", "byulbuchim", "byulseo",  "byulbu",  "byulbupyo",    "byulchumbu",   "buchicklist", "buchick"},
        { "내규", "본문",         "편",      "장", "절", "관",  "조",   "별표목록", "별표",    "별첨",      "별지",           "별지서식", "별지서식 공",          "붙임",       "별표서식", "부록", "부표", "첨부", "부칙목록", "부칙"}};
        /// <summary>
        /// Holds only the four list-level entries, in the same column order they take in _sElement.
        /// </summary>
        string[,] _sTreeElement = { { "law" , "bon" ,"byullist" ,"buchicklist"} ,
                                    {"내규" , "본문" , "별표목록"  ,"부칙목록"  }  };
        /// <summary>
        /// Element names from pyun down to jo are read from clsDef.elem, so they follow the strings
        /// that class defines rather than the literals in the tables above.
        /// </summary>
        string[] _joEsangPyun = { clsDef.elem.pyun, clsDef.elem.jang, clsDef.elem.jeol, clsDef.elem.gwan, clsDef.elem.jo };
        string[] _hangEha = { clsDef.elem.hang, clsDef.elem.ho, clsDef.elem.mok, clsDef.elem.dan };
        /// <summary>
        /// The same four list-level names as _sTreeElement row 0, taken from clsDef.elem.
        /// </summary>
        string[] _list = { clsDef.elem.law, clsDef.elem.bon, clsDef.elem.byullist, clsDef.elem.buchicklist }; 
        /// <summary>
        /// Fills clsDef.BookInfo and related static fields for stateHistoryId and returns true only
        /// when every step finishes. Any exception is shown, Application.Exit is requested and
        /// false is returned. The steps run in order (meta flags, query, column values, revision
        /// mode, tag date), so each later step can rely on the BookInfo fields set before it.
        /// </summary>
        internal bool getVariableFromDB(string stateHistoryId)
        {
            bool rt = false;
            try
            {
                clsDef.before_statehistoryid = getMeatXml("before_statehistoryid");
                // If converting revmode throws, revision mode falls back to 3, the same value that
                // mode 1 is mapped to further down.
                try{clsDef.revMode = Convert.ToInt32(getMeatXml("revmode"));
                }catch{clsDef.revMode = 3;}
                // Only the exact value Y sets these flags; any other value leaves whatever clsDef
                // already held.
                if (getMeatXml("busin") == "Y")
                    clsDef.busin = true;
                if (getMeatXml("bures") == "Y")
                    clsDef.bures = true;
                // The id is formatted straight into the SQL text below, so this check lets through
                // only an optionally signed run of digits with surrounding whitespace; null is
                // treated as an empty string and fails.
                if (!Regex.IsMatch(stateHistoryId ?? "", @"^\s*-?\d+\s*$"))
                {
                    clsCommon.WMsg("서버에서 정보를 얻어오지 못했습니다!", "서버정보 수신오류");
                    Application.Exit();
                    return rt;
                }
                // Trimming here keeps the whitespace that the pattern tolerated out of the query
                // text.
                stateHistoryId = stateHistoryId.Trim();
                string q;
                // Joins the rule history rows of the book that owns this state history entry to
                // their state row; the columns are read back below by their upper-case names.
                q = string.Format(@"select b.stateid,b.statecd,obookid, bookid,title,revcha,revcd,promuldt,promulno,bookcd, startdt,enddt,bookcode,dept,deptname from tb_lm_rulehistory a ,tb_lm_state b where bookid = (select bookid from tb_lm_statehistory where statehistoryid = {0}) and a.statecd=b.stateid"
                    , stateHistoryId);
                if (clsDef.site == clsDef.SiteList.MIVAFEN)
                {
                    // This variant casts the numeric ids and revcha through DECIMAL(20) to
                    // VARCHAR(20), so they come back as plain integer text. It also does not
                    // select promulno or bookcd.
                    q = string.Format(@"select CAST(CAST(b.stateid  AS DECIMAL(20)) AS VARCHAR(20)) as stateid,b.statecd,CAST(CAST(obookid  AS DECIMAL(20)) AS VARCHAR(20)) as obookid,CAST(CAST(bookid  AS DECIMAL(20)) AS VARCHAR(20)) as bookid,title,CAST(CAST(revcha  AS DECIMAL(20)) AS VARCHAR(20)) as revcha,revcd,promuldt, startdt,enddt,bookcode,dept,deptname from tb_lm_rulehistory a ,tb_lm_state b where bookid = (select bookid from tb_lm_statehistory where statehistoryid = {0}) and a.statecd=b.stateid"
                    , stateHistoryId);
                }
                // An empty string from the query helper is treated as a failed lookup.
                string strXml = this.getXmlDataFromDB(q);
                if (strXml == "")
                {
                    clsCommon.WMsg("서버에서 정보를 얻어오지 못했습니다!", "서버정보 수신오류");
                    Application.Exit();
                }
                // OBOOKID is used as the sign that the query found a row; when it is empty the
                // user is told and exit is requested.
                clsDef.BookInfo.oBookId = getValueFromXml(strXml, "OBOOKID");
                if (clsDef.BookInfo.oBookId.Equals(""))
                {
                    WMsg("statehistoryid " + clsDef.BookInfo.stateHistoryId + " 로 관련정보를 찾지 못했습니다.", "getVariableFromDB");
                    Application.Exit();
                }

                clsDef.BookInfo.bookId   = getValueFromXml(strXml, "BOOKID");
                clsDef.BookInfo.bookcode = getValueFromXml(strXml, "BOOKCODE");
                clsDef.BookInfo.dept     = getValueFromXml(strXml, "DEPT");
                clsDef.BookInfo.deptname = getValueFromXml(strXml, "DEPTNAME");
                clsDef.BookInfo.revCha   = getValueFromXml(strXml, "REVCHA");
                clsDef.BookInfo.bookcd   = getValueFromXml(strXml, "BOOKCD");
                clsDef.BookInfo.promulno = getValueFromXml(strXml, "PROMULNO");
                // For the BUD site the start and promulgation dates pass through commonDt before
                // they are stored; other sites keep the raw column text.
                if (clsDef.site == clsDef.SiteList.BUD)
                    clsDef.BookInfo.startDt = commonDt(getValueFromXml(strXml, "STARTDT"));
                else
                    clsDef.BookInfo.startDt = getValueFromXml(strXml, "STARTDT");

                if (clsDef.site == clsDef.SiteList.BUD)
                    clsDef.BookInfo.promulDt = commonDt(getValueFromXml(strXml, "PROMULDT"));
                else
                    clsDef.BookInfo.promulDt = getValueFromXml(strXml, "PROMULDT");
                
                clsDef.BookInfo.endDt    = getValueFromXml(strXml, "ENDDT");
                clsDef.BookInfo.revCd    = getValueFromXml(strXml, "REVCD");
                clsDef.BookInfo.stateCd  = getValueFromXml(strXml, "STATECD");
                clsDef.BookInfo.stateId = getValueFromXml(strXml, "STATEID");
                
                if (clsDef.BookInfo.promulDt.Equals(""))
                {
                    WMsg("공포일이 없습니다!\r\n관리자에게 문의하세요!", "getVariableFromDB");
                    Application.Exit();
                }

                // The title column can carry the numeric character references for square brackets,
                // which are turned back into literal brackets here.
                clsDef.BookInfo.lawTitle = getValueFromXml(strXml, "TITLE").Replace("&#91;", "[").Replace("&#93;", "]");
                // curCha starts as the stored revision number and is lowered by one below for
                // modes 2 and 3.
                clsDef.curCha = clsDef.BookInfo.revCha;

                // Mode 1 is handled exactly as mode 3 from here on.
                if (clsDef.revMode == 1)
                {
                    clsDef.revMode = 3;
                }
                if (clsDef.revMode == 2 || clsDef.revMode == 3)
                {
                    // Mode 2 also forces the revision code to 개정, which the report-label step at
                    // the end then turns into 일부개정.
                    if (clsDef.revMode == 2)
                    {
                        clsDef.BookInfo.revCd = "개정";
                    }

                    // Example: revCha "5" gives curCha "4". A revCha that is not numeric throws
                    // here and lands in the catch below.
                    clsDef.curCha = (Convert.ToInt32(clsDef.BookInfo.revCha) - 1).ToString();
                }

                // These copies are taken after the mode adjustments, so they hold the working
                // values rather than the raw query results.
                clsDef.revCha4Work = clsDef.BookInfo.revCha;
                clsDef.curCha4Work = clsDef.curCha;
                clsDef.promulDt4Work = clsDef.BookInfo.promulDt;
                clsDef.startDt4Work = clsDef.BookInfo.startDt;

                // REVTAGDT chooses which date stamps the revision tags. Any value other than
                // PROMUL or START shows a message, requests exit and returns false.
                if (getConfig("REVTAGDT") == "PROMUL")
                {
                    clsDef.usePromuldtTag = true;
                    clsDef.revTagDt = clsDef.BookInfo.promulDt;
                }
                else if (getConfig("REVTAGDT") == "START")
                {
                    clsDef.usePromuldtTag = false;
                    clsDef.revTagDt = clsDef.BookInfo.startDt;
                }
                else
                { 
                    WMsg("개정태그 기준일이 config 파일에 정의되지 않았습니다!\r\n관리자에게 문의하세요!", "cComm.getConfig(\"REVTAGDT\")");
                    Application.Exit();
                    return rt;
                }

                // revCd4rpt keeps revCd, except that 개정 becomes 일부개정.
                clsDef.BookInfo.revCd4rpt = clsDef.BookInfo.revCd;
                if (clsDef.BookInfo.revCd == "개정")
                    clsDef.BookInfo.revCd4rpt = "일부개정";
                rt = true;
            }
            catch (Exception ex)
            {
                WMsg(ex.ToString(), "getVariableFromDB");
                Application.Exit();
            }
            return rt;
        }
        /// <summary>
        /// Sets the name that the Windows shell shows for an executable, stored per user in the
        /// MuiCache key as a value named "&lt;path&gt;.FriendlyAppName". It writes only when
        /// showName is not empty and ChromeExeTitleOK reports that the stored name is absent or
        /// different. Every exception is swallowed.
        /// </summary>
        internal void ChromeExeTitleChange(string fileFullName, string showName)
        {
            try
            {
                if (showName == string.Empty) return;
                if (ChromeExeTitleOK(fileFullName, showName))
                {
                    return;
                }
                // The key is opened writable here, unlike the read-only open in ChromeExeTitleOK;
                // if the key is missing, nothing is written.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\Local Settings\Software\Microsoft\Windows\Shell\MuiCache\", true);
                if (key == null) return;
                string keyName = string.Format("{0}.{1}", fileFullName, "FriendlyAppName");
                key.SetValue(keyName, showName);
            }
            catch { }
        }
        //레지스트리내의 내용이 원하는 내용과 같은지 확인 
        internal bool ChromeExeTitleOK(string fileFullName, string showName)
        {
            // Stays false when the value is missing, so absence and mismatch both tell the caller
            // to write.
            bool b = false;
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\Local Settings\Software\Microsoft\Windows\Shell\MuiCache\");
                if (key == null) return false;
                string keyName = string.Format("{0}.{1}", fileFullName, "FriendlyAppName");
                // Names are compared with ==, which is ordinal and case-sensitive. A stored name
                // that differs only in letter case is therefore treated as absent, and the caller
                // writes again.
                string[] vNames = key.GetValueNames();
                foreach (string vName in vNames)
                {
                    if (vName == keyName)
                    {
                        string v = key.GetValue(vName).ToString();
                        if (v == showName)
                        {
                            b = true;//바뀐게 맞으면, 안바꿔도 됨.
                        }
                        else
                        {
                            b = false;//바뀐게 다르면, 바꿔야 함.
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A read error is shown and reported as a mismatch, which makes the caller attempt
                // a write.
                WMsg(ex.ToString());
                b = false;
            }
            return b;
        }
        /// <summary>
        /// Strips Korean weekday marks from a date string, removing longer forms before shorter
        /// ones so that "-화요일" goes as a whole before the "화요일" or "-화" rules could leave pieces
        /// behind. Example: "12.(수)" matches none of the first three groups, and the bracket rule
        /// turns it into "12.". A null input makes the first Replace throw; the catch swallows it
        /// and null is returned.
        /// </summary>
        internal string GetDateString(string DateString)
        {
            string RtnDateString = DateString;
            try
            {
                RtnDateString = RtnDateString.Replace("-월요일", "").Replace("-화요일", "").Replace("-수요일", "").Replace("-목요일", "").Replace("-금요일", "").Replace("-토요일", "").Replace("-일요일", "");
                RtnDateString = RtnDateString.Replace("월요일", "").Replace("화요일", "").Replace("수요일", "").Replace("목요일", "").Replace("금요일", "").Replace("토요일", "").Replace("일요일", "");
                RtnDateString = RtnDateString.Replace("-월", "").Replace("-화", "").Replace("-수", "").Replace("-목", "").Replace("-금", "").Replace("-토", "").Replace("-일", "");
                RtnDateString = RtnDateString.Replace("(월)", "").Replace("(화)", "").Replace("(수)", "").Replace("(목)", "").Replace("(금)", "").Replace("(토)", "").Replace("(일)", "");
                // This step removes every 월 and 일 in the string, not just weekday marks, so text
                // such as "3월 1일" loses those characters too. The bracketed forms are removed
                // before it, so their brackets go with them.
                RtnDateString = RtnDateString.Replace("월", "").Replace("화", "").Replace("수", "").Replace("목", "").Replace("금", "").Replace("토", "").Replace("일", "");
            }
            catch { }
            return RtnDateString;
        }
        public static void DisposeHwpCtrl(System.Windows.Forms.Form form)
        {
            return;
        }
        private static void DisposeHwpCtrl_re(Control control, ref string SCtrlList)
        {
            return;
        }
        /// <summary>
        /// Downloads the server configuration file as text and trims it. When
        /// clsDef.PBEWithMD5AndDES is set, it then decrypts the trimmed text with the configured
        /// password, so surrounding whitespace never reaches the decryptor. The MSG_SHOW blocks
        /// only display and log the path and result.
        /// </summary>
        internal string GetConfigXml()
        {            
            if (clsDef.MSG_SHOW) 
            {
                clsCommon.WMsg(clsDef.ServerConfigFilePath, "2222-203 clsDef.ServerConfigFilePath");
                LogWrite("\r\nlog-2222-203\r\n" + clsDef.ServerConfigFilePath); 
            }
            if (clsDef.MSG_SHOW) clsCommon.WMsg(clsDef.ServerConfigFilePath, "2222-203 clsDef.ServerConfigFilePath");
            string result = fileDownLoadToString(clsDef.ServerConfigFilePath).Trim();
            if (clsDef.PBEWithMD5AndDES)
            {
                result = PBEWithMD5AndDES.Decrypt(result, clsDef.PBEWithMD5AndDES_PassWord);
            }
            if (clsDef.MSG_SHOW) clsCommon.WMsg(result, "2222 -2 SConfigXml");

            return result;
        }
        /// <summary>
        /// Parses clsDef.metaXml on every call and evaluates element as an XPath relative to the
        /// root element. It returns the inner text of the first match, or an empty string when
        /// nothing matches. Parse and XPath errors are shown and exit is requested.
        /// </summary>
        internal string getValueFromMetaXml(string element)
        {
            string rt = string.Empty;
            try
            {
                clsCommon.doc_root dr = getDocRoot(clsDef.metaXml);
                if (dr == null)
                {
                    Application.Exit();
                }
                XmlNode xNode = dr.root.SelectSingleNode(element);
                if (xNode != null)
                    rt = xNode.InnerText;                 
            }
            catch (System.Exception err)
            {
                WMsg(err.ToString() + "\r" + clsDef.metaXml, "getValueFromMetaXml");
                Application.Exit();
            }
            return rt;
        }
        /// <summary>
        /// Rebuilds dtJun's schema with four text columns, id, gbn, idx and cont, and makes id the
        /// primary key. Any later Rows.Add with an id already present throws a ConstraintException.
        /// </summary>
        internal static void make_dtJun(System.Data.DataTable dtJun)
        {
            DataColumn[] PKColumn = new DataColumn[1];
            DataColumn column = new DataColumn();

            dtJun.Columns.Clear();
            column.ColumnName = "id";
            dtJun.Columns.Add(column);
            dtJun.Columns.Add("gbn");
            dtJun.Columns.Add("idx");
            dtJun.Columns.Add("cont");

            PKColumn[0] = column;
            dtJun.PrimaryKey = PKColumn;

            // Seeds a first row whose values fill the columns in order starting at id, so the key
            // value "id" is taken from the start.
            dtJun.Rows.Add("id", "gbn", "cont");
        }
        /// <summary>
        /// Builds an XPath union: each of the four sub-article element names is prefixed by
        /// clsDef.descendant and joined by " | ", so one SelectNodes call can match hang, ho, mok
        /// and dan together.
        /// </summary>
        internal static string getHangHoExp()
        {
            string result = string.Format("{0}{1} | {0}{2} | {0}{3} | {0}{4}", clsDef.descendant, clsDef.elem.hang, clsDef.elem.ho, clsDef.elem.mok, clsDef.elem.dan);
            return result;
        }
        /// <summary>
        /// Returns the first match of clsDef.matchPattern.src with "src=" and all double quotes
        /// removed, or an empty string when nothing matches, because an unsuccessful Match prints
        /// as empty. The pattern ignores case but the "src=" removal does not, so an upper-case
        /// "SRC=" prefix stays in the result.
        /// </summary>
        public static string extract_Imgsrc(string inStr)
        {
            string rt = string.Empty;
            System.Text.RegularExpressions.Match reg;
            reg = System.Text.RegularExpressions.Regex.Match(inStr, clsDef.matchPattern.src , RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
            rt = reg.ToString().Replace("src=", "").Replace("\"", "");
            return rt;
        }
        /// <summary>
        /// Packs every file under targetFolderPath into a zip at zipFilePath at compression level
        /// 9, with an optional password, and returns true once all entries are written. Entry names
        /// are the full paths with a prefix cut off. A missing source folder returns false without
        /// creating the zip.
        /// </summary>
        public static bool ZipFiles(string targetFolderPath, string zipFilePath, string password, bool isDeleteFolder, bool includeFolderName)
        {
            bool rt = false;
            try
            {
                if (System.IO.Directory.Exists(targetFolderPath))
                {
                    ArrayList fList = GenerateFileList(targetFolderPath);
                    int nNameStart = 0;
                    // Example: for C:\a\b the parent C:\a is 4 characters long, so 5 characters
                    // are cut and C:\a\b\x.txt becomes b\x.txt. Without the folder name the cut is
                    // 7 characters and the entry is x.txt.
                    if (includeFolderName)
                        nNameStart = System.IO.Directory.GetParent(targetFolderPath).ToString().Length + 1;
                    else
                        nNameStart = targetFolderPath.Length + 1;

                    string outPath = zipFilePath;
                    using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipOutPutStream =
                        new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(outPath)))
                    {
                        try
                        {
                            // Null and empty both mean no password.
                            if (password != null && password != string.Empty)
                                zipOutPutStream.Password = password;
                            zipOutPutStream.SetLevel(9);
                            
                            foreach (string str in fList)
                            {
                                ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(str.Remove(0, nNameStart));
                                zipOutPutStream.PutNextEntry(entry);
                                // Paths ending in "/" are the empty-folder markers from
                                // GenerateFileList; they get an entry but no data.
                                if (!str.EndsWith(@"/"))
                                {
                                    // Each file is read whole into one buffer sized to its length,
                                    // so memory use follows the largest file.
                                    FileStream ostream = System.IO.File.OpenRead(str);
                                    byte[] obuffer = new byte[ostream.Length];
                                    ostream.Read(obuffer, 0, obuffer.Length);
                                    zipOutPutStream.Write(obuffer, 0, obuffer.Length);
                                    ostream.Close();
                                }
                            }
                            rt = true;
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show(err.ToString(), "zip파일 생성(ZipFiles_zip)");
                            rt = false;
                            if (System.IO.File.Exists(outPath))
                                System.IO.File.Delete(outPath);
                        }
                        finally
                        {
                            // Finish writes the zip's central directory; it runs on success and on
                            // failure alike.
                            zipOutPutStream.Finish();
                            zipOutPutStream.Close();
                        }
                        // The source folder is deleted only when zipping succeeded, and a failed
                        // delete is ignored.
                        if (isDeleteFolder && rt)
                        {
                            try { System.IO.Directory.Delete(targetFolderPath, true); }
                            catch { }
                        }
                    }//using
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "zip파일 생성(ZipFiles_zip)");
            }
            return rt;
        }
        /// <summary>
        /// Uses the same packing and entry naming as the five-argument overload above.
        /// </summary>
        public static bool ZipFiles(string targetFolderPath, string zipFilePath, string password, bool isDeleteFolder, bool includeFolderName,string ext)
        {
            bool rt = false;
            try
            {
                if (System.IO.Directory.Exists(targetFolderPath))
                {
                    ArrayList fList = GenerateFileList(targetFolderPath);
                    int nNameStart = 0;
                    if (includeFolderName)
                        nNameStart = System.IO.Directory.GetParent(targetFolderPath).ToString().Length + 1;
                    else
                        nNameStart = targetFolderPath.Length + 1;

                    string outPath = zipFilePath;
                    using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipOutPutStream =
                        new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(outPath))
                        )
                    {
                        try
                        {
                            if (password != null && password != string.Empty)
                                zipOutPutStream.Password = password;
                            zipOutPutStream.SetLevel(9);

                            foreach (string str in fList)
                            {
                                ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(str.Remove(0, nNameStart));
                                zipOutPutStream.PutNextEntry(entry);
                                if (!str.EndsWith(@"/"))
                                {
                                    FileStream ostream = System.IO.File.OpenRead(str);
                                    byte[] obuffer = new byte[ostream.Length];
                                    ostream.Read(obuffer, 0, obuffer.Length);
                                    zipOutPutStream.Write(obuffer, 0, obuffer.Length);
                                    ostream.Close();
                                }
                            }
                            rt = true;
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show(err.ToString(), "zip파일 생성(ZipFiles_zip)");
                            rt = false;
                            if (System.IO.File.Exists(outPath))
                                System.IO.File.Delete(outPath);
                        }
                        finally
                        {
                            zipOutPutStream.Finish();
                            zipOutPutStream.Close();
                        }
                        if (isDeleteFolder)
                        {
                            try { System.IO.Directory.Delete(targetFolderPath, true); }
                            catch { }
                        }
                    }//using
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "zip파일 생성(ZipFiles_zip)");
            }
            return rt;
        }
        /// <summary>
        /// Walks Dir depth-first and returns file paths, each folder's own files before those of
        /// its subfolders. Names containing "~$" are skipped. A folder with no kept files and no
        /// subfolders is added as its path plus "/", which is how empty leaf folders reach the zip;
        /// a folder that holds only "~$" files counts as empty. On an error it shows a message and
        /// returns the list gathered so far.
        /// </summary>
        private static ArrayList GenerateFileList(string Dir) 
        {
            ArrayList fils = new ArrayList();
            try
            {
                bool empty = true;
                foreach (string file in System.IO.Directory.GetFiles(Dir)) // add each file in directory
                {
                    if (file.Contains("~$"))// 워드에서 오픈한 파일
                    {
                        continue;
                    }
                    fils.Add(file);
                    empty = false;
                }

                if (empty)
                {
                    if (System.IO.Directory.GetDirectories(Dir).Length == 0)
                        fils.Add(Dir + "/");
                    // 조례마다 폴더가 생성되므로 빈폴더인 경우에만, 폴더를 포함시킨다.
                }
                foreach (string dirs in System.IO.Directory.GetDirectories(Dir))
                {
                    foreach (object obj in GenerateFileList(dirs))
                    {
                        fils.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "GenerateFileList");
            }

            return fils; // return file list
        }
        /// <summary>
        /// Extracts every entry under unZipTargetFolderPath and returns true only if all entries
        /// were written. Each entry is checked with IsEntryInsideFolder first; one that resolves
        /// outside the folder aborts the run with an IOException and leaves the earlier entries on
        /// disk. A missing zip returns false. When isDeleteZipFile is set, the zip is deleted after
        /// the attempt whether or not it succeeded.
        /// </summary>
        public static bool UnZipFiles(string zipFilePath, string unZipTargetFolderPath, string password, bool isDeleteZipFile)
        {
            bool rt = false;
            {
                if (System.IO.File.Exists(zipFilePath))
                {
                    ICSharpCode.SharpZipLib.Zip.ZipInputStream zipInStream =
                        new ICSharpCode.SharpZipLib.Zip.ZipInputStream(System.IO.File.OpenRead(zipFilePath));
                    // Null and empty both mean no password.
                    if (password != null && password != string.Empty)
                        zipInStream.Password = password;
                    try
                    {
                        ICSharpCode.SharpZipLib.Zip.ZipEntry tmpEntry;

                        while ((tmpEntry = zipInStream.GetNextEntry()) != null)
                        {
                            if (!IsEntryInsideFolder(unZipTargetFolderPath, tmpEntry.Name))
                                throw new System.IO.IOException("압축 항목의 경로가 대상 폴더를 벗어납니다: " + tmpEntry.Name);
                            string direName = System.IO.Path.GetDirectoryName(tmpEntry.Name);
                            string fileName = System.IO.Path.GetFileName(tmpEntry.Name);

                            // Parent folders are created before the file so that nested entries
                            // can be written; CreateDirectory does nothing when the folder already
                            // exists.
                            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(unZipTargetFolderPath, direName));

                            // An empty file name marks a folder entry, which needs only the
                            // directory created above.
                            if (fileName != String.Empty)
                            {
                                // The path joins folder and entry name with "/", which Windows
                                // accepts alongside "\".
                                string fullPath = string.Format("{0}/{1}", unZipTargetFolderPath, tmpEntry.Name);
                                System.IO.FileStream streamWriter = System.IO.File.Create(fullPath);

                                int size = 2048;
                                byte[] data = new byte[2048];
                                // Copies in 2048-byte chunks until Read returns 0, which marks the
                                // end of the current entry's data, not of the whole archive.
                                while (true)
                                {
                                    size = zipInStream.Read(data, 0, data.Length);
                                    if (size > 0)
                                        streamWriter.Write(data, 0, size);
                                    else
                                        break;
                                }
                                streamWriter.Close();
                            }
                        }//while

                        rt = true;
                    }//try
                    catch (Exception err)
                    {
                        // Any failure, including the outside-folder check, is shown in a message
                        // box, and the method still runs the finally block and the optional
                        // delete.
                        MessageBox.Show(err.ToString(), err.TargetSite.ToString());
                        rt = false;
                    }
                    finally
                    {
                        zipInStream.Close();
                    }
                    if (isDeleteZipFile)
                    {
                        try { System.IO.File.Delete(zipFilePath); }
                        catch { }
                    }
                }
            }
            return rt;
        }
        /// <summary>
        /// Resolves the base folder, and the entry against it, to absolute paths, which folds away
        /// ".." parts; the entry is accepted only if the result still starts with the base. The
        /// trailing separator keeps a sibling such as C:\out2 from passing for C:\out. Example:
        /// base C:\out with entry ..\x.txt resolves to C:\x.txt, which does not start with C:\out\,
        /// so the result is false. A rooted entry name replaces the base in Path.Combine and is
        /// checked the same way. The comparison ignores case.
        /// </summary>
        private static bool IsEntryInsideFolder(string baseFolder, string entryName)
        {
            string basePath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                basePath += System.IO.Path.DirectorySeparatorChar;
            string target = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, entryName));
            return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Multiplies by 283.465 HWPUNIT per millimetre and rounds with Convert.ToInt32, which goes
        /// to the nearest integer and sends exact halves to the even neighbour. Example: 10 mm
        /// gives 2834.65, which is returned as 2835.
        /// </summary>
        internal static int mmToIntHWPUNIT(int mm)
        {
            double hwpunit = mm * 283.465;
            return Convert.ToInt32(hwpunit);
            //    각 값의 길이는 HWPUNIT단위로 나타나며 mm Milimeter 단위로 계산하기 위해서는 283.465를 미리 곱해준 상수를 사용합니다.
            //1mm = 283.465 HWPUNIT         : HWPUNIT = mm * 283.465
            //1cm = 2834.65 HWPUNIT         : HWPUNIT = cm * 2834.65
            //1inch = 7200.0 HWPUNIT        : HWPUNIT = inch * 7200.0
        }
        /// <summary>
        /// The same conversion done in float arithmetic, so for large inputs the result can differ
        /// by a unit from the int overload. Example: 2.5 mm gives about 708.66, which is returned
        /// as 709.
        /// </summary>
        internal static int mmToIntHWPUNIT(float mm)
        {
            float hwpunit = mm * 283.465f;
            return Convert.ToInt32(hwpunit);
            //    각 값의 길이는 HWPUNIT단위로 나타나며 mm Milimeter 단위로 계산하기 위해서는 283.465를 미리 곱해준 상수를 사용합니다.
            //1mm = 283.465 HWPUNIT         : HWPUNIT = mm * 283.465
            //1cm = 2834.65 HWPUNIT         : HWPUNIT = cm * 2834.65
            //1inch = 7200.0 HWPUNIT        : HWPUNIT = inch * 7200.0
        }
        /// <summary>
        /// Returns a long, so products above Int32.MaxValue do not overflow here, whereas the int
        /// overloads throw OverflowException from Convert.ToInt32.
        /// </summary>
        private static long mmToHWPUNIT(float mm)
        {
            double hwpunit = mm * 283.465;
            return Convert.ToInt64(hwpunit);
            //    각 값의 길이는 HWPUNIT단위로 나타나며 mm Milimeter 단위로 계산하기 위해서는 283.465를 미리 곱해준 상수를 사용합니다.
            //1mm = 283.465 HWPUNIT         : HWPUNIT = mm * 283.465
            //1cm = 2834.65 HWPUNIT         : HWPUNIT = cm * 2834.65
            //1inch = 7200.0 HWPUNIT        : HWPUNIT = inch * 7200.0
        }
        /// <summary>
        /// Shows a save dialog filtered to hwp and hwpx files, with fileName prefilled. It returns
        /// the chosen path, or an empty string when the dialog is cancelled or throws.
        /// </summary>
        public static string getSavefileName(string fileName = "")
        {
            string rt = string.Empty;
            SaveFileDialog oDlg = new SaveFileDialog();

            try
            {
                oDlg.Filter = "hwp file|*.hwp|hwpx file|*.hwpx";
                oDlg.InitialDirectory = "C:\\Users\\user\\Desktop";
                oDlg.FileName = fileName;
                if (oDlg.ShowDialog() == DialogResult.OK)
                {
                    string strFileName = oDlg.FileName;
                    System.IO.FileInfo oFile = new System.IO.FileInfo(strFileName);
                    rt = strFileName;
                }
                else
                    rt = "";
            }
            catch (Exception err)
            {
                Msg(err.ToString(), "");
            }
            return rt;
        }
        /// <summary>
        /// Reformats a date string as "y. m. d." when sAdd is ".", and as "y-m-d." otherwise; both
        /// forms end in a dot. The input is split on "." if it has one, otherwise on "-", otherwise
        /// read as eight yyyyMMdd digits; an input of that last kind shorter than eight characters
        /// makes Substring throw out of the method. Parts that parse as integers lose their leading
        /// zeros, so a month part "03" prints as 3. If any of the first three parts fails to parse,
        /// the raw parts are used instead.
        /// </summary>
        internal static string converDtFmt(string inStr, string sAdd)
        {
            // Strings containing 5555, 6666 or 7777 are returned unchanged, before any splitting.
            if (inStr.Contains("5555") || inStr.Contains("6666") || inStr.Contains("7777"))
                return inStr;
            string rtStr = string.Empty;
            string pSDT = string.Empty;
            string[] sDate = new string[3] { "", "", "" };

            if (inStr.Contains(".") || inStr.Contains("-"))
            {
                if (inStr.Contains("."))
                {
                    sDate = inStr.Split('.');
                }
                else if (inStr.Contains("-"))
                {
                    sDate = inStr.Split('-');
                }
            }
            else
            {
                sDate[0] = inStr.Substring(0, 4);
                sDate[1] = inStr.Substring(4, 2);
                sDate[2] = inStr.Substring(6, 2);
            }
            try
            {
                int y = Convert.ToInt32(sDate[0]);
                int m = Convert.ToInt32(sDate[1]);
                int d = Convert.ToInt32(sDate[2]);
                if (sAdd == ".")
                {
                    rtStr = string.Format("{0}. {1}. {2}.", y.ToString(), m.ToString(), d.ToString());
                }
                else
                {
                    rtStr = string.Format("{0}-{1}-{2}.", y.ToString(), m.ToString(), d.ToString());
                }
            }
            catch
            {
                if (sAdd == ".")
                {
                    rtStr = string.Format("{0}. {1}. {2}.", sDate[0], sDate[1], sDate[2]);
                }
                else
                {
                    rtStr = string.Format("{0}-{1}-{2}.", sDate[0], sDate[1], sDate[2]);
                }
            }
            return rtStr;
        }
        private static class cf
        {
            public static System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object,
            HwpObjectLib.IDHwpAction>> rv;
            public static System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object,
            HwpObjectLib.IDHwpParameterSet>> rw;
            public static System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object,
            HwpObjectLib.IDHwpParameterSet>> rx;
        }
        /// <summary>
        /// Appends msg with the time elapsed since the previous call, then restarts clsDef.watch,
        /// so each entry measures one interval; the return value is the whole accumulated log. msg
        /// becomes part of the format string, so any braces in it are read as format items.
        /// </summary>
        internal static string watchTime(string msg)
        {
            clsDef.watchMsg += string.Format(msg + " 경과시간 = ({0})\r", clsDef.watch.Elapsed.ToString());
            clsDef.watch.Restart();
            return clsDef.watchMsg;
        }
        private System.Data.DataTable _dtFile = new System.Data.DataTable();
        private System.Data.DataTable _dtCont = new System.Data.DataTable();
        /// <summary>
        /// Plain holder for one file record; every field starts as an empty string rather than
        /// null.
        /// </summary>
        public class userFile
        {
            public string fileid = "";
            public string filecd = "";
            public string fullname = "";
            public string pcfilename = "";
            public string serverfile = "";
            public string filetype = "";
            public string bookid = "";
            public string contid = "";
            public string bcontid = "";
            public string statecd = "";
            public string work = "";
            public string statehistoryid = "";
            public string sayu = "";
            public string juyo = "";
            public string userid = "";
        }
        /// <summary>
        /// Paragraph settings holder. Most fields start at -1; FontLineHeight, AlignType and
        /// TextAlignment start at 1.
        /// </summary>
        public class paraShape
        {
            public int LeftMargin       = -1;
            public int RightMargin      = -1;
            public int Indentation      = -1; //들여쓰기
            public int PrevSpacing      = -1;
            public int NextSpacing      = -1;
            public int FontLineHeight   = 1; //100%
            public int LineSpacingType  = -1; // 0 : 글자대로,  1 : 고정값
            public int LineSpacing      = -1;  // 최소값이 100%(백분율 )
            public int AlignType        = 1; //문단의 배치 방식,   0: "왼쪽", 1: "양쪽", 2: "가운데", 3: "오른쪽", 4: "배분"
            public int TextAlignment    = 1;//박스표의 세로 방식, 0: "양쪽", 1: "위", 2: "가운데", 3: "아래" 
        }
        /// <summary>
        /// Character settings holder: the font defaults to 돋움체, UnderlineShape to 1 and every other
        /// number to 0.
        /// </summary>
        public class charShape
        {
            public string font = "돋움체";
            public int Height = 0;
            public int TextColor = 0;
            public int Bold = 0;
            public int nItalic = 0;
            public int nUnderlineType = 0;
            public int UnderlineShape = 1;
        }
        /// <summary>
        /// Pairs an XmlDocument with its root element; callers set both fields.
        /// </summary>
        public class doc_root
        {
            public XmlDocument xdoc;
            public XmlElement root;
            /// <summary>
            /// Writes the document's content, indented, as UTF-8 into memory and reads it back as a
            /// string; StreamReader detects and drops the byte order mark the writer emits. Returns
            /// an empty string for a null document or on any error.
            /// </summary>
            public string xmlstr()
            {
                try
                {
                    if (xdoc == null) return string.Empty;
                    MemoryStream memStrm = new MemoryStream();
                    XmlTextWriter txtWriter = new XmlTextWriter(memStrm, Encoding.UTF8);
                    txtWriter.Formatting = Formatting.Indented;
                    xdoc.WriteContentTo(txtWriter);
                    txtWriter.Flush();
                    memStrm.Position = 0;
                    StreamReader txtReader = new StreamReader(memStrm);
                    string retxml = txtReader.ReadToEnd();
                    return retxml;
                }
                catch (Exception err)
                {
                    clsCommon.WMsg(err);
                    return string.Empty;
                }
            }
            /// <summary>
            /// Makes a deep copy by serializing through xmlstr and reparsing with LoadXml, so edits
            /// to the copy never touch this document. Returns null when there is no document or
            /// serialization gives an empty string.
            /// </summary>
            public clsCommon.doc_root docRoot()
            {
                if (this.xdoc == null) return null;
                clsCommon.doc_root x = new clsCommon.doc_root();
                x.xdoc = new XmlDocument();
                string OxmlStr = xmlstr();
                if (OxmlStr == "") return null;
                x.xdoc.LoadXml(OxmlStr);
                x.root = x.xdoc.DocumentElement;
                return x;
            }
        }

        /// <summary>
        /// Hangul final consonants in the order the Unicode syllable block uses, with '0' at index
        /// 0 for a syllable that has none. The 28 entries match the block's final-consonant count,
        /// so a syllable's index here is (code - 0xAC00) % 28.
        /// </summary>
        char[] Third = { '0', 'ㄱ', 'ㄲ', 'ㄳ', 'ㄴ', 'ㄵ', 'ㄶ', 'ㄷ', 'ㄹ', 'ㄺ',
                         'ㄻ', 'ㄼ', 'ㄽ', 'ㄾ', 'ㄿ','ㅀ', 'ㅁ', 'ㅂ', 'ㅄ', 'ㅅ',
                         'ㅆ', 'ㅇ', 'ㅈ', 'ㅊ', 'ㅋ', 'ㅌ', 'ㅍ', 'ㅎ' };

        /// <summary>
        /// Holds a start location and an end location, each as a list, paragraph and position
        /// triple.
        /// </summary>
        public struct pos
        {
            public int slist;
            public int spara;
            public int spos;
            public int elist;
            public int epara;
            public int epos;
        }
    }
}
