/*
 * Fetches XML from two web-service URIs named in configuration, using WebClient GET requests with
 * query parameters, and rewrites paragraph numbers in what comes back. getAlveLix and getGAlveLix
 * share getXmlByStateHistoryId, differ only in the lawgbn value, and return the open response
 * stream. getXmlNew2 reads its whole response into a string, treats the literal text null as
 * empty, and passes the rest through hangNoChange(string, bool) to turn ##n## placeholders into
 * circled numbers. Request failures are logged and shown through clsCommon.WMsg instead of being
 * thrown, so callers get null or an empty string.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AlveLix
{
    /// <summary>
    /// Fetches alveLix from web service endpoints named in configuration and converts circled
    /// paragraph numbers from 16 to 50 to and from "##n##" placeholders.
    /// </summary>
    class clsGetXml
    {
        /// <summary>
        /// cComm supplies the configuration lookup, logging and XML helpers used below.
        /// </summary>
        clsCommon cComm = new clsCommon();
        clsDef cDef = new clsDef();
        private string _sLaw = string.Empty;
        private string _sGLaw = string.Empty;
        private string _sBookId = string.Empty;
        private string _sStatecd = string.Empty;

        public bool bNewMakedGLAW { get { return _bNewMakedGLAW; } }
        private bool _bNewMakedGLAW = false;

        private int _nRevMode = 0;
        public int nRevMode { get { return _nRevMode; } set { _nRevMode = value; } }

        #region getXmlByStateHistoryId

        /// <summary>
        /// Returns the open response stream for the state history id with lawgbn set to
        /// clsDef.LAWGLAW.LAW, or null if the request failed; the caller must read and close it.
        /// </summary>
        public Stream getAlveLix(string stateHistoryId)
        {
            return getXmlByStateHistoryId(stateHistoryId, clsDef.LAWGLAW.LAW);
        }

        /// <summary>
        /// Same request as getAlveLix, but with lawgbn set to clsDef.LAWGLAW.GLAW.
        /// </summary>
        public Stream getGAlveLix(string stateHistoryId)
        {
            return getXmlByStateHistoryId(stateHistoryId, clsDef.LAWGLAW.GLAW);
        }
        #endregion

        #region 해당 state의 마지막 historyid로 xml가져오기

        /// <summary>
        /// Sends stateHistoryId and LawGLaw as the statehistoryid and lawgbn query parameters to
        /// the URI in the getXmlstatehistoryid setting; the response stream is returned unread and
        /// still open, so closing it is the caller's job.
        /// </summary>
        private Stream getXmlByStateHistoryId(string stateHistoryId, string LawGLaw)
        {
            Stream sXML = null;
            string uri = cComm.getConfig("getXmlstatehistoryid");
            try
            {
                WebClient myWebClient = new WebClient();

                myWebClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");

                myWebClient.QueryString["statehistoryid"] = stateHistoryId;
                myWebClient.QueryString["lawgbn"] = LawGLaw;

                // The lease timeout is set on the shared ServicePoint for this URI, so it affects
                // every connection the process makes to that host and port, and it limits how long
                // a pooled connection may be reused rather than how long one request may take.
                ServicePoint mySP = ServicePointManager.FindServicePoint(new Uri(uri));
                mySP.ConnectionLeaseTimeout = 100000000;  // not Timeout 

                myWebClient.Encoding = Encoding.UTF8;
                // OpenRead issues a GET with the query string appended; if the configured URI is
                // missing or invalid, new Uri above throws inside the try, and sXML stays null.
                sXML = myWebClient.OpenRead(uri);

            }
            catch (Exception expMangr)
            {

                string sDebug = uri + " getXmlByStateHistoryId 에러\n" + expMangr.ToString();
                cComm.LogWrite(sDebug);

                clsCommon.WMsg(sDebug, uri);

            }

            return sXML;
        }

        /// <summary>
        /// Fetches by obookid and lawgbn from the getXmlNew2 setting and returns the whole
        /// response, trimmed, with ##16## to ##50## placeholders turned into circled numbers;
        /// returns an empty string when the request fails or the service answers with the text
        /// null.
        /// </summary>
        public string getXmlNew2(string obookid,string LawGLaw)
        {//법령개정문내역아이디로 xml 가져오기
            string sXML = "";
            string uri = cComm.getConfig("getXmlNew2");

            try
            {
                WebClient myWebClient = new WebClient();

                myWebClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");


                myWebClient.QueryString["obookid"] = obookid;
                myWebClient.QueryString["lawgbn"] = LawGLaw;

                myWebClient.Encoding = Encoding.UTF8;
                using (Stream myStream = myWebClient.OpenRead(uri))
                {
                    // WebClient.Encoding applies only to WebClient's string methods, not to the
                    // stream from OpenRead, so the body is decoded here with the system default
                    // code page.
                    using (StreamReader myStreamReader = new StreamReader(myStream, Encoding.Default))
                    {
                        sXML = myStreamReader.ReadToEnd();
                    }
                }

            }
            catch (Exception expMangr)
            {

                string sDebug = uri + " getXmlNew에러\n" + expMangr.ToString();
                cComm.LogWrite(sDebug);
                clsCommon.WMsg(sDebug, uri);


            }

            sXML = sXML.Trim();

            // A literal null answer is mapped to empty, so the placeholder conversion is skipped
            // and callers see a single empty case.
            if(sXML.Equals("null"))
                sXML= "";

            if (!sXML.Equals(""))
            {
                sXML = hangNoChange(sXML, true);
            }

            return sXML;
        }


        #endregion

        /// <summary>
        /// Parses the XML and, for each hang element whose contno compares as 16 or more, replaces
        /// a leading '?' in its first child's inner XML with the character at index contno of
        /// clsDef._sHang, then returns the re-serialised document. XPath 1.0 converts both sides of
        /// &gt;= to numbers, so contno 9 is excluded even though '9' sorts after '16' as text. Any
        /// exception, such as a hang with no child or a non-numeric contno, returns the input
        /// string unchanged.
        /// </summary>
        public string hangNoChange(string s)
        {
            try
            {
                clsCommon.doc_root root = cComm.getDocRoot(s);
                string select = "descendant::hang[@contno >= '16']";
                XmlNodeList nodes = root.root.SelectNodes(select);

                foreach (XmlNode node in nodes)
                {
                    XmlNode cNode = node.FirstChild;
                    string nodeStr = cNode.InnerXml;
                    if (!nodeStr.Equals(""))
                    {
                        string sContno = cComm.getNodeAttVal(node, clsDef.attr.contno);
                        int nContno = Convert.ToInt32(sContno);
                        string nStr = nodeStr.Substring(0, 1);

                        string remainStr = nodeStr.Substring(1);

                        if (nStr.Equals("?"))
                        {
                            string chStr = clsDef._sHang[nContno].ToString();
                            nStr = nStr.Replace('?', clsDef._sHang[nContno]);
                        }
                        cNode.InnerXml = nStr + remainStr;

                    }
                }

                s = cComm.xmlDocToStr(root.xdoc);
                return s;
            }
            catch
            {
                return s;
            }


        }

        /// <summary>
        /// Converts between the placeholders ##16## to ##50## and the circled numbers for 16 to 50:
        /// fromDB true replaces each placeholder with its circled character and false does the
        /// reverse, e.g. ##17## becomes ⑰ and back. The two tables are matched by position, so
        /// huminChars must keep exactly one character per placeholder, in the same order. On an
        /// exception, whatever has been converted so far is returned, and a null input comes back
        /// as null.
        /// </summary>
        public string hangNoChange(string s, bool fromDB)
        {
            //DB에서 정한 항번호 TO PLAIN TEXT 항번호
            string sRespond = string.Empty;
            try
            {
                sRespond = s;


                string huminChars = "⑯⑰⑱⑲⑳㉑㉒㉓㉔㉕㉖㉗㉘㉙㉚㉛㉜㉝㉞㉟㊱㊲㊳㊴㊵㊶㊷㊸㊹㊺㊻㊼㊽㊾㊿";

                string[] hangNo = new string[] { "##16##", "##17##", "##18##", "##19##", "##20##", "##21##","##22##", "##23##", "##24##", "##25##", "##26##", "##27##","##28##", "##29##", "##30##", "##31##", "##32##", "##33##","##34##", "##35##", "##36##", "##37##", "##38##", "##39##","##40##", "##41##", "##42##", "##43##", "##44##", "##45##","##46##", "##47##", "##48##", "##49##", "##50##" };

                for (int i = 0; i < hangNo.Length; i++)
                {
                    if (fromDB)
                        sRespond = (sRespond).Replace(hangNo[i], huminChars[i].ToString());
                    else
                        sRespond = (sRespond).Replace(huminChars[i].ToString(), hangNo[i]);
                }

                return sRespond;
            }
            catch
            {
                return sRespond;
            }

        }
    }
}
