/*
 * Reads settings from the metadata XML, downloads a list of server files into a local folder,
 * opens a result URL, then ends the program. Load runs proc while minimized, then calls
 * KillProgram. proc needs five elements (gianurl, spath, lpath, sfname, lfname), and any missing
 * one aborts with a message. Each file list is either literal "@@"-separated names or a numeric ID
 * whose list is read from the database. Server and local names are paired by index, and every
 * local path must stay inside lpath.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using AlveLix;

namespace AlveLix
{
    public partial class FrmDownloadFile : Form
    {
        clsCommon cComm = new clsCommon();

        public FrmDownloadFile()
        {
            InitializeComponent();
        }

        private void FrmDownloadFile_Load(object sender, EventArgs e)
        {
            // The whole job runs synchronously during Load. Whatever proc returns, the form then
            // waits 300 ms and calls KillProgram on itself.
            this.WindowState = FormWindowState.Minimized;
            this.proc();

            Thread.Sleep(300);

            cComm.KillProgram(this);
        }

        private bool proc()
        {
            string rsvStr = string.Empty;
            try
            {
                clsCommon.doc_root docRoot = cComm.getDocRoot(clsDef.metaXml);

                // Each element is found by prefixing its name with clsDef.descendant. A missing
                // one returns false before any download starts.
                XmlNode giannode = docRoot.root.SelectSingleNode(clsDef.descendant + "gianurl");
                if (giannode == null)
                {
                    clsCommon.WMsg("gianurl 엘리먼트가 없습니다.\r\r관리자에게 문의하세요!", "");
                    return false;
                }

                // This URL is opened only after every file has downloaded.
                string resultUrl = giannode.InnerText;

                XmlNode serverpathNode = docRoot.root.SelectSingleNode(clsDef.descendant + "spath");
                if (serverpathNode == null)
                {
                    clsCommon.WMsg("spath 엘리먼트가 없습니다.\r\r관리자에게 문의하세요!", "");
                    return false;
                }

                string servepath = serverpathNode.InnerText;

                XmlNode locapathNode = docRoot.root.SelectSingleNode(clsDef.descendant + "lpath");
                if (locapathNode == null)
                {
                    clsCommon.WMsg("lpath 엘리먼트가 없습니다.\r\r관리자에게 문의하세요!", "");
                    return false;
                }

                string locapath = locapathNode.InnerText;
                // The local folder must already exist; proc does not create it.
                if (!Directory.Exists(locapath))
                {
                    clsCommon.WMsg(string.Format("다운받을 폴더 ({0}) 가 없습니다.\r\r관리자에게 문의하세요!", locapath), "");
                    return false;
                }

                
                XmlNode sfnameNode = docRoot.root.SelectSingleNode(clsDef.descendant + "sfname");
                if (sfnameNode == null)
                {
                    clsCommon.WMsg("sfname 엘리먼트가 없습니다.\r\r관리자에게 문의하세요!", "");
                    return false;
                }

                string sfname = sfnameNode.InnerText;

                string sfList = sfname;

                bool isNum = true;
                // Any value Convert.ToInt32 parses, such as "15", is treated as a database ID.
                // Plain text, an empty string or a number beyond int range throws and leaves isNum
                // false.
                try
                {
                    //숫자인지 테스트 (숫자일 경우는 ,DB 명이 넘어옴)
                    //숫자가 아니라면 catch로 남김
                    int testint = Convert.ToInt32(sfname);
                }
                catch (Exception)
                {
                    isNum = false;
                }

                if (isNum)
                {
                    // A numeric sfname is replaced by the PARAM column of the TB_LM_ALLDOWN row
                    // whose DID matches it.
                    string sql = string.Format("select PARAM,DID as ID from TB_LM_ALLDOWN where DID = '{0}' ", sfname);
                    sfList = cComm.getDataFromDB(sql, sfname, "PARAM");
                }

                // For example, "a.hwp@@b.hwp" gives two names. "a@@@@b" also gives two, because
                // empty entries are dropped.
                string[] sflist = sfList.Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);


                XmlNode lfnameNode = docRoot.root.SelectSingleNode(clsDef.descendant + "lfname");
                if (lfnameNode == null)
                {
                    clsCommon.WMsg("lfname 엘리먼트가 없습니다.\r\r관리자에게 문의하세요!", "");
                    return false;
                }

                string lfname = lfnameNode.InnerText;

                string lfList = lfname;

                isNum = true;
                try
                {
                    //숫자인지 테스트 (숫자일 경우는 ,DB 명이 넘어옴)
                    //숫자가 아니라면 catch로 남김
                    int testint = Convert.ToInt32(lfname);
                }
                catch (Exception)
                {
                    isNum = false;
                }

                if (isNum)
                {
                    string sql = string.Format("select PARAM,DID as ID from TB_LM_ALLDOWN where DID = '{0}' ", lfname);
                    lfList = cComm.getDataFromDB(sql, lfname, "PARAM");
                }

                string[] lflist = lfList.Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);

                // Names are paired by position, so the counts must match. A mismatch aborts before
                // any file is fetched.
                if (sflist.Length != lflist.Length)
                {
                    clsCommon.WMsg(string.Format("lfname 과 lfname 개수가 틀립니다.\r\r({0} ::: {1})\r\r관리자에게 문의하세요!", lfList, sfList, ""));
                    return false;
                }

                for (int i = 0; i < sflist.Length; i++)
                {
                    // The server path is plain concatenation, so spath must carry its own trailing
                    // separator. The local name is combined with lpath, and GetFullPath resolves
                    // ".." segments before the containment check.
                    string serverfPath = servepath + sflist[i];
                    string localfPath = Path.GetFullPath(Path.Combine(locapath, lflist[i]));

                    // The first failing pair stops the loop. Files already written stay on disk,
                    // and the result URL is not opened.
                    if (!isInFolder(locapath, localfPath) || !fileDownLoadToPcName(serverfPath, localfPath))
                    {
                        clsCommon.WMsg(string.Format("파일 ({0} ::: {1}) 을 다운 받지못했습니다.\r\r관리자에게 문의하세요!", sflist[i], lflist[i]), "");
                        return false;
                    }
                }

                Thread.Sleep(300);
                cComm.iexploreProcess(resultUrl);


                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "전자결재용 파일 다운로드 오류");
                return false;
            }
        }

        private static bool isInFolder(string folder, string fullPath)
        {
            // A separator is appended so sibling folders don't match. With folder "C:\down",
            // "C:\down\x.hwp" passes, while "C:\down2\x.hwp" and "C:\down\..\x.hwp" (normalized to
            // "C:\x.hwp") fail.
            string baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        private bool fileDownLoadToPcName(string serverFileName, string pcFileName)
        {
            // An empty server name fails at once, without any request.
            if (serverFileName == string.Empty)
                return false;

            WebClient client = new WebClient();

            try
            {
                // DownloadFile writes the whole response to pcFileName and replaces any existing
                // file there.
                client.DownloadFile(serverFileName, pcFileName);
                client.Dispose();

                return true;
            }
            catch (Exception ex)
            {
                client.Dispose();

                // The message includes both paths and the exception text. The caller then reports
                // the pair and stops.
                clsCommon.WMsg("serverFileName:" + serverFileName + "pcFileName:" + pcFileName + "\r" + ex.ToString(), ex.TargetSite.ToString());
                return false;
            }
        }
    }
}
