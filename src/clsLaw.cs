/*
 * Loads a body XML document and a matching global XML document for one rule history entry,
 * normalizes both for the configured site, and holds them in static fields shared by every
 * instance. Editing methods such as revision, full revision, delete, cancel and adding a buchick
 * parse fresh copies of the two documents. They change the matching nodes in both copies in step
 * and store the copies back at the end. Nodes are matched across the documents by element name and
 * contid, and versions are chained by bcontid, startcha, endcha and curstate. Both documents can
 * also be written to a recovery file or posted to the server.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AlveLix {
    /// <summary>
    /// Every instance shares the static _dcLaw, _dcGLaw and _dcSaveLaw. Creating another instance,
    /// or calling strToDcLaw on any instance, changes the documents all the others see. The
    /// selected-node fields and the error flags belong to each instance.
    /// </summary>
    internal class clsLaw {

        /// <summary>
        /// cComm does the parsing, serialization, ID requests, database reads and message boxes
        /// used below. Its getDocRoot and xmlDocToStr pair is how each method makes an independent
        /// working copy of a document before editing it.
        /// </summary>
        private clsCommon cComm = new clsCommon();
        private clsTextCompare cTextComp = new clsTextCompare();

        clsDef cDef = new clsDef();

        private clsCommon.userFile _byulFile = new clsCommon.userFile();
        private clsCommon.userFile _hwpFile = new clsCommon.userFile();

        /// <summary>
        /// _dcSaveLaw holds the recovery wrapper built by make1stSaveXmlFile. Because it is static
        /// it survives across instances, so only the first successful makeSaveXmlFile call in the
        /// process takes the first-save branch.
        /// </summary>
        private static clsCommon.doc_root _dcSaveLaw;
        /// <summary>
        /// _dcLaw is the body document and _dcGLaw the global document. The editing methods below
        /// never change them in place; they replace them wholesale with a reparsed working copy.
        /// </summary>
        private static clsCommon.doc_root _dcLaw;
        private static clsCommon.doc_root _dcGLaw;

        /// <summary>
        /// True only when the constructor had to generate the global document from the body,
        /// because the server returned fewer than ten characters for it or a reply starting with
        /// "&lt;meta id".
        /// </summary>
        public bool bNewMakedGLAW { get { return _bNewMakedGLAW; } }
        /// <summary>
        /// Set when the body XML comes back empty or when anything in the constructor throws. The
        /// constructor catches everything itself, so this flag is the caller's only signal of a
        /// failed load.
        /// </summary>
        public bool bERR { get { return _bERR; } }

        /// <summary>
        /// The static string copies are rebuilt together with the documents by strToDcLaw and
        /// strToDcGLaw. Assigning through this setter changes only the builder and leaves the
        /// parsed document untouched.
        /// </summary>
        public static System.Text.StringBuilder sbLaw {
            get { return _sbLaw; }
            set { _sbLaw = value; }
        }

        public static System.Text.StringBuilder sbGLaw {
            get { return _sbGLaw; }
            set { _sbGLaw = value; }
        }

        /// <summary>
        /// Setting dcLaw swaps the shared body document without touching sbLaw, unlike strToDcLaw,
        /// which keeps both in step.
        /// </summary>
        public static clsCommon.doc_root dcLaw { get { return _dcLaw; } set { _dcLaw = value; } }

        public static clsCommon.doc_root dcGLaw { get { return _dcGLaw; } set { _dcGLaw = value; } }

        /// <summary>
        /// Filled by setSelectedXmlNode with the body node that has the same element name and
        /// contid as the node passed in. It is null when no such node exists.
        /// </summary>
        public XmlNode selectedAlveLixNode { get { return _selectedAlveLixNode; } set { _selectedAlveLixNode = value; } }

        public XmlNode selectedGAlveLixNode { get { return _selectedGAlveLixNode; } set { _selectedGAlveLixNode = value; } }

        #region webLoad

        /// <summary>
        /// cXml fetches the body and global XML streams by stateHistoryId, and its hangNoChange is
        /// applied to both raw strings before they are parsed.
        /// </summary>
        private clsGetXml cXml = new clsGetXml();
        #endregion

        #region 생성자
        /// <summary>
        /// Loads both documents into the static fields; the form name "FrmRe" also writes a
        /// recovery file. With clsDef.callPcFile set, the two documents are read from fixed local
        /// files and every string-level rewrite is skipped. The site corrections that follow the
        /// load still run on that path.
        /// </summary>
        public clsLaw(string form) {
            try {
                if (clsDef.callPcFile) {
                    string tmpLaw = @"C:\velvetix0\dratelin\b.xml";
                    string tmpGLaw = @"C:\velvetix0\dratelin\g.xml";

                    // The local-file path parses the files as they are: no entity replacement,
                    // hangNoChange or site transform is applied to them.
                    _dcLaw = cComm.getDocRootFromFile(tmpLaw);
                    _dcGLaw = cComm.getDocRootFromFile(tmpGLaw);
                } else {

                    // The body is fetched first, and every text-level rewrite happens on the raw
                    // string before it is parsed near the end of this branch. Each rewrite below
                    // therefore sees the output of the previous one.
                    Stream sr = cXml.getAlveLix(clsDef.BookInfo.stateHistoryId);
                    string sLaw = cComm.streamToStr(sr);

                    // Three escaped numeric character references become a middle dot and two
                    // become square brackets. The same replacement is repeated later on the global
                    // string, so both documents carry the same characters.
                    sLaw = sLaw.Replace("&amp;#65381;", "·").Replace("&amp;#8231;", "·").Replace("&amp;#8228;", "·").Replace("&amp;#91;", "[").Replace("&amp;#93;", "]");
                    cComm.LogWrite("\r\nlog-030\r\n" + sLaw);

                    // An empty body is the only load failure reported without an exception: a
                    // message names the stateHistoryId, bERR is set, and both static documents
                    // stay as they were, which is null on a first load.
                    if (sLaw == "") {
                        clsCommon.WMsg("본문 XML을 읽어올 수 없습니다!", "stateHistoryId= " + clsDef.BookInfo.stateHistoryId);
                        _bERR = true;
                        return;
                    }

                    //컨버팅 중 ? 가 한글로 완전히 변경되지 않은 본문
                    if (clsDef.dataUpdate && clsDef.site == clsDef.SiteList.MIDELIX) {
                        // Every question mark becomes a middle dot, but the XML declaration must
                        // keep its "<?xml" and "?>". These are parked as "<Qxml" and "Q>" during
                        // the replace and restored afterwards. Example: "<?xml v?>a?b" becomes
                        // "<Qxml vQ>a?b", then "<Qxml vQ>a·b", then "<?xml v?>a·b".
                        sLaw = sLaw.Replace("<?xml", "<Qxml").Replace("?>", "Q>");
                        sLaw = sLaw.Replace("?", "·");
                        sLaw = sLaw.Replace("<Qxml", "<?xml").Replace("Q>", "?>");
                    }

                    sLaw = cXml.hangNoChange(sLaw, true);

                    // A contsubno made of a single space is reduced to an empty value, so code
                    // that tests contsubno against "" treats these nodes as empty.
                    sLaw = sLaw.Replace("contsubno=\" \"", "contsubno=\"\"");
                    cComm.LogWrite("\r\nlog-031\r\n" + sLaw);

                    // SYBEBEX with byulTag rewrites angle brackets in byul showtitles to square
                    // brackets. changeByulShowTitle hands back the string unchanged if it cannot
                    // parse or edit it.
                    if (clsDef.site == clsDef.SiteList.SYBEBEX && clsDef.byulTag) {
                        sLaw = changeByulShowTitle(sLaw);
                    }

                    // For JALDETRO managers the byul titles are rebuilt. The plain-text replace
                    // runs first, so an exact "[별지 제0호 서식]" is already shortened before any node
                    // is inspected.
                    if (clsDef.site == clsDef.SiteList.JALDETRO && clsDef.MANAGER) {
                        sLaw = sLaw.Replace("[별지 제0호 서식]", "[별지 서식]");
                        var dc = cComm.getDocRoot(sLaw);
                        string xPath = string.Format("{0}{1}", clsDef.descendant, clsDef.elem.byul);
                        var nl = dc.root.SelectNodes(xPath);

                        foreach (XmlNode node in nl) {
                            string showTitle = ExtensionMethods.GetAttVal(node, clsDef.attr.showtitle, "");
                            string title = ExtensionMethods.GetAttVal(node, clsDef.attr.title, "").Replace("&lt;", "<").Replace("&gt;", ">");

                            string byulcd = ExtensionMethods.GetAttVal(node, clsDef.attr.byulcd, "");
                            string contsubno = ExtensionMethods.GetAttVal(node, clsDef.attr.contsubno, "");
                            // A node is rebuilt when it is a 별지서식 with contsubno other than "0",
                            // or when its showtitle contains "의1" to "의5" or any of the listed
                            // escaped bracket fragments. Every other node is rebuilt only if its
                            // showtitle contains "제0호". Example: byulcd "별표", contsubno "0" and
                            // showtitle "[별표 3]" match nothing and are skipped.
                            if ((byulcd == "별지서식" && contsubno != "0") || !(!showTitle.Contains("의1") && !showTitle.Contains("의2") && !showTitle.Contains("의3") && !showTitle.Contains("의4") && !showTitle.Contains("의5") && !showTitle.Contains("&amp;amp;lt;") && !showTitle.Contains("&amp;amp;gt") && !showTitle.Contains("&amp;lt;") && !showTitle.Contains("&amp;gt") && !showTitle.Contains("&gt") && !showTitle.Contains("&lt"))) {
                            }
                            else {
                                if (!showTitle.Contains("제0호")) continue;
                            }

                            // The title is stored with &lt; and &gt; turned back into brackets
                            // before contTitle runs, so the rebuilt showtitle is computed from the
                            // plain title.
                            ExtensionMethods.SetAttVal(node, clsDef.attr.title, title);
                            // contTitle output may carry double-escaped brackets. The first
                            // replace collapses them to single escapes, and the next line turns
                            // those into literal brackets, so the stored showtitle holds plain <
                            // and >.
                            string newShowTitle = cComm.contTitle(node, false, false).Replace("&amp;lt;", "&lt;").Replace("&amp;gt;", "&gt;");
                            ExtensionMethods.SetAttVal(node, clsDef.attr.showtitle, newShowTitle.Replace("&lt;", "<").Replace("&gt;", ">"));
                        }

                        // The edited document is serialized back into sLaw, so the PRIDENIX and
                        // EVVITRO steps below still work on a string.
                        sLaw = dc.xmlstr();
                    }

                    // bModifiedLaw lets the PRIDENIX pass skip reserializing when every showtitle
                    // already matched. It is reset before the same pass runs on the global string.
                    bool bModifiedLaw = false;

                    if (clsDef.site == clsDef.SiteList.PRIDENIX) {
                        var dc = cComm.getDocRoot(sLaw);
                        string xPath = string.Format("{0}{1}", clsDef.descendant, clsDef.elem.byul);
                        var nl = dc.root.SelectNodes(xPath);
                        foreach (XmlNode node in nl) {
                            // Only 별지서식 nodes are checked. Each one's stored showtitle is compared
                            // with what contTitle computes now, and it is overwritten only when
                            // the two differ.
                            if (ExtensionMethods.GetAttVal(node, clsDef.attr.byulcd, "") != "별지서식") {
                                continue;
                            }

                            string org_showTitle = ExtensionMethods.GetAttVal(node, clsDef.attr.showtitle, "");
                            string new_showTitle = cComm.contTitle(node, false);
                            if (org_showTitle != new_showTitle) {
                                ExtensionMethods.SetAttVal(node, clsDef.attr.showtitle, new_showTitle);
                                bModifiedLaw = true;
                            }
                        }

                        if (bModifiedLaw) sLaw = dc.xmlstr();
                    }

                    // nv stays an empty collection on every site except EVVITRO. The same map of
                    // revision numbers to displayed numbers is then applied to both documents.
                    var nv = new NameValueCollection();
                    // EVVITRO reads the revcha-to-showrevcha map once and applies it to both
                    // documents. If setShowRevcha returns null, updateShowRevcha throws internally
                    // and returns its input unchanged, so the load still continues.
                    if (clsDef.site == clsDef.SiteList.EVVITRO) {
                        nv = setShowRevcha();
                        sLaw = updateShowRevcha(sLaw, nv);
                    }

                    // The body is parsed and stored here, before the global document is fetched,
                    // because the fallback below builds the global document from _dcLaw.
                    _dcLaw = cComm.getDocRoot(sLaw);

                    var gsr = cXml.getGAlveLix(clsDef.BookInfo.stateHistoryId);
                    string sGLaw = cComm.streamToStr(gsr);

                    // A reply beginning with "<meta id" is treated as no global document at all,
                    // so it falls into the fewer-than-ten-characters branches below.
                    if (sGLaw.StartsWith("<meta id")) {
                        sGLaw = string.Empty;
                    }

                    // The global string gets the same entity replacements, hangNoChange, contsubno
                    // cleanup and question-mark pass as the body.
                    sGLaw = sGLaw.Replace("&amp;#65381;", "·").Replace("&amp;#8231;", "·").Replace("&amp;#8228;", "·").Replace("&amp;#91;", "[").Replace("&amp;#93;", "]");
                    sGLaw = cXml.hangNoChange(sGLaw, true);

                    sGLaw = sGLaw.Replace("contsubno=\" \"", "contsubno=\"\"");
                    //컨버팅 중 ? 가 한글로 완전히 변경되지 않은 본문
                    if (clsDef.dataUpdate && clsDef.site == clsDef.SiteList.MIDELIX) {
                        sGLaw = sGLaw.Replace("<?xml", "<Qxml").Replace("?>", "Q>");
                        sGLaw = sGLaw.Replace("?", "·");
                        sGLaw = sGLaw.Replace("<Qxml", "<?xml").Replace("Q>", "?>");
                    }
                    // 개정원문이 없는 경우에는 수용경우에러 임시 프로그램 수정
                    string ssql = $"select ALLREVYN,BOOKID  as ID from  tb_lm_rulehistory where bookid = {clsDef.BookInfo.bookId}";
                    if (clsDef.site == clsDef.SiteList.MIVAFEN) {
                        // On MIVAFEN the query always yields 'N' and casts the id to text, so
                        // clsDef.allrevyn is always false for that site.
                        ssql = $"select 'N' as ALLREVYN,CAST(CAST(BOOKID  AS DECIMAL(20)) AS VARCHAR(20))  as ID from  tb_lm_rulehistory where bookid = {clsDef.BookInfo.bookId}";
                    }
                    // getDataFromDB returns the ALLREVYN column for this bookId. clsDef.allrevyn
                    // becomes true only for exactly "Y", so an empty or failed result counts as
                    // false.
                    var allrevyn = cComm.getDataFromDB(ssql, clsDef.BookInfo.bookId, "ALLREVYN");

                    if (allrevyn == "Y")
                        clsDef.allrevyn = true;
                    else
                        clsDef.allrevyn = false;

                    // This applies when the book is a revision ("개정"), the history row says "N"
                    // and no global document came back. A manager may answer yes to go on with a
                    // generated global document. A "no" answer, or any non-manager, gets the retry
                    // message and Application.Exit.
                    if (clsDef.BookInfo.revCd == "개정" && allrevyn == "N" && sGLaw.Length < 10) {
                        if (clsDef.MANAGER) {
                            if (!cComm.ynMsg("전부개정인데 개정처리 하시는 중 인가요?", "개정종류")) {
                                clsCommon.WMsg("서버에서 개정문 데이터를 받아오지 못했습니다.\r\n잠시후에 다시시도하세요.\r\n문제가 계속되면 관리자에게 문의하세요", "clsLaw");
                                Application.Exit();
                            }
                        }
                        else {
                            clsCommon.WMsg("서버에서 개정문 데이터를 받아오지 못했습니다.\r\n잠시후에 다시시도하세요.\r\n문제가 계속되면 관리자에게 문의하세요", "clsLaw");
                            Application.Exit();
                        }
                    }

                    // With no usable global document, arrangeCont first rewrites the body's cont
                    // prefixes and stores the result in _dcLaw. makeInitGLaw then derives the
                    // global string from that rearranged body, and bNewMakedGLAW records that it
                    // was generated.
                    if (sGLaw.Length < 10) {
                        arrangeCont();

                        sr = cComm.strToStream(cComm.makeInitGLaw(cComm.xmlDocToStr(_dcLaw.xdoc)));
                        sGLaw = cComm.makeInitGLaw(cComm.xmlDocToStr(_dcLaw.xdoc));
                        _bNewMakedGLAW = true;
                    }

                    // The site transforms applied to the body are repeated on the global string so
                    // both documents carry the same showtitles.
                    if (clsDef.site == clsDef.SiteList.SYBEBEX && clsDef.byulTag) {
                        sGLaw = changeByulShowTitle(sGLaw);
                    }

                    if (clsDef.site == clsDef.SiteList.JALDETRO && clsDef.MANAGER) {
                        sGLaw = sGLaw.Replace("[별지 제0호 서식]", "[별지 서식]");

                        var dc = cComm.getDocRoot(sGLaw);
                        string xPath = string.Format("{0}{1}", clsDef.descendant, clsDef.elem.byul);
                        var nl = dc.root.SelectNodes(xPath);

                        foreach (XmlNode node in nl) {
                            string showTitle = ExtensionMethods.GetAttVal(node, clsDef.attr.showtitle, "");
                            string title = ExtensionMethods.GetAttVal(node, clsDef.attr.title, "").Replace("&lt;", "<").Replace("&gt;", ">");

                            string byulcd = ExtensionMethods.GetAttVal(node, clsDef.attr.byulcd, "");
                            string contsubno = ExtensionMethods.GetAttVal(node, clsDef.attr.contsubno, "");
                            if ((byulcd == "별지서식" && contsubno != "0") || !(!showTitle.Contains("의1") && !showTitle.Contains("의2") && !showTitle.Contains("의3") && !showTitle.Contains("의4") && !showTitle.Contains("의5") && !showTitle.Contains("&amp;amp;lt;") && !showTitle.Contains("&amp;amp;gt") && !showTitle.Contains("&amp;lt;") && !showTitle.Contains("&amp;gt") && !showTitle.Contains("&gt") && !showTitle.Contains("&lt"))) {
                            }
                            else {
                                if (!showTitle.Contains("제0호")) continue;
                            }

                            ExtensionMethods.SetAttVal(node, clsDef.attr.title, title);
                            string newShowTitle = cComm.contTitle(node, false, false).Replace("&amp;lt;", "&lt;").Replace("&amp;gt;", "&gt;");
                            ExtensionMethods.SetAttVal(node, clsDef.attr.showtitle, newShowTitle.Replace("&lt;", "<").Replace("&gt;", ">"));
                        }

                        sGLaw = dc.xmlstr();
                    }

                    // nv is the map read for the body earlier, so both documents get the same
                    // showrevcha values.
                    if (clsDef.site == clsDef.SiteList.EVVITRO) {
                        sGLaw = updateShowRevcha(sGLaw, nv);
                    }

                    if (clsDef.site == clsDef.SiteList.PRIDENIX) {
                        bModifiedLaw = false;
                        var dc = cComm.getDocRoot(sGLaw);
                        string xPath = string.Format("{0}{1}", clsDef.descendant, clsDef.elem.byul);
                        var nl = dc.root.SelectNodes(xPath);
                        foreach (XmlNode node in nl) {
                            if (ExtensionMethods.GetAttVal(node, clsDef.attr.byulcd, "") != "별지서식") {
                                continue;
                            }

                            string org_showTitle = ExtensionMethods.GetAttVal(node, clsDef.attr.showtitle, "");
                            string new_showTitle = cComm.contTitle(node, false);
                            if (org_showTitle != new_showTitle) {
                                ExtensionMethods.SetAttVal(node, clsDef.attr.showtitle, new_showTitle);
                                bModifiedLaw = true;
                            }
                        }

                        if (bModifiedLaw) sGLaw = dc.xmlstr();
                    }

                    // The global document is parsed only after every string-level rewrite. From
                    // here on both static documents are set.
                    _dcGLaw = cComm.getDocRoot(sGLaw);

                }

                // clsDef.site is switched to ORGSITE so that the two corrections below are chosen
                // by that site. It is then switched to DEBUGSITE, which stays in clsDef.site
                // afterwards.
                clsDef.site = clsDef.ORGSITE;

                if (clsDef.site == clsDef.SiteList.MELTERIX) {
                    // correct2Contid records its outcome on the body root, so on later loads of
                    // the same stored document it returns early.
                    correct2Contid();
                }

                if (!clsDef.SiYounNoteBook && clsDef.site == clsDef.SiteList.PELTENEX) {
                    correctDanNo();
                }

                clsDef.site = clsDef.DEBUGSITE;
                // BlawTitle is taken from the serialized body after all corrections, so it matches
                // the stored document.
                clsDef.BlawTitle = cComm.GetBTitle(dcLawToStr());

                // SyncLawGLaw runs only for this one bookId on ZENVIVIO with USEGLAW, and it
                // stamps DoSync on the global root so later runs return at once.
                if (clsDef.site == clsDef.SiteList.ZENVIVIO && clsDef.USEGLAW && clsDef.BookInfo.bookId == "10095109") {
                    SyncLawGLaw();

                }

                // Only the form name "FrmRe" writes a recovery file during construction; other
                // form names skip it here.
                if (form.Equals("FrmRe")) makeSaveXmlFile();


            } catch (Exception ex) {
                // Any failure during the load is shown to the user and logged, and bERR is set.
                _bERR = true;
                clsCommon.WMsg(ex.ToString(), "clsLaw()");
                cComm.LogWrite("\r\nlog-032\r\n");
            }
        }
        #endregion

        /// <summary>
        /// 별표 ShowTitle의 꺾쇠를 대괄호로 변경합니다.
        /// </summary>
        /// <param name="LawString"></param>
        /// <returns></returns>
        private string changeByulShowTitle(string LawString) {
            // result starts as the input, so any exception, including a parse failure, hands back
            // the original string untouched.
            var result = LawString;
            try {
                var doc = cComm.getDocRoot(result);

                string xpath = string.Format("{0}{1}", clsDef.descendant, clsDef.elem.byul);
                // Every descendant whose name equals clsDef.elem.byul is rewritten, whatever its
                // byulcd. A node without a showtitle is passed an empty value.
                var nl = doc.root.SelectNodes(xpath);

                foreach (XmlNode node in nl) {
                    string showTitle = ExtensionMethods.GetAttVal(node, clsDef.attr.showtitle, "");
                    // showtitle values are read back already unescaped, so the "&lt;" and "&gt;"
                    // replacements only affect titles that were stored double-escaped.
                    string newShowTitle = showTitle.Replace("&lt;", "[").Replace("&gt;", "]");

                    // The value is written back node by node, and the whole document is serialized
                    // once after the loop.
                    ExtensionMethods.SetAttVal(node, clsDef.attr.showtitle, newShowTitle.Replace("&lt;", "<").Replace("&gt;", ">"));
                }

                result = doc.xmlstr();
                return result;
            }
            catch {
                return LawString;
            }
        }

        /// <summary>
        /// Builds a map from revcha to showrevcha for every history row sharing the book's oBookId,
        /// ordered by revcha, and returns null on a parse failure or any exception.
        /// NameValueCollection.Add keeps repeated keys: two rows with revcha "3" and showrevcha "3"
        /// and "3-1" make Get("3") return "3,3-1".
        /// </summary>
        internal NameValueCollection setShowRevcha() {
            try {
                var ssql = string.Format("select revcha,showrevcha from tb_lm_rulehistory where obookid = {0} order by revcha", clsDef.BookInfo.oBookId);
                var xml = cComm.getXmlDataFromDB(ssql);

                var dcItem = cComm.getDocRoot(xml);
                if (dcItem == null) {
                    return null;
                }

                NameValueCollection nvc = new NameValueCollection();
                // Each item child must hold REVCHA and SHOWREVCHA. A missing one throws, and the
                // catch turns the whole call into null.
                var nl = dcItem.root.SelectNodes("item");
                foreach (XmlNode node in nl) {
                    nvc.Add(node.SelectSingleNode("REVCHA").InnerText, node.SelectSingleNode("SHOWREVCHA").InnerText);
                }

                return nvc;
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Stamps a showrevcha attribute on hisitem, pyun, jang, jeol, gwan, jo, buchick and byul
        /// nodes. hisitem nodes are looked up by their revcha and all others by startcha. On any
        /// exception, including a null map, the input string is returned unchanged.
        /// </summary>
        internal string updateShowRevcha(string InStr, NameValueCollection nvcRevcha) {
            try {
                var dcItem = cComm.getDocRoot(InStr);
                string xpath = string.Format("{0}{1} | {0}{2} | {0}{3} | {0}{4} | {0}{5} | {0}{6} | {0}{7} | {0}{8}",
                                             clsDef.descendant, clsDef.elem.hisitem, clsDef.elem.pyun, clsDef.elem.jang,
                                             clsDef.elem.jeol, clsDef.elem.gwan, clsDef.elem.jo, clsDef.elem.buchick, clsDef.elem.byul);

                XmlNodeList nlLaw = dcItem.root.SelectNodes(xpath);
                foreach (XmlNode node in nlLaw) {
                    string strRevcha;
                    if (node.Name == clsDef.elem.hisitem) {
                        strRevcha = ExtensionMethods.GetAttVal(node, clsDef.hisItemAttr.revcha, "");
                    }
                    else {
                        strRevcha = ExtensionMethods.GetAttVal(node, clsDef.attr.startcha, "");
                    }

                    // Get returns null for a key that is not in the map, and that null is what is
                    // then passed to SetAttVal.
                    string showRevcha = nvcRevcha.Get(strRevcha);
                    ExtensionMethods.SetAttVal(node, "showrevcha", showRevcha);
                }

                string result = dcItem.xmlstr();

                return result;
            }
            catch {
                return InStr;
            }
        }

        /// <summary>
        /// Normalizes the leading prefix of every cont text in the body and stores the result with
        /// strToDcLaw. It works on a reparsed copy, so if anything throws, such as a contno that is
        /// missing or not a number, the message is shown and _dcLaw stays as it was.
        /// </summary>
        internal void arrangeCont() {
            try {
                var dc = cComm.getDocRoot(cComm.xmlDocToStr(_dcLaw.xdoc));
                string xpath = string.Format("{0}{1}", clsDef.descendant, clsDef.elem.cont);
                var nl = dc.root.SelectNodes(xpath);

                string sXNode = string.Empty;
                string gXNode = string.Empty;

                foreach (XmlNode node in nl) {
                    sXNode = string.Empty;
                    // A cont in the first hang (contno "1") gets a prefix only when another hang
                    // follows it, so a lone hang keeps its text bare. A cont under any other
                    // parent, or under a later hang, always gets one. An empty prefix skips the
                    // node.
                    if (node.ParentNode.Name == clsDef.elem.hang &&
                        cComm.getNodeAttVal(node.ParentNode, clsDef.attr.contno) == "1") {
                        if (node.ParentNode.NextSibling != null && node.ParentNode.NextSibling.Name == clsDef.elem.hang)
                            sXNode = cComm.getXnode1stLetter(node.ParentNode);
                    }
                    else {
                        sXNode = cComm.getXnode1stLetter(node.ParentNode);
                    }

                    if (sXNode == "") continue;

                    int contNo = Convert.ToInt32(cComm.getNodeAttVal(node.ParentNode, clsDef.attr.contno));
                    // gXNode is the alternative prefix computed from the element name and the
                    // numeric contno. Text that already starts with it has that prefix swapped for
                    // sXNode.
                    gXNode = cComm.getXnode1stLetter(node.ParentNode.Name, contNo);

                    string newInnerText = node.InnerXml.Trim();

                    //항내용이 항기호로 시작하면  기호없이 항번호를 항앞에 넣는다
                    if (node.InnerText.Trim().StartsWith(sXNode)) {
                        // Example with sXNode "P": "P  abc" becomes "P abc". With gXNode "Q", "Q
                        // abc" also becomes "P abc". A plain "abc" becomes "P abc".
                        newInnerText = newInnerText.Substring(sXNode.Length).Trim();
                        newInnerText = string.Format("{0} {1}", sXNode, newInnerText).Trim();
                        node.InnerXml = newInnerText;
                    }
                    else if (node.InnerText.Trim().StartsWith(gXNode)) {
                        newInnerText = newInnerText.Substring(gXNode.Length).Trim();
                        newInnerText = string.Format("{0} {1}", sXNode, newInnerText).Trim();
                        node.InnerXml = newInnerText;
                    }
                    else {
                        newInnerText = string.Format("{0} {1}", sXNode, newInnerText).Trim();
                        node.InnerXml = newInnerText;
                    }
                }

                // Only the fully processed copy is stored, and strToDcLaw also rebuilds sbLaw.
                strToDcLaw(cComm.xmlDocToStr(dc.xdoc));
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex);
            }
        }

        private void addHistitem() {

        }

        /// <summary>
        /// Builds the empty recovery skeleton, a workXML root with empty LAWELE and GLAWELE
        /// children, by writing it in euc-kr to memory and reading it back as text. On failure the
        /// message is shown and logged and _dcSaveLaw stays null, so makeSaveXmlFile then fails
        /// inside its own try and returns an empty path.
        /// </summary>
        private void make1stSaveXmlFile() {
            try {
                var ms = new MemoryStream();
                var xmlWriter = new XmlTextWriter(ms, Encoding.GetEncoding("euc-kr"));
                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.WriteStartElement("workXML");

                xmlWriter.WriteStartElement("LAWELE");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GLAWELE");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.Flush();
                // The stream is rewound after Flush so the reader starts at the beginning of what
                // was written, not at its end.
                ms.Position = 0;

                var sReader = new StreamReader(ms, Encoding.GetEncoding("euc-kr"));
                _dcSaveLaw = cComm.getDocRoot(sReader.ReadToEnd());

                xmlWriter.Close();
                sReader.Close();
                ms.Flush();
            }
            catch (Exception ex) {
                string strEx = "복구용파일 생성에 실패하였습니다!\n\r" + ex;
                clsCommon.WMsg(strEx, "복구용파일 저장실패");
                cComm.LogWrite(strEx);
            }
        }

        /// <summary>
        /// Writes a recovery file holding copies of both documents under LAWELE and GLAWELE and
        /// returns its path, or an empty string when anything throws. Later calls reuse the static
        /// wrapper and replace its two children each time.
        /// </summary>
        internal string makeSaveXmlFile() {
            string filePath = string.Empty;

            try {
                bool bChange4FirstZip = false;

                //원본 bak 파일을 만들어야 한다!
                if (_dcSaveLaw == null) {
                    bChange4FirstZip = true;
                    make1stSaveXmlFile();
                }

                // ImportNode with deep true copies each root into the wrapper's own document, so
                // the wrapper shares no nodes with the live documents.
                var dcNode = _dcSaveLaw.xdoc.ImportNode(dcLaw.root, true);
                var dcGNode = _dcSaveLaw.xdoc.ImportNode(dcGLaw.root, true);

                XmlNode xNode = _dcSaveLaw.root.SelectSingleNode("descendant::LAWELE");
                // RemoveAll clears both the children and the attributes of LAWELE before the fresh
                // copy is appended, so each save holds exactly one body root.
                xNode.RemoveAll();
                xNode.AppendChild(dcNode);

                xNode = _dcSaveLaw.root.SelectSingleNode("descendant::GLAWELE");
                xNode.RemoveAll();
                xNode.AppendChild(dcGNode);

                string savePath = string.Empty;
                // After the first save, a file is written only when either document differs from
                // the strings in clsDef._s1stLaw and clsDef._s1stGLaw, and Save.LAW is then set.
                // The Save flags below are cleared whether or not anything was written. The
                // returned path is empty when nothing changed.
                if (!bChange4FirstZip) {
                    if (clsDef._s1stLaw != dcLawToStr() || clsDef._s1stGLaw != dcGLawToStr()) {
                        clsDef.Save.LAW = true;

                        // Every slash in the full path becomes an underscore, including any that
                        // GetSysDate produces.
                        savePath = getSaveFilePath().Replace("/", "_");
                        _dcSaveLaw.xdoc.Save(savePath);
                        // The saved file is also copied, overwriting any earlier copy, into the
                        // send folder on the velvetix drive.
                        File.Copy(savePath, Path.Combine(string.Format(@"{0}\mten\send", clsDef.velvetixDrive), Path.GetFileName(savePath)), true);
                    }

                    clsDef.Save.GAE = false;
                    clsDef.Save.AN = false;
                    clsDef.Save.IbBubYegoAn = false;
                    clsDef.Save.BangChimAn = false;
                    clsDef.Save.LastAn = false;
                    clsDef.Save.GongPoMun = false;
                    clsDef.Save.HunBalReongMun = false;
                    clsDef.Save.JUN = false;
                    clsDef.Save.SIN = false;
                }
                else {
                    // On the first call the wrapper is saved only into the send folder, under the
                    // file name getSaveFilePath produces.
                    savePath = getSaveFilePath().Replace("/", "_");
                    _dcSaveLaw.xdoc.Save(Path.Combine(string.Format(@"{0}\mten\send", clsDef.velvetixDrive), Path.GetFileName(savePath)));
                }

                filePath = savePath;

            }
            catch (Exception ex) {
                string strEx = "복구용파일 저장에 실패하였습니다!\n\r" + ex;
                clsCommon.WMsg(strEx, "복구용파일 저장실패");
                cComm.LogWrite(strEx);
            }

            return filePath;
        }

        private string getSaveFilePath() {
            // The name joins the system date, stateHistoryId, lawTitle with its slashes replaced,
            // revCha and stateCd with underscores. Example: stateHistoryId "55", lawTitle "A/B",
            // revCha "3" and stateCd "S" give "<date>_55_A_B_3_S.xml" in the XmlPath folder.
            string fileName = string.Format("{0}_{1}_{2}_{3}_{4}",
                                            cComm.GetSysDate(),
                                            clsDef.BookInfo.stateHistoryId,
                                            clsDef.BookInfo.lawTitle.Replace("/", "_"),
                                            clsDef.BookInfo.revCha,
                                            clsDef.BookInfo.stateCd
                                            );

            string curFolderPath = cComm.getConfig("XmlPath");

            // The configured folder is created on demand, so a missing folder does not stop the
            // save.
            if (!Directory.Exists(curFolderPath)) Directory.CreateDirectory(curFolderPath);

            string filePath = string.Format("{0}\\{1}.xml", curFolderPath, fileName);

            return filePath;
        }

        /// <summary>
        /// Returns an independent copy of the body, made by serializing and reparsing, or null when
        /// the body serializes to an empty string. Callers edit the copy and must store it back
        /// explicitly.
        /// </summary>
        public clsCommon.doc_root getLawDc() {
            var sLaw = _dcLaw.xmlstr();

            if (sLaw == "") return null;

            clsCommon.doc_root result = cComm.getDocRoot(sLaw);
            return result;
        }

        public clsCommon.doc_root getGLawDc() {
            var sGLaw = _dcGLaw.xmlstr();

            if (sGLaw == "") return null;

            clsCommon.doc_root result = cComm.getDocRoot(sGLaw);
            return result;
        }

        /// <summary>
        /// These serialize the live documents. The editing methods reparse these strings to get
        /// their working copies.
        /// </summary>
        public string dcLawToStr() {
            return cComm.xmlDocToStr(_dcLaw.xdoc);
        }

        public string dcGLawToStr() {
            return cComm.xmlDocToStr(_dcGLaw.xdoc);
        }

        public System.Text.StringBuilder dcLawToSB() {
            return cComm.xmlDocToSB(_dcLaw.xdoc);
        }

        public System.Text.StringBuilder dcGLawToSB() {
            return cComm.xmlDocToSB(_dcGLaw.xdoc);
        }

        /// <summary>
        /// Replaces each stored document with docRoot() of its argument; a null argument leaves
        /// that document as it is. If the body step throws, the global step is skipped and false is
        /// returned. Unlike strToDcLaw, this does not rebuild sbLaw or sbGLaw.
        /// </summary>
        public bool updateDc(clsCommon.doc_root dcLaw, clsCommon.doc_root dcGLaw) {
            try {
                if (dcLaw != null) {
                    _dcLaw = dcLaw.docRoot();
                }
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex);
                return false;
            }

            try {
                if (dcGLaw != null) {
                    _dcGLaw = dcGLaw.docRoot();
                }
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The parsed document and the string builder are both rebuilt from the same text, which
        /// keeps sbLaw consistent with _dcLaw after every edit.
        /// </summary>
        public void strToDcLaw(string Law) {
            _dcLaw = cComm.getDocRoot(Law);
            _sbLaw = new StringBuilder(Law);
        }

        public void strToDcGLaw(string gLaw) {
            _dcGLaw = cComm.getDocRoot(gLaw);
            _sbGLaw = new StringBuilder(gLaw);
        }

        /// <summary>
        /// Looks up the node in both documents by name and contid, so a node from any document can
        /// select the matching pair.
        /// </summary>
        public void setSelectedXmlNode(XmlNode node) {
            _selectedAlveLixNode = getSelectedXmlNode(_dcLaw.root, node);
            _selectedGAlveLixNode = getSelectedXmlNode(_dcGLaw.root, node);
        }

        public void setSelectedGXmlNode(XmlNode node) {
            _selectedGAlveLixNode = getSelectedXmlNode(_dcGLaw.root, node);
        }

        public XmlNode getSelectedGXmlNode(XmlNode node) {
            return getSelectedXmlNode(_dcGLaw.root, node);
        }

        /// <summary>
        /// 원본 Xml에서 현재 선택된 노드를 반환한다 [write]
        /// </summary>
        /// <param name="node">xml node</param>
        /// <returns>현재 선택된 구조</returns>
        public XmlNode getSelectedXmlNode(XmlNode node) {
            return getSelectedXmlNode(_dcLaw.root, node);
        }

        private XmlNode getSelectedXmlNode(XmlElement root, XmlNode node) {
            string parentNodeName = string.Empty;

            if (node.Name.Equals(clsDef.elem.buchick) ||
                !node.Name.Equals(clsDef.elem.byullist) &&
                node.Name.Contains(clsDef.elem.byul)) parentNodeName = node.ParentNode.Name + "/";

            string xPath = "descendant::" + parentNodeName + node.Name +
                           "[@contid=\"" + cComm.getNodeAttVal(node, "contid") + "\"]";

            XmlNode selectedNode = root.SelectSingleNode(xPath);

            return selectedNode;
        }

        #region 개정 ##################################################
        /// <summary>
        /// 개정(입력)작업을 한다.
        /// </summary>
        /// <param name="xmlNode">선택된 xml node</param>
        /// <returns>개정된 새 구조</returns>
        internal XmlNode revision(XmlNode xmlNode) {
            // Creates a new version of the selected structure in both documents. The old version
            // is closed at curCha with curstate revised, and a clone with fresh contids and a
            // bcontid back-link is inserted after it. The global document gets a matching version
            // with old and new children. Work happens on reparsed copies stored only at the end,
            // so an early null return leaves the stored documents unchanged. IDs already requested
            // from the server are still consumed.
            try {

                if (checkSelNodeIsNull(xmlNode, "개정할", "현재구조개정")) return null;

                clsCommon.doc_root dc = cComm.getDocRoot(dcLawToStr());
                clsCommon.doc_root dcGLaw = cComm.getDocRoot(dcGLawToStr());

                // The global lookup further down uses clsDef.selXmlNode instead of xmlNode, so
                // both must refer to the same structure.
                XmlNode foundNode = cComm.findNode(dc.root, xmlNode);
                if (foundNode == null) {
                    string s = "개정 실패\n다음 구조를 찾을수 없습니다!\n" + "descendant::" +
                                          clsDef.selXmlNode.Name + "[@contid=\"" +
                                          cComm.getSelNodeAttVal("contid") + "\"]";

                    cComm.LogWrite(s);
                    clsCommon.WMsg(s, "revision");
                    return null;
                }

                // An empty jo gets a single hang holding its title before it is checked and
                // cloned, so the new version always has content.
                updateDeleteNode(foundNode, false);

                // A jo containing sub-numbered children must go through a full revision instead.
                // This check comes before canRevision and before any ID is requested.
                if (foundNode.Name.Equals(clsDef.elem.jo) && cComm.xmlNodeHasSubNo(foundNode)) {
                    clsCommon.WMsg("하위에 부속구조(항번호 6의2 같은..) 구조가 있는 조는 조전부개정하셔야 합니다.", "개정불가능");
                    return null;
                }

                if (!canRevision(foundNode, dc, dcGLaw)) return null;

                string ssqlContId = cComm.getID("ContID");
                if (ssqlContId.Contains("오류")) {
                    clsCommon.WMsg("개정 실패\r" + ssqlContId, "revision");
                    return null;
                }

                // Missing contids on the old version's hang, ho, mok and dan are filled in first.
                // The clone made next inherits them, so the bcontid values that
                // update_LawHangEhaContId_re sets point at IDs that exist on the old version.
                if (!insert_LawHangEhaContId_re(ref foundNode)) return null;

                // clsDef.oldJo keeps the old version's XML with a head attached, captured before
                // any of its attributes are changed.
                clsDef.oldJo = cComm.attachXmlHead(cComm.xmlDocToStr(foundNode, true));

                // The clone carries bcontid equal to the old contid, startcha revCha and endcha
                // 9999. Its own contid is still the old one until updateContId runs.
                XmlNode newNode = makeNewNode(foundNode, ssqlContId, clsDef.stateVal.revision, 0);
                if (!update_LawHangEhaContId_re(ref newNode)) return null;

                // The old version is closed at curCha. revChildNodeUpdate then closes only the
                // descendants whose endcha is still 9999 and leaves already closed ones alone.
                foundNode.Attributes[clsDef.attr.endcha].Value = clsDef.curCha;
                cComm.setAttVal(foundNode, clsDef.attr.curstate, clsDef.stateVal.revised);
                revChildNodeUpdate(ref foundNode, clsDef.curCha, clsDef.stateVal.revised);

                // The global node is matched by the selected node's name and contid, skipping
                // versions already marked revised, so the open global version is the one revised.
                string gFoundNode = "descendant::" + clsDef.selXmlNode.Name + "[@contid=\"" +
                                                   cComm.getSelNodeAttVal("contid") + "\" and not(@curstate=\"revised\")]";
                XmlNode gFoundNode2 = dcGLaw.root.SelectSingleNode(gFoundNode);

                updateDeleteNode(gFoundNode2, true);

                XmlNode gNewNode = makeNewNode(gFoundNode2, ssqlContId, clsDef.stateVal.revision, 1);

                // updateContId gives the new body and global versions the same fresh contid at the
                // top. Each open descendant gets a fresh ID, mirrored onto the global descendant
                // that had the same old contid. This runs before either new node is inserted.
                if (!updateContId(ref newNode, ref gNewNode, true)) return null;

                foundNode.ParentNode.InsertAfter(newNode, foundNode);
                cComm.setAttVal(gFoundNode2, clsDef.attr.curstate, clsDef.stateVal.revised);
                revChildNodeUpdate(ref gFoundNode2, clsDef.curCha, clsDef.stateVal.revised);

                XmlNode revNode = null;
                // Only jo, buchick and byul fill the global version's old and new children: old
                // receives the closed body version and new receives the new one. byul copies whole
                // elements so file attributes travel with them; the others copy just the contents.
                if (clsDef.selXmlNode.Name.Equals(clsDef.elem.jo) ||
                    clsDef.selXmlNode.Name.Equals(clsDef.elem.buchick) ||
                    clsDef.selXmlNode.Name.Contains(clsDef.elem.byul)) {
                    XmlNode gAfterNode = gNewNode.SelectSingleNode("old");
                    XmlNode gBeforeNode = gNewNode.SelectSingleNode("new");

                    string _old = newNode.InnerXml;

                    if (clsDef.selXmlNode.Name.Contains(clsDef.elem.byul)) {
                        //글로벌 별표는 별표를 추가해 준다
                        gAfterNode.InnerXml = foundNode.OuterXml;
                        gBeforeNode.InnerXml = newNode.OuterXml;

                    }
                    else {
                        gAfterNode.InnerXml = foundNode.InnerXml;
                        gBeforeNode.InnerXml = newNode.InnerXml;
                    }


                    if (clsDef.selXmlNode.Name.Equals(clsDef.elem.jo)) {

                        // Content that starts directly with cont is wrapped in a hang with contno
                        // "1", so the gaejung copy always has a hang level.
                        if (_old.StartsWith("<cont")) {
                            _old = "<hang contno=\"1\">\r" + _old + "\r</hang>";
                        }

                        XmlNode xGaeJung = gNewNode.OwnerDocument.CreateElement("gaejung");
                        _old = cComm.attachXmlHeadJo(_old); // <jo>를 더한다.

                        // makeInitGaeJungXml marks each hang, ho, mok and dan with f_contno and
                        // gbn "org". The gaejung element then takes the inner XML of the jo found
                        // in that processed copy.
                        _old = makeInitGaeJungXml(_old);
                        var gaeDc = cComm.getDocRoot(_old);
                        _old = cComm.addCont_ToGaeJungXml(gaeDc.root);

                        revNode = gaeDc.root.SelectSingleNode("descendant::jo");
                        xGaeJung.InnerXml = revNode.InnerXml;

                        gNewNode.AppendChild(xGaeJung);
                    }
                }

                // For a byul, the server file is copied under a new file ID. If that fails, the
                // whole revision is abandoned before anything is stored.
                if (clsDef.selXmlNode.Name.Contains(clsDef.elem.byul)) {
                    if (!revisionByul(newNode, gNewNode)) {
                        clsCommon.WMsg("별표파일을 복사하지 못했습니다!", "개정실패");
                        return null;
                    }
                }

                // The global new version is inserted after the old global one, and then both
                // documents are stored, body first.
                gFoundNode2.ParentNode.InsertAfter(gNewNode, gFoundNode2);
                strToDcLaw(cComm.xmlDocToStr(dc.xdoc));
                strToDcGLaw(cComm.xmlDocToStr(dcGLaw.xdoc));

                return newNode;
            }
            catch (Exception ex) {
                string s = "descendant::" + clsDef.selXmlNode.Name + "[@contid=\"" +
                                      cComm.getSelNodeAttVal("contid") + "\"]\r" + ex;

                clsCommon.WMsg(s, "개정실패");
                cComm.LogWrite(s);

                return null;
            }
        }

        /// <summary>
        /// 기존 별표파일을 로컬 PC에 복사한 후 서버에 올려 overWrite 한다
        /// </summary>
        /// <param name="alveLixNode">본문 xml node</param>
        /// <param name="gAlveLixNode">글로벌 xml node</param>
        /// <returns>성공여부</returns>
        private bool revisionByul(XmlNode alveLixNode, XmlNode gAlveLixNode) {
            // Downloads the byul's current server file, uploads it again under a freshly requested
            // file ID when serverMode is on, and points the new body version and the global
            // new/byul child at that ID. Returns false on an ID error, a failed upload or any
            // exception.
            bool result = false;

            try {
                var uf = new clsCommon.userFile();
                string fileid = cComm.getID("FileID");
                if (fileid.Contains("오류")) {
                    clsCommon.WMsg("getId 오류!\r\r잠시후에 다시 작업해 보시고 문제가 계속되면\r\r 관리자에게 문의하세요!", "getID 오류");
                    return false;
                }

                string fileName = cComm.getNodeAttVal(alveLixNode, clsDef.attr.serverfilename);

                // An empty name after download means there is no file. The upload record then
                // carries empty file fields and nothing is uploaded, but the new fileid is still
                // written to both nodes.
                fileName = cComm.fileDownLoadToPc(fileName);

                string kname = cComm.ENAME(cComm.getNodeAttVal(alveLixNode, "byulcd"));
                uf.work = "INSERT";
                uf.fileid = fileid;
                uf.filecd = kname.ToUpper();
                uf.statecd = clsDef.BookInfo.stateCd;
                uf.bookid = clsDef.BookInfo.bookId;
                uf.statehistoryid = clsDef.BookInfo.stateHistoryId;

                if (fileName != "") {
                    var fi = new FileInfo(fileName);
                    uf.pcfilename = fi.Name;
                    // The server file name is the new file ID plus the local extension. Example:
                    // fileid "F9" and a download named "t.hwp" give serverfile "F9.hwp" and
                    // filetype "hwp".
                    uf.serverfile = uf.fileid + fi.Extension;
                    uf.filetype = fi.Extension.Substring(1);
                    uf.fullname = fi.FullName;
                }
                else {
                    uf.pcfilename = "";
                    uf.serverfile = "";
                    uf.filetype = "";
                    uf.fullname = "";
                }

                uf.contid = cComm.getNodeAttVal(alveLixNode, clsDef.attr.contid);

                if (clsDef.serverMode && uf.fullname != "") {
                    //별표파일이 있을때만 서버에 upload
                    if (!cComm.fileUpload(uf)) {
                        return false;
                    }
                }

                //본문의 별표파일명 fid update
                cComm.setAttVal(alveLixNode, clsDef.attr.fileid, fileid);
                cComm.setAttVal(alveLixNode, clsDef.attr.serverfilename, uf.serverfile);

                //global의 별표파일명 fid update
                XmlNode xNode = gAlveLixNode.SelectSingleNode("new/byul");
                // xNode is the byul under the global version's new child, filled in by revision
                // just before this call.
                cComm.setAttVal(xNode, clsDef.attr.fileid, fileid);
                cComm.setAttVal(xNode, clsDef.attr.serverfilename, uf.serverfile);

                result = true;
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex.ToString(), "revisionByul");
                result = false;
            }
            return result;
        }
        #endregion
        #region canrevision
        /// <summary>
        /// 개정할 nod가 개정가능한지 확인
        /// </summary>
        /// <param name="oldXmlNode">선택된 구조</param>
        /// <param name="dc">선택구조의 원xml 문서</param>
        /// <param name="dcGLaw">선택구조의 글로벌xml 문서</param>
        /// <returns></returns>
        private bool canRevision(XmlNode oldXmlNode, clsCommon.doc_root dc, clsCommon.doc_root dcGLaw) {
            // The numeric startcha test uses the selected node from clsDef; the remaining checks
            // use oldXmlNode. Example: revCha "5" with startcha "5" or "7" is refused, while
            // startcha "3" continues. A startcha or revCha that is not a number throws to the
            // caller.
            var startCha = Convert.ToInt32(cComm.getSelNodeAttVal(clsDef.attr.startcha));
            var currCha = Convert.ToInt32(clsDef.BookInfo.revCha);

            if (currCha <= startCha) {
                clsCommon.WMsg("지금구조의 차수보다 더 낮은 차수로 개정이 불가능 합니다.", "개정불가능");
                return false;
            }

            // A structure directly under a buchick is refused; such structures change only
            // together with the whole buchick.
            if (oldXmlNode.ParentNode.Name.Equals(clsDef.elem.buchick)) {
                clsCommon.WMsg("부칙아래의 조는 부칙단위로만 개정이 가능합니다.", "개정불가능");
                return false;
            }

            // Structures other than jo, buchick and byul are refused if any descendant was revised
            // or added. A jo whose startcha equals the current revCha is refused.
            if (!oldXmlNode.Name.Equals(clsDef.elem.jo) &&
                !oldXmlNode.Name.Equals(clsDef.elem.buchick) &&
                !oldXmlNode.Name.Contains(clsDef.elem.byul)) {
                if (cComm.subNodeHasRevision(oldXmlNode)) {
                    clsCommon.WMsg("하위에 개정되거나 추가된 구조가 있어서 개정이 불가능 합니다.", "개정불가능");
                    return false;
                }
            }
            else {
                if (oldXmlNode.Name.Equals(clsDef.elem.jo) && cComm.getNodeAttVal(oldXmlNode, "startcha").Equals(clsDef.BookInfo.revCha)) {
                    clsCommon.WMsg("현재차수에 추가된 구조는 개정이 불가능 합니다.", "개정불가능");
                    return false;
                }
            }

            // A node of the same name whose bcontid names this one is a later version. If its
            // startcha is "1000" or "10000", the link is cleared in both working copies and
            // revision continues; any other startcha refuses. The cleared link persists only when
            // the caller stores those copies.
            if (cComm.getNodeAttVal(oldXmlNode, clsDef.attr.contid) != "") {
                string xpath = string.Format("{0}{1}[@bcontid='{2}']", clsDef.descendant, oldXmlNode.Name, cComm.getNodeAttVal(oldXmlNode, clsDef.attr.contid));
                XmlNode oNode = dc.root.SelectSingleNode(xpath);
                if (oNode != null) {
                    if (cComm.getNodeAttVal(oNode, clsDef.attr.startcha) == "1000" ||
                        cComm.getNodeAttVal(oNode, clsDef.attr.startcha) == "10000") {

                        cComm.setAttVal(oNode, clsDef.attr.bcontid, "");

                        XmlNode gNode = dcGLaw.root.SelectSingleNode(xpath);
                        if (gNode != null) cComm.setAttVal(gNode, clsDef.attr.bcontid, "");
                    }
                    else {
                        clsCommon.WMsg("다음 차수에 개정된 구조가 있어서 개정이 불가능 합니다.", "개정불가능");
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion


        /// <summary>
        /// Follows the same version chain as revision but skips the sub-number check and the hang,
        /// ho, mok and dan ID steps, never builds a gaejung child, and stores both copies through
        /// updateDc. delete also uses it to create a fresh version before marking that version
        /// deleted.
        /// </summary>
        internal XmlNode allRevision(XmlNode xmlNode) {
            try {
                if (checkSelNodeIsNull(xmlNode, "개정할", "현재구조개정")) return null;

                clsCommon.doc_root dc = getLawDc();
                clsCommon.doc_root dcGLaw = getGLawDc();

                XmlNode foundNode = cComm.findNode(dc.root, xmlNode);
                if (foundNode == null) {
                    string s = "개정 실패\n다음 구조를 찾을수 없습니다!\n" + "descendant::" +
                                          clsDef.selXmlNode.Name + "[@contid=\"" +
                                          cComm.getSelNodeAttVal("contid") + "\"]";

                    cComm.LogWrite(s);
                    clsCommon.WMsg(s, "revision");
                    return null;
                }

                // canRevision runs before updateDeleteNode here, so an empty jo is filled only
                // once the checks have passed.
                if (!canRevision(foundNode, dc, dcGLaw)) return null;
                string ssqlContId = cComm.getID("ContID");
                if (ssqlContId.Contains("오류")) {
                    clsCommon.WMsg("개정 실패\r" + ssqlContId, "revision");
                    return null;
                }

                updateDeleteNode(foundNode, false);
                XmlNode newNode = makeNewNode(foundNode, ssqlContId, clsDef.stateVal.allrevision, 0);

                foundNode.Attributes[clsDef.attr.endcha].Value = clsDef.curCha;
                foundNode.Attributes[clsDef.attr.curstate].Value = clsDef.stateVal.revised;
                revChildNodeUpdate(ref foundNode, clsDef.curCha, clsDef.stateVal.revised);

                string gFoundNode = "descendant::" + clsDef.selXmlNode.Name + "[@contid=\"" +
                                                   cComm.getSelNodeAttVal("contid") + "\" and not(@curstate=\"revised\")]";
                XmlNode gFoundNode2 = dcGLaw.root.SelectSingleNode(gFoundNode);
                // A missing open global version is reported with its XPath and the structure's
                // name before anything is stored.
                if (gFoundNode2 == null) {
                    clsCommon.WMsg(string.Format("개정문에서 {0}의 {1}찾을수 없습니다.", gFoundNode, cComm.NodeHNAME(clsDef.selXmlNode.Name)), "");
                    return null;
                }

                updateDeleteNode(gFoundNode2, true);
                XmlNode gNewNode = makeNewNode(gFoundNode2, ssqlContId, clsDef.stateVal.allrevision, 1);
                if (!updateContId(ref newNode, ref gNewNode, true)) return null;

                foundNode.ParentNode.InsertAfter(newNode, foundNode);
                gFoundNode2.Attributes[clsDef.attr.curstate].Value = clsDef.stateVal.revised;
                revChildNodeUpdate(ref gFoundNode2, clsDef.curCha, clsDef.stateVal.revised);

                if (clsDef.selXmlNode.Name.Equals(clsDef.elem.jo) ||
                    clsDef.selXmlNode.Name.Equals(clsDef.elem.buchick) ||
                    clsDef.selXmlNode.Name.Contains(clsDef.elem.byul)) {
                    XmlNode gAfterNode = gNewNode.SelectSingleNode("old");
                    XmlNode gBeforeNode = gNewNode.SelectSingleNode("new");
                    if (clsDef.selXmlNode.Name.Contains(clsDef.elem.byul)) {
                        gAfterNode.InnerXml = foundNode.OuterXml;
                        gBeforeNode.InnerXml = newNode.OuterXml;

                    }
                    else {
                        gAfterNode.InnerXml = foundNode.InnerXml;
                        gBeforeNode.InnerXml = newNode.InnerXml;
                    }
                }
                gFoundNode2.ParentNode.InsertAfter(gNewNode, gFoundNode2);
                // updateDc stores both working copies without rebuilding sbLaw or sbGLaw.
                if (!updateDc(dc, dcGLaw)) {
                    clsCommon.WMsg("전부개정 실패", "allRevision");
                    return null;
                }

                return newNode;
            }
            catch (Exception ex) {
                string s = "descendant::" + clsDef.selXmlNode.Name + "[@contid=\"" +
                                      cComm.getSelNodeAttVal("contid") + "\"]\r" + ex;

                clsCommon.WMsg(s, "전문개정실패");
                cComm.LogWrite(s);

                return null;
            }
        }

        /// <summary>
        /// Deletes the selected structure in one of three ways. A structure with startcha equal to
        /// revCha and bcontid "0" is removed outright from both documents. Otherwise a jo or byul
        /// first gets a new version through allRevision, and then the node is marked. isRealDelete
        /// closes it at revCha with curstate delete; otherwise curstate becomes deletemark and
        /// endcha stays 9999.
        /// </summary>
        internal XmlNode delete(XmlNode xmlNode, bool isRealDelete) {
            if (checkSelNodeIsNull(xmlNode, "삭제할", "구조삭제")) return null;

            var dc = cComm.getDocRoot(dcLawToStr());

            XmlNode origNode = cComm.findNode(dc.root, xmlNode);
            if (origNode == null) {
                string s = "구조삭제 실패\n다음 구조를 찾을수 없습니다!\n" + "descendant::" +
                                      xmlNode.Name + "[@contid=\"" + cComm.getNodeAttVal(xmlNode, "contid") +
                                      "\"]";
                cComm.LogWrite(s);
                clsCommon.WMsg(s, "delete");
                return null;
            }

            // delDt is formatted as yyyy.MM.dd followed by tagJum and then converted by bulgiDt or
            // wonDt for BUD and WON. IXVITEC instead reformats revTagDt directly with converDtFmt.
            string delDt = Convert.ToDateTime(clsDef.revTagDt).ToString("yyyy.MM.dd" + clsDef.tagJum);

            if (clsDef.site == clsDef.SiteList.BUD) {
                delDt = cComm.bulgiDt(delDt);
            }
            else if (clsDef.site == clsDef.SiteList.WON) {
                delDt = cComm.wonDt(delDt);
            }
            else if (clsDef.site == clsDef.SiteList.IXVITEC) {
                delDt = clsCommon.converDtFmt(clsDef.revTagDt, ".");
            }

            var dcGLaw = cComm.getDocRoot(dcGLawToStr());
            XmlNode gXmlNode = cComm.findNode(dcGLaw.root, clsDef.selXmlNode);
            // bcontid "0" is the value insertBuchick gives new structures, and makeNewNode always
            // sets a real predecessor. Such a node is removed outright; a byul's server file is
            // deleted first. A failed file delete returns null before the global node is removed,
            // so neither copy is stored.
            if (origNode.Attributes[clsDef.attr.startcha].Value.Equals(clsDef.BookInfo.revCha) &&
                cComm.getNodeAttVal(origNode, clsDef.attr.bcontid).Equals("0")) //개정된 문단을 삭제하는 것인지
            {
                if (origNode.ParentNode.RemoveChild(origNode) == null) return null;
                if (origNode.Name.Contains(clsDef.elem.byul) && !cComm.getNodeAttVal(origNode, clsDef.attr.fileid).Equals("")) {
                    //파일까지 삭제
                    if (!cComm.deleteFile(cComm.getSelNodeAttVal(clsDef.attr.fileid), "Y")) return null;
                }

                if (gXmlNode.ParentNode.RemoveChild(gXmlNode) == null) return null;

                strToDcLaw(cComm.xmlDocToStr(dc.xdoc));
                strToDcGLaw(cComm.xmlDocToStr(dcGLaw.xdoc));

                return origNode;
            }

            // allRevision has already stored both documents, so they are reparsed here and the new
            // version is found again. Its revisiontag and showtag from the full revision are
            // dropped before the delete tags are applied.
            if (xmlNode.Name.Equals(clsDef.elem.jo) || xmlNode.Name.Contains(clsDef.elem.byul)) {
                //개정하여 현재 문단을 만들어준후
                origNode = allRevision(xmlNode);
                if (origNode == null) return null;

                dc = cComm.getDocRoot(dcLawToStr());

                origNode = cComm.findNode(dc.root, origNode);
                if (origNode.Attributes[clsDef.attr.revisiontag] != null) {
                    origNode.Attributes.Remove(origNode.Attributes[clsDef.attr.revisiontag]);
                }

                if (origNode.Attributes[clsDef.attr.showtag] != null) {
                    origNode.Attributes.Remove(origNode.Attributes[clsDef.attr.showtag]);
                }

                dcGLaw = cComm.getDocRoot(dcGLawToStr());

                gXmlNode = cComm.findNode(dcGLaw.root, origNode);
                if (gXmlNode.Attributes[clsDef.attr.revisiontag] != null) {
                    gXmlNode.Attributes.Remove(gXmlNode.Attributes[clsDef.attr.revisiontag]);
                }

                if (gXmlNode.Attributes[clsDef.attr.showtag] != null) {
                    gXmlNode.Attributes.Remove(gXmlNode.Attributes[clsDef.attr.showtag]);
                }
            }

            //개정문에 삭제문단을 입력한다
            if (isRealDelete) {
                //글로벌문서 갱신
               
                origNode.Attributes[clsDef.attr.curstate].Value = clsDef.stateVal.delete;

                // Real deletion closes the node at revCha in both documents.
                // revChildNodeUpdate4delete then also replaces a jo's contents with a single "삭제"
                // hang.
                origNode.Attributes[clsDef.attr.endcha].Value = clsDef.BookInfo.revCha;

                gXmlNode.Attributes[clsDef.attr.curstate].Value = clsDef.stateVal.delete;

                gXmlNode.Attributes[clsDef.attr.endcha].Value = clsDef.BookInfo.revCha;

                revChildNodeUpdate4delete(ref origNode, clsDef.BookInfo.revCha, clsDef.stateVal.delete);
                revChildNodeUpdate4delete(ref gXmlNode, clsDef.BookInfo.revCha, clsDef.stateVal.delete);
            }
            else {
                //글로벌문서 갱신
 
                origNode.Attributes[clsDef.attr.curstate].Value = clsDef.stateVal.deletemark;
   
                gXmlNode.Attributes[clsDef.attr.curstate].Value = clsDef.stateVal.deletemark;

                // With deletemark the same walk runs with "9999" as the end value, so the
                // structure is marked but its endcha stays 9999.
                revChildNodeUpdate4delete(ref origNode, "9999", clsDef.stateVal.deletemark);
                revChildNodeUpdate4delete(ref gXmlNode, "9999", clsDef.stateVal.deletemark);

            }

            // Only the first gaejung child of the global jo is removed; the Count test avoids
            // passing null to RemoveChild.
            if (origNode.Name.Equals(clsDef.elem.jo)) {
                if (gXmlNode.SelectNodes("gaejung").Count > 0)
                    gXmlNode.RemoveChild(gXmlNode.SelectSingleNode("gaejung"));
            }
            else if (origNode.Name.Contains(clsDef.elem.byul)) {
                //별표이면 fileid를 지운다

                origNode.Attributes["fileid"].Value = "";
            
                // MELTERIX keeps the original title; other sites replace it with "삭제" plus the
                // date tag.
                if (clsDef.site != clsDef.SiteList.MELTERIX)
                    origNode.Attributes[clsDef.attr.title].Value = "삭제 " + clsDef.revTag.LTag + delDt + clsDef.revTag.RTag;

                // The byul loses its file link in both documents. Its showtitle is recomputed from
                // the body node's new title and copied to the global node, so both show the same
                // text.
                origNode.Attributes["serverfilename"].Value = "";
             

                string showTitle = cComm.contTitle(origNode, false);
         
                origNode.Attributes["showtitle"].Value = showTitle;

                gXmlNode.Attributes[clsDef.attr.fileid].Value = "";

                if (clsDef.site != clsDef.SiteList.MELTERIX)
                    gXmlNode.Attributes[clsDef.attr.title].Value = "삭제 " + clsDef.revTag.LTag + delDt + clsDef.revTag.RTag;

                gXmlNode.Attributes[clsDef.attr.serverfilename].Value = "";

                gXmlNode.Attributes[clsDef.attr.showtitle].Value = showTitle;
            }
            else {
                // Other structures get the square-bracket delete tag as both revisiontag and
                // showtag in both documents.
                string revTagStr = clsDef.revTag.LTagSQUARE + "삭제 " + delDt + clsDef.revTag.RTagSQUARE;

                cComm.setAttVal(origNode, clsDef.attr.revisiontag, revTagStr);
                cComm.setAttVal(gXmlNode, clsDef.attr.revisiontag, revTagStr);

                cComm.setAttVal(origNode, clsDef.attr.showtag, revTagStr);
                cComm.setAttVal(gXmlNode, clsDef.attr.showtag, revTagStr);

                if (isRealDelete) {
                    cComm.setAttVal(gXmlNode, clsDef.attr.curstate, clsDef.stateVal.delete);
                }
                else {
                    cComm.setAttVal(gXmlNode, clsDef.attr.curstate, clsDef.stateVal.delete);
                }
            }

            strToDcLaw(cComm.xmlDocToStr(dc.xdoc));
            strToDcGLaw(cComm.xmlDocToStr(dcGLaw.xdoc));

            return origNode;
        }

        

        /// <summary>
        /// Removes the structure from both documents unconditionally, with no version checks. A
        /// byul's server file is deleted first when the node has a fileid, and a failed file delete
        /// returns null with nothing stored.
        /// </summary>
        internal XmlNode delete(XmlNode xmlNode) {
            if (checkSelNodeIsNull(xmlNode, "삭제할", "구조삭제")) return null;

            var dc = cComm.getDocRoot(dcLawToStr());

            XmlNode origNode = cComm.findNode(dc.root, xmlNode);
            if (origNode == null) {
                string s = "구조삭제 실패\n다음 구조를 찾을수 없습니다!\n" + "descendant::" +
                                          xmlNode.Name + "[@contid=\"" + cComm.getNodeAttVal(xmlNode, "contid") +
                                          "\"]";
                cComm.LogWrite(s);
                clsCommon.WMsg(s, "delete");
                return null;
            }
            
            var dcGLaw = cComm.getDocRoot(dcGLawToStr());
            XmlNode gXmlNode = cComm.findNode(dcGLaw.root, clsDef.selXmlNode);
            if (origNode.ParentNode.RemoveChild(origNode) == null) return null;
            if (origNode.Name.Contains(clsDef.elem.byul) && !cComm.getNodeAttVal(origNode, clsDef.attr.fileid).Equals("")) {
                //파일까지 삭제
                if (!cComm.deleteFile(cComm.getSelNodeAttVal(clsDef.attr.fileid), "Y")) return null;
            }

            if (gXmlNode.ParentNode.RemoveChild(gXmlNode) == null) return null;

            strToDcLaw(cComm.xmlDocToStr(dc.xdoc));
            strToDcGLaw(cComm.xmlDocToStr(dcGLaw.xdoc));

            return origNode;
        }

        /// <summary>
        /// Undoes a revision by removing the new version from both documents and reopening the
        /// version its bcontid points to. In HISTORY mode the start and current cha come from the
        /// selected node's values in clsDef; otherwise they come from revCha and curCha.
        /// </summary>
        internal XmlNode cancelRevision(XmlNode xmlNode) {
            try {
                if (checkSelNodeIsNull(xmlNode, "개정 취소 할", "개정취소")) return null;

                string startCha;
                string currCha;

                if (clsDef.HISTORY) {
                    startCha = clsDef.revChaSelectedNode;
                    currCha = clsDef.curChaSelectedNode;
                }
                else {
                    startCha = clsDef.BookInfo.revCha;
                    currCha = clsDef.curCha;
                }

                clsCommon.doc_root dc = cComm.getDocRoot(dcLawToStr());
                XmlNode foundNode = cComm.findNode(dc.root, xmlNode);

                if (foundNode == null) {
                    string s = "개정취소 실패(개정된 구조삭제)\n다음 구조를 찾을수 없습니다!\n" + "descendant::" +
                                          xmlNode.Name + "[@contid=\"" + cComm.getNodeAttVal(xmlNode, "contid") +
                                          "\"]";
                    cComm.LogWrite(s);
                    clsCommon.WMsg(s, "개정취소");
                    return null;
                }

                // Outside HISTORY this check covers structures other than jo, buchick and byul,
                // unless the selected name passes isJoEsangPyun or its curstate contains delete.
                // Cancel is then refused when subNodeHasRevision_2 finds a revised or added
                // descendant.
                if (!clsDef.HISTORY && !foundNode.Name.Equals(clsDef.elem.jo) &&
                    !foundNode.Name.Equals(clsDef.elem.buchick) &&
                    !foundNode.Name.Contains(clsDef.elem.byul)) {
                    if (!cComm.isJoEsangPyun(clsDef.selXmlNode.Name) && !cComm.getSelNodeAttVal(clsDef.attr.curstate).Contains(clsDef.stateVal.delete)) {
                        if (cComm.subNodeHasRevision_2(foundNode)) {
                            clsCommon.WMsg("하위에 개정되거나 추가된 구조가 있어서 취소가 불가능 합니다.\r하위구조의 개정취소를 먼저해주세요!", "개정취소불가능");
                            return null;
                        }
                    }
                }

                // bcontid and the element name are read before the node is removed. The previous
                // version is then found by contid equal to that bcontid, excluding any version
                // whose endcha is 9999.
                string bContId = cComm.getNodeAttVal(foundNode, "bcontid");
                string xmlNodeName = foundNode.Name;
                foundNode.ParentNode.RemoveChild(foundNode);
                string xPath = "descendant::" + xmlNodeName + "[@contid=\"" + bContId + "\" and not(@endcha=\"9999\")]";

                XmlNode oldNode = dc.root.SelectSingleNode(xPath);
                if (oldNode == null) {
                    //시점보기에서 이전 문단을 찾지 못하는경우
                    string s = "개정취소 실패(이전 구조복원)\n다음 구조를 찾을수 없습니다!\n" + xPath;
                    cComm.LogWrite(s);
                    clsCommon.WMsg(s, "개정취소");
                    return null;
                }

                // A jo in deletemark state only has its endcha reset to 9999 and its sihangend
                // dropped. Otherwise revChildNodeUpdate with an empty state gives each node closed
                // at currCha its createstate back and endcha 9999.
                if (oldNode.Name.Equals(clsDef.elem.jo) &&
                    oldNode.Attributes[clsDef.attr.curstate].Value.Equals(clsDef.stateVal.deletemark)) //본조를 삭제한 것인지
                {
                    //본조삭제를 구성하는 구조중 하나를 선택했을 경우(즉 선택한 조가 deletemark 상태이면)
                    oldNode.Attributes["endcha"].Value = "9999";
                    if (oldNode.Attributes[clsDef.attr.sihangend] != null) oldNode.Attributes.Remove(oldNode.Attributes[clsDef.attr.sihangend]);
                }
                else {
                    //하위 구성 구조 에서 선택한 구조를 찾는다
                    revChildNodeUpdate(ref oldNode, currCha, "");
                }

                var dcGLaw = cComm.getDocRoot(dcGLawToStr());

                // byul versions are looked up under byullist. The node's own contid is used, which
                // updateContId made equal in both documents.
                if (xmlNode.Name.Contains(clsDef.elem.byul)) {
                    xPath = "descendant::" + clsDef.elem.byullist + "/" + xmlNode.Name + "[@contid=\"" + cComm.getNodeAttVal(xmlNode, "contid") + "\" and (@startcha=\"" + startCha + "\")]";
                }
                else {
                    xPath = "descendant::" + xmlNode.Name + "[@contid=\"" + cComm.getNodeAttVal(xmlNode, "contid") + "\" and (@startcha=\"" + startCha + "\")]";
                }

                // The new global version is matched by contid and startcha. More than one match
                // aborts before anything is stored, and no match simply skips the removal.
                // Example: cancelling with startCha "5" removes the single global version whose
                // startcha is "5".
                var gFoundNodeSet = dcGLaw.root.SelectNodes(xPath);
                if (gFoundNodeSet.Count > 1) {
                    clsCommon.WMsg("삭제할 개정노드가 1개가 아닙니다.\r개정노드수 :: " + gFoundNodeSet.Count, xPath);
                    return null;
                }
                if (gFoundNodeSet.Count == 1) {
                    XmlNode gFoundNode = dcGLaw.root.SelectSingleNode(xPath);
                    gFoundNode.ParentNode.RemoveChild(gFoundNode);
                }

                if (xmlNode.Name.Contains(clsDef.elem.byul)) {
                    xPath = "descendant::" + clsDef.elem.byullist + "/" + xmlNodeName + "[@contid=\"" + bContId + "\"]";
                }
                else {
                    xPath = "descendant::" + xmlNodeName + "[@contid=\"" + bContId + "\"]";
                }

                // The previous global version is matched by bcontid alone and restored as in the
                // body. For a deletemark jo, curstate deletemark is also written explicitly.
                XmlNode gOldNode = dcGLaw.root.SelectSingleNode(xPath);
                if (oldNode.Name.Equals(clsDef.elem.jo) && oldNode.Attributes[clsDef.attr.curstate].Value.Equals(clsDef.stateVal.deletemark)) //본조를 삭제한 것인지
                {
                    //본조삭제를 구성하는 구조중 하나를 선택했을 경우(즉 선택한 조가 deletemark 상태이면)
                    gOldNode.Attributes[clsDef.attr.curstate].Value = clsDef.stateVal.deletemark;
                    gOldNode.Attributes["endcha"].Value = "9999";
                    if (gOldNode.Attributes[clsDef.attr.sihangend] != null) gOldNode.Attributes.Remove(gOldNode.Attributes[clsDef.attr.sihangend]);
                }
                else {
                    revChildNodeUpdate(ref gOldNode, currCha, "");
                }

                strToDcLaw(cComm.xmlDocToStr(dc.xdoc));
                strToDcGLaw(cComm.xmlDocToStr(dcGLaw.xdoc));

                return oldNode;
            }
            catch (Exception ex) {
                string s = "descendant::" + clsDef.selXmlNode.Name + "[@contid=\"" +
                                      cComm.getSelNodeAttVal("contid") + "\"]\r" + ex;

                clsCommon.WMsg(s, "개정취소실패");
                cComm.LogWrite(s);

                return null;
            }
        }

        #region Sub
        /// <summary>
        /// Returns true after showing "&lt;msg&gt; 구조를 선택하세요!" under the given title when nothing
        /// is selected; every caller then returns null.
        /// </summary>
        private bool checkSelNodeIsNull(XmlNode xmlNode, string msg, string work) {
            if (xmlNode == null) {
                clsCommon.WMsg(msg + " 구조를 선택하세요!", work);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 조의 내용이 비어 있으면 조 제목으로 항을 만들어 넣어준다
        /// </summary>
        /// <param name="xmlNode">조 구조</param>
        /// <param name="bgLaw">글로벌문서이면 true 본문 이면 false</param>
        private void updateDeleteNode(XmlNode xmlNode, bool bgLaw) {
            // Only jo elements are touched; in the global form the check and fill apply to the NEW
            // child instead of the jo itself. Example: an empty jo titled "T" gets <hang
            // contno="1"><cont>T</cont></hang>.
            try {
                if (xmlNode.Name != clsDef.elem.jo) return;

                if (bgLaw) {
                    XmlNode newNode = xmlNode.SelectSingleNode(clsDef.gElem.NEW);
                    if (newNode.InnerXml == "") {
                        newNode.InnerXml = string.Format("<hang contno=\"1\"><cont>{0}</cont></hang>",
                                                          cComm.getNodeAttVal(xmlNode, clsDef.attr.title));
                    }
                }
                else {
                    if (xmlNode.InnerXml == "") {
                        xmlNode.InnerXml = string.Format("<hang contno=\"1\"><cont>{0}</cont></hang>",
                                                          cComm.getNodeAttVal(xmlNode, clsDef.attr.title));
                    }
                }
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 개정할 구조를 복제하여 새 구조를 만든다
        /// </summary>
        /// <param name="FindNode">개정할 구조</param>
        /// <param name="sContId">개정할 구조의 자신의 contid</param>
        /// <param name="revmode">개정(사용자입력 개정), 전부개정 allrevision, 개정취소, deleted</param>
        /// <param name="lawgbn">본문 0, 글로벌문서 1</param>
        /// <returns></returns>
        private XmlNode makeNewNode(XmlNode FindNode, string sContId, string revmode, int lawgbn) {
            // Builds the next version of FindNode. Clone copies the whole subtree and the move
            // markers are dropped. The clone links back through bcontid, starts at revCha and
            // stays open with endcha 9999. curstate and createstate both take revmode, and the f_
            // attributes preserve the current contno, contsubno and title.
            XmlNode xnNew = FindNode.Clone();

            if (xnNew.Attributes[clsDef.attr.movefrom] != null) xnNew.Attributes.Remove(xnNew.Attributes[clsDef.attr.movefrom]);
            if (xnNew.Attributes[clsDef.attr.moveto] != null) xnNew.Attributes.Remove(xnNew.Attributes[clsDef.attr.moveto]);

            xnNew.Attributes[clsDef.attr.bcontid].Value = cComm.getNodeAttVal(FindNode, clsDef.attr.contid);
            xnNew.Attributes[clsDef.attr.startcha].Value = clsDef.BookInfo.revCha;
            xnNew.Attributes[clsDef.attr.endcha].Value = "9999";
            cComm.setAttVal(xnNew, clsDef.attr.curstate, revmode);
            cComm.setAttVal(xnNew, clsDef.attr.createstate, revmode);
            cComm.setAttVal(xnNew, clsDef.attr.f_contno, cComm.getNodeAttVal(xnNew, clsDef.attr.contno));
            cComm.setAttVal(xnNew, clsDef.attr.f_contsubno, cComm.getNodeAttVal(xnNew, clsDef.attr.contsubno));
            cComm.setAttVal(xnNew, clsDef.attr.f_title, cComm.getNodeAttVal(xnNew, clsDef.attr.title));

            XmlAttribute xNewAttr = null;
            //별표, 부칙 이외는 f_title, f_contno, f_contsubno 노드 추가

            string delDt = Convert.ToDateTime(clsDef.revTagDt).ToString("yyyy.MM.dd" + clsDef.tagJum);

            // The date is formatted as in delete: yyyy.MM.dd plus tagJum, then converted by site
            // for BUD, WON or IXVITEC.
            if (clsDef.site == clsDef.SiteList.BUD) {
                delDt = cComm.bulgiDt(delDt);
            }
            else if (clsDef.site == clsDef.SiteList.WON) {
                delDt = cComm.wonDt(delDt);
            }
            else if (clsDef.site == clsDef.SiteList.IXVITEC) {
                delDt = clsCommon.converDtFmt(clsDef.revTagDt, ".");
            }


            if (!xnNew.Name.Contains(clsDef.elem.byul) && !xnNew.Name.Equals(clsDef.elem.buchick)) {
                xNewAttr = xnNew.OwnerDocument.CreateAttribute(clsDef.attr.f_title);
                xNewAttr.Value = FindNode.Attributes[clsDef.attr.title].Value;
                xnNew.Attributes.SetNamedItem(xNewAttr);

                xNewAttr = xnNew.OwnerDocument.CreateAttribute(clsDef.attr.f_contno);
                xNewAttr.Value = FindNode.Attributes[clsDef.attr.contno].Value;
                xnNew.Attributes.SetNamedItem(xNewAttr);

                xNewAttr = xnNew.OwnerDocument.CreateAttribute(clsDef.attr.f_contsubno);
                xNewAttr.Value = FindNode.Attributes[clsDef.attr.contsubno].Value;
                xnNew.Attributes.SetNamedItem(xNewAttr);

                // Only the global copy sheds its gaejung, comment, iban_jo and iban_gae children;
                // the body clone keeps them.
                if (lawgbn == 1) {
                    XmlNode xnGaeU = xnNew.SelectSingleNode(clsDef.elem.gaejung);
                    if (xnGaeU != null) xnNew.RemoveChild(xnGaeU);

                    XmlNode xnComment = xnNew.SelectSingleNode(clsDef.elem.comment);
                    if (xnComment != null) xnNew.RemoveChild(xnComment);

                    XmlNode xnIban = xnNew.SelectSingleNode(clsDef.elem.iban_jo);
                    if (xnIban != null) xnNew.RemoveChild(xnIban);

                    XmlNode xnIban2 = xnNew.SelectSingleNode(clsDef.elem.iban_gae);
                    if (xnIban2 != null) xnNew.RemoveChild(xnIban2);
                }
            }

            //별표 개정시 Comment 별표 제목 붙지 않도록 수정
            if (xnNew.Name.Contains(clsDef.elem.byul)) {
                // For a global byul version the comment text is emptied while the element itself
                // stays.
                if (lawgbn == 1) {
                    XmlNode xnComment = xnNew.SelectSingleNode(clsDef.elem.comment);
                    if (xnComment != null) {
                        xnComment.InnerText = "";
                    }
                }
            }
            //본칙 부칙리스트 수정
            if (!xnNew.Name.Contains(clsDef.elem.byul) && !xnNew.Name.Contains(clsDef.elem.jo)) {
                // Structures whose name contains neither byul nor jo get a square-bracket entry of
                // "개정 " plus delDt appended to their existing revisiontag, and showtag receives
                // the same combined value.
                string sRevisionag = clsDef.revTag.LTagSQUARE + "개정 " + delDt + clsDef.revTag.RTagSQUARE;

                string sCurRevisionTag = cComm.getNodeAttVal(FindNode, clsDef.attr.revisiontag);

                string sRevTag = sCurRevisionTag + sRevisionag;

                cComm.setAttVal(xnNew, clsDef.attr.revisiontag, sRevTag);
                cComm.setAttVal(xnNew, clsDef.attr.showtag, sRevTag);
            }
            else if (xnNew.Name.Contains(clsDef.elem.byul)) {
                // byul tags wrap clsDef.revTag.rev and the date in the angle-style LTag and RTag.
                // A revmode containing "del" leaves byul tags unchanged.
                string sRevision = clsDef.revTag.rev;

                if (!revmode.Contains("del")) {
                    if (xnNew.Attributes[clsDef.attr.revisiontag] == null) {
                        //개정문이면서 본문으로 나누어 제작되는 것 중
                        //'개정문별표는 본문별표 개정태그에 주어를 붙여 제작'
                        xNewAttr = xnNew.OwnerDocument.CreateAttribute(clsDef.attr.revisiontag);
                        // When there is no revisiontag yet, only revisiontag is created; showtag
                        // is written only on the merge path below.
                        xNewAttr.Value = clsDef.revTag.LTag + sRevision + delDt + clsDef.revTag.RTag;
                        xnNew.Attributes.SetNamedItem(xNewAttr);
                    }
                    else {
                        string sToAdd = sRevision + delDt;
                        string sCurRevisionTag = cComm.getNodeAttVal(FindNode, clsDef.attr.revisiontag);
                        if (sCurRevisionTag == "") sCurRevisionTag = clsDef.revTag.LTag + clsDef.revTag.RTag;

                        // getSumTag merges the new entry into the existing tag. An empty existing
                        // tag is first replaced by an empty LTag and RTag pair, so getSumTag
                        // always receives a bracketed value.
                        string sRevTag = cComm.getSumTag(sCurRevisionTag, sToAdd);

                        // MELTERIX, or newrevtag, replaces the merged history with only the
                        // current entry in angle brackets.
                        if (clsDef.site == clsDef.SiteList.MELTERIX || clsDef.newrevtag) {
                            sRevTag = "<" + sToAdd + ">";
                        }

                        cComm.setAttVal(xnNew, clsDef.attr.revisiontag, sRevTag);
                        cComm.setAttVal(xnNew, clsDef.attr.showtag, sRevTag);
                    }

                    if (lawgbn == 1) {
                        // The global byul version's new child, named like clsDef.selXmlNode, gets
                        // its own f_ attributes and tag, built the same way. Only for MELTERIX is
                        // it reduced to the single angle entry.
                        XmlNode xNewByul = xnNew.SelectSingleNode("new" + "/" + clsDef.selXmlNode.Name);
                        if (xNewByul != null) {
                            cComm.setAttVal(xNewByul, clsDef.attr.f_contno, cComm.getNodeAttVal(xNewByul, clsDef.attr.contno));
                            cComm.setAttVal(xNewByul, clsDef.attr.f_contsubno, cComm.getNodeAttVal(xNewByul, clsDef.attr.contsubno));
                            cComm.setAttVal(xNewByul, clsDef.attr.f_title, cComm.getNodeAttVal(xNewByul, clsDef.attr.title));

                            if (xNewByul.Attributes[clsDef.attr.revisiontag] == null) {
                                //개정문이면서 본문으로 나누어 제작되는 것 중
                                //'개정문별표는 본문별표 개정태그에 주어를 붙여 제작'
                                xNewAttr = xNewByul.OwnerDocument.CreateAttribute(clsDef.attr.revisiontag);
                                xNewAttr.Value = clsDef.revTag.LTag + sRevision + delDt  + clsDef.revTag.RTag;
                                xNewByul.Attributes.SetNamedItem(xNewAttr);
                            }
                            else {
                                string sToAdd = sRevision + delDt ;
                                string sCurRevisionTag = cComm.getNodeAttVal(FindNode, clsDef.attr.revisiontag);
                                if (sCurRevisionTag == "") sCurRevisionTag = clsDef.revTag.LTag + clsDef.revTag.RTag;

                                string sRevTag = cComm.getSumTag(sCurRevisionTag, sToAdd);
                                if (clsDef.site == clsDef.SiteList.MELTERIX) {
                                    sRevTag = "<" + sToAdd + ">";
                                }

                                cComm.setAttVal(xNewByul, clsDef.attr.revisiontag, sRevTag);
                                cComm.setAttVal(xNewByul, clsDef.attr.showtag, sRevTag);
                            }
                        }
                    }
                }
            }
            else if (xnNew.Name.Contains(clsDef.elem.jo) && revmode.Equals(clsDef.stateVal.allrevision)) {
                //전부개정시 revisiontag 처리(글로벌에서 필요함)
                string sRevision = clsDef.revTag.allRev;
                // A full revision of a jo sets both revisiontag and showtag to just the
                // all-revision entry, replacing any earlier tag text.
                string sRevTag = clsDef.revTag.LTagSQUARE + sRevision + " " + delDt + clsDef.revTag.RTagSQUARE;

                if (xnNew.Attributes[clsDef.attr.revisiontag] == null) {
                    xNewAttr = xnNew.OwnerDocument.CreateAttribute(clsDef.attr.revisiontag);
                    xNewAttr.Value = sRevTag;
                    xnNew.Attributes.SetNamedItem(xNewAttr);
                }
                else {
                    xnNew.Attributes[clsDef.attr.revisiontag].Value = sRevTag;
                }

                if (xnNew.Attributes[clsDef.attr.showtag] == null) {
                    xNewAttr = xnNew.OwnerDocument.CreateAttribute(clsDef.attr.showtag);
                    xNewAttr.Value = sRevTag;
                    xnNew.Attributes.SetNamedItem(xNewAttr);
                }
                else {
                    xnNew.Attributes[clsDef.attr.showtag].Value = sRevTag;
                }
            }

            return xnNew;
        }

        /// <summary>
        /// 현재 개정문서에 삭제문단을 입력하기 위해 하위 구조를 update한다
        /// </summary>
        /// <param name="node">하위노드</param>
        /// <param name="cha">현재차수</param>
        /// <param name="state">변경하려는 state 상태</param>
        private void revChildNodeUpdate4delete(ref XmlNode node, string cha, string state)
        {
            // Walks the node and its descendants. The state is applied only to elements that
            // isJoesangTotElement accepts and isZeroLevelTreeElement rejects. An empty state
            // reopens nodes closed at cha. Otherwise, nodes with endcha 9999, or ones already
            // deleted at revCha, get the state and cha, and their contents or tags are rewritten.
            // Exceptions are shown rather than thrown, which ends the walk there.
            try
            {
                if (node.NodeType == XmlNodeType.Element && cComm.isJoesangTotElement(node.Name) && !cComm.isZeroLevelTreeElement(node.Name))
                {
                    if (state.Equals(""))
                    {
                        if (cComm.getNodeAttVal(node, "endcha").Equals(cha))
                        {
                            node.Attributes[clsDef.attr.curstate].Value = node.Attributes[clsDef.attr.createstate].Value;
                            node.Attributes[clsDef.attr.endcha].Value = "9999";
                        }
                    }
                    else
                    {
                        //endcha=9999인 경우와 삭제할 Node Update 하는 경우
                        if (cComm.getNodeAttVal(node, "endcha").Equals("9999") || (cComm.getNodeAttVal(node, clsDef.attr.endcha) == clsDef.BookInfo.revCha && cComm.getNodeAttVal(node, clsDef.attr.curstate).Equals(clsDef.stateVal.delete)))
                        {
                            string delDt = Convert.ToDateTime(clsDef.revTagDt).ToString("yyyy.MM.dd" + clsDef.tagJum);

                            if (clsDef.site == clsDef.SiteList.BUD)
                            {
                                delDt = cComm.bulgiDt(delDt);
                            }
                            else if (clsDef.site == clsDef.SiteList.WON)
                            {
                                delDt = cComm.wonDt(delDt);
                            }
                            else if (clsDef.site == clsDef.SiteList.IXVITEC)
                            {
                                delDt = clsCommon.converDtFmt(clsDef.revTagDt, ".");
                            }

                            node.Attributes[clsDef.attr.curstate].Value = state;
                            node.Attributes[clsDef.attr.endcha].Value = cha;
              
                            // A jo's contents are replaced by one hang with contno "1" whose cont
                            // reads "삭제" and whose tag and showtag carry the date in angle
                            // brackets. In the global form, where an old child exists, the
                            // previous new contents move into old and new holds only that hang.
                            if (node.Name == clsDef.elem.jo)
                            {
                                XmlElement xNew = node.OwnerDocument.CreateElement(clsDef.elem.hang);
                                xNew.SetAttribute(clsDef.attr.contno, "1");
                                XmlElement xCont = node.OwnerDocument.CreateElement(clsDef.elem.cont);

                                xCont.InnerText = "삭제";
                                string revTag = string.Format("<{0}>", delDt);

                                if (clsDef.site == clsDef.SiteList.PELTENEX)
                                {
                                    // PELTENEX leaves the text empty and puts "본조 삭제" into the tag
                                    // instead.
                                    xCont.InnerText = "";
                                    revTag = string.Format("<본조 삭제 {0}>", delDt);
                                }

                                xCont.SetAttribute(clsDef.gbnVal.tag, revTag);
                                xCont.SetAttribute(clsDef.gbnVal.showtag, revTag);

                                xNew.AppendChild(xCont);

                                XmlNode xOld = node.SelectSingleNode("old");
                                if (xOld == null)
                                {
                                    node.InnerXml = "";
                                    node.AppendChild(xNew);
                                }
                                else
                                {
                                    XmlNode xNew2 = node.SelectSingleNode("new");
                                    // If old exists but new does not, the jo's contents are left
                                    // as they are.
                                    if (xNew2 != null)
                                    {
                                        xOld.InnerXml = xNew2.InnerXml;
                                        xNew2.InnerXml = "";
                                        xNew2.AppendChild(xNew);
                                    }
                                }
                            }
                            else
                            {
                                // Structures other than jo get only a delete revisiontag; their
                                // showtag is not touched here.
                                if (clsDef.site == clsDef.SiteList.MELTERIX || clsDef.contTitleLikeMelterix)
                                {
                                    cComm.setAttVal(node, clsDef.attr.revisiontag, "삭제 " + clsDef.revTag.LTag + delDt + clsDef.revTag.RTag); //개정태그
                                }
                                else
                                {
                                    //본칙 부칙리스트 수정
                                    cComm.setAttVal(node, clsDef.attr.revisiontag, clsDef.revTag.LTagSQUARE + "삭제 " + delDt + clsDef.revTag.RTagSQUARE); //개정태그
                                }
                            }
                        }
                    }
                }

                // The node itself is processed first. buchick and byul then stop the descent, so
                // their contents keep their own states.
                if (node.Name.Equals(clsDef.elem.buchick) || node.Name.Contains(clsDef.elem.byul)) return;

                XmlNode _child = node.FirstChild;
                while (_child != null)
                {
                    revChildNodeUpdate4delete(ref _child, cha, state);
                    _child = _child.NextSibling;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// Same walk as revChildNodeUpdate4delete, without tag or content changes and without a
        /// catch. Example: cha "7" with state revised turns every node with endcha 9999 into endcha
        /// "7" and curstate revised. With state "", a node with endcha "7" gets curstate from
        /// createstate, endcha 9999, and loses sihangend.
        /// </summary>
        private void revChildNodeUpdate(ref XmlNode node, string cha, string state)
        {
            if (node.NodeType == XmlNodeType.Element && cComm.isJoesangTotElement(node.Name) && !cComm.isZeroLevelTreeElement(node.Name))
            {
                if (state.Equals(""))
                {
                    if (cComm.getNodeAttVal(node, "endcha").Equals(cha))
                    {
                        node.Attributes[clsDef.attr.curstate].Value = node.Attributes[clsDef.attr.createstate].Value;
                        node.Attributes[clsDef.attr.endcha].Value = "9999";

                        if (node.Attributes[clsDef.attr.sihangend] != null) node.Attributes.Remove(node.Attributes[clsDef.attr.sihangend]);
                    }
                }
                else
                {
                    if (cComm.getNodeAttVal(node, "endcha").Equals("9999"))
                    {
                        node.Attributes[clsDef.attr.curstate].Value = state;
                        node.Attributes[clsDef.attr.endcha].Value = cha;
                    }
                }
            }

            if (node.Name.Equals(clsDef.elem.buchick) || node.Name.Contains(clsDef.elem.byul)) return;


            XmlNode _child = node.FirstChild;
            while (_child != null)
            {
                revChildNodeUpdate(ref _child, cha, state);
                _child = _child.NextSibling;
            }
        }

        /// <summary>
        /// Assigns fresh contids to the open elements of a new version. The top node shares its new
        /// ID directly with the global top node. Each descendant's global twin is found inside
        /// gNode by the old contid. Returns false at the first ID error, and earlier assignments
        /// stay on the working copies.
        /// </summary>
        private bool updateContId(ref XmlNode node, ref XmlNode gNode, bool isFirst) {
            if (node.NodeType == XmlNodeType.Element && cComm.isJoesangTotElement(node.Name) && !cComm.isZeroLevelTreeElement(node.Name)) {
                if (cComm.getNodeAttVal(node, "endcha").Equals("9999")) {
                    // The path is built from the old contid before it is overwritten below,
                    // because that old value is what still identifies the global twin.
                    string gFoundNodePath = "descendant::" +
                               node.Name + "[@contid=\"" + cComm.getNodeAttVal(node, "contid") + "\"]";

                    string newCid = cComm.getID("ContID");
                    if (newCid.Contains("오류")) {
                        clsCommon.WMsg("getID 오류!\r\r잠시후에 다시 작업해 보시고 문제가 계속되면\r\r 관리자에게 문의하세요!", "getID 오류");
                        return false;
                    }

                    node.Attributes[clsDef.attr.contid].Value = newCid;

                    if (isFirst) gNode.Attributes[clsDef.attr.contid].Value = newCid;
                    else {
                        XmlNode xGNode = gNode.SelectSingleNode(gFoundNodePath);
                        xGNode.Attributes[clsDef.attr.contid].Value = newCid;
                    }
                }
            }

            // buchick and byul get a new ID only at their own level; their descendants keep
            // theirs.
            if (node.Name.Equals(clsDef.elem.buchick) || node.Name.Contains(clsDef.elem.byul)) return true;

            var child = node.FirstChild;

            while (child != null) {
                if (updateContId(ref child, ref gNode, false)) child = child.NextSibling;
                else return false;
            }

            return true;
        }

        /// <summary>
        /// 조에서만 실행하므로 항 호 목에 아이디를 넣어준다
        /// </summary>
        /// <param name="node">XmlNode</param>
        private bool insert_LawHangEhaContId_re(ref XmlNode node) {
            // Fills in a contid on every hang, ho, mok and dan at any depth that has none and
            // leaves existing IDs alone. Stops with false at the first ID error.
            if (node.NodeType == XmlNodeType.Element &&
                (node.Name == clsDef.elem.hang || node.Name == clsDef.elem.ho || node.Name == clsDef.elem.mok || node.Name == clsDef.elem.dan)
                ) {

                if (cComm.getNodeAttVal(node, clsDef.attr.contid) == "") {
                    var newHhmCid = cComm.getID("ContID");
                    if (newHhmCid.Contains("오류")) {
                        clsCommon.WMsg("getID 오류!\r\r잠시후에 다시 작업해 보시고 문제가 계속되면\r\r 관리자에게 문의하세요!", "getID 오류");
                        return false;
                    }
                    cComm.setAttVal(node, clsDef.attr.contid, newHhmCid);
                }
            }

            var child = node.FirstChild;
            while (child != null) {
                if (insert_LawHangEhaContId_re(ref child)) child = child.NextSibling;
                else return false;
            }

            return true;
        }

        /// <summary>
        /// 조에서만 실행하므로 항 호 목에 새 아이디를 넣고 이전 아이디를 bcontid로 남긴다
        /// </summary>
        /// <param name="node">XmlNode</param>
        private bool update_LawHangEhaContId_re(ref XmlNode node) {
            // Every hang, ho, mok and dan of the new version gets a new contid and keeps the
            // previous one as bcontid, chaining it to the matching element of the old version.
            // Example: a hang with contid "H1" ends up with a new ID and bcontid "H1".
            if (node.NodeType == XmlNodeType.Element &&
                (node.Name == clsDef.elem.hang || node.Name == clsDef.elem.ho || node.Name == clsDef.elem.mok || node.Name == clsDef.elem.dan)
                ) {
                string oldContId = cComm.getNodeAttVal(node, clsDef.attr.contid);
                string newContId = cComm.getID("ContID");
                if (newContId.Contains("오류")) {
                    clsCommon.WMsg("getID 오류!\r\r잠시후에 다시 작업해 보시고 문제가 계속되면\r\r 관리자에게 문의하세요!", "getID 오류");
                    return false;
                }

                cComm.setAttVal(node, clsDef.attr.contid, newContId);
                cComm.setAttVal(node, clsDef.attr.bcontid, oldContId);
            }

            var child = node.FirstChild;
            while (child != null) {
                if (update_LawHangEhaContId_re(ref child)) child = child.NextSibling;
                else return false;
            }

            return true;
        }

        /// <summary>
        /// Parses the jo XML, adds f_contno copied from contno and gbn "org" to each hang, ho, mok
        /// and dan, and returns the result serialized. Such an element without contno throws, and
        /// revision's catch reports it as a failed revision.
        /// </summary>
        private string makeInitGaeJungXml(string GaeJungXml) {
            var xDoc = new XmlDocument();
            xDoc.LoadXml(GaeJungXml);
            XmlElement root = xDoc.DocumentElement;
            makeInitGaeJungXml_re(root);
            return cComm.xmlDocToStr(xDoc);
        }

        private void makeInitGaeJungXml_re(XmlNode node) {
            if (node.NodeType == XmlNodeType.Element &&
                (node.Name.Equals("hang") || node.Name.Equals("ho") || node.Name.Equals("mok") || node.Name.Equals("dan"))) {
                XmlNode xAttr = node.OwnerDocument.CreateAttribute("f_contno");
                xAttr.Value = node.Attributes["contno"].Value;
                node.Attributes.SetNamedItem(xAttr);

                xAttr = node.OwnerDocument.CreateAttribute("gbn");
                xAttr.Value = "org";
                node.Attributes.SetNamedItem(xAttr);
            }

            var child = node.FirstChild;
            while (child != null) {
                makeInitGaeJungXml_re(child);
                child = child.NextSibling;
            }
        }

        /// <summary>
        /// Applies the text correction to copies of both documents and stores them. The constructor
        /// calls it only when the original site is PELTENEX and SiYounNoteBook is off.
        /// </summary>
        internal void correctDanNo() {
            try {
                var dc = getLawDc();
                var dcG = getGLawDc();

                var dcNew = corredtDanNo_sub(dc);
                var dcGNew = corredtDanNo_sub(dcG);

                strToDcLaw(cComm.xmlDocToStr(dcNew.xdoc));
                strToDcGLaw(cComm.xmlDocToStr(dcGNew.xdoc));
            }
            catch (Exception ex) {
                clsCommon.WMsg("죄송합니다. 작업중 오류가 발생했습니다.\r\r관리자 에게 문의하세요!\r\r" + ex, "correctDanNo");
            }
        }

        private clsCommon.doc_root corredtDanNo_sub(clsCommon.doc_root dc) {
            try {
                var result = dc;
                // Works on the root's inner XML as text: the literal "&#8231;" and every "?"
                // become a middle dot, and the root's children are reparsed from the result. The
                // passed document is changed in place and also returned.
                result.root.InnerXml = result.root.InnerXml.Replace("&#8231;", "·").Replace("?", "·");
                return result;
            }
            catch (Exception ex) {
                clsCommon.WMsg("죄송합니다. 작업중 오류가 발생했습니다.\r\r관리자 에게 문의하세요!\r\r" + ex, "corredtDanNo_sub");
                return dc;
            }
        }

        /// <summary>
        /// Numbers versions that share a contid with contid_sub and mirrors the numbers into the
        /// global document. Everything is skipped when the body root already carries correct2Contid
        /// "Y".
        /// </summary>
        internal void correct2Contid_4contid() {
            try {
                var dc = getLawDc();
                if (ExtensionMethods.GetAttVal(dc.root, "correct2Contid", "") == "Y") return;

                var dcG = getGLawDc();
                if (correct2Contid_4contid_sub(dc, dcG)) {
                    strToDcLaw(cComm.xmlDocToStr(dc.xdoc));
                    strToDcGLaw(cComm.xmlDocToStr(dcG.xdoc));
                }

                ExtensionMethods.SetAttVal(dc.root, "correct2Contid", "Y");
            }
            catch (Exception ex) {
                clsCommon.WMsg("죄송합니다. 작업중 오류가 발생했습니다.\r\r관리자 에게 문의하세요!\r\r" + ex, "correct2Contid");
            }
        }

        private bool correct2Contid_4contid_sub(clsCommon.doc_root dc, clsCommon.doc_root dcGLaw) {
            bool result = false;
            try {
                string xpath = string.Format("{0}{1} | {0}{2} | {0}{3} | {0}{4} | {0}{5}",
                                             clsDef.descendant, clsDef.elem.pyun, clsDef.elem.jang, clsDef.elem.jeol, clsDef.elem.gwan, clsDef.elem.jo);
                var nl = dcLaw.root.SelectNodes(xpath);

                foreach (XmlNode node in nl) {
                    // All nodes of the same name that share this contid form a group. Groups of
                    // one, or with no member whose endcha is 9999, are skipped.
                    xpath = string.Format("{0}{1}[@contid='{2}'] ", clsDef.descendant, node.Name, ExtensionMethods.GetAttVal(node, clsDef.attr.contid, ""));
                    var nlSame = dc.root.SelectNodes(xpath);
                    if (nlSame.Count < 2) continue;

                    bool hasCurrent = false;
                    foreach (XmlNode sameNode in nlSame) {
                        if (ExtensionMethods.GetAttVal(sameNode, clsDef.attr.endcha, "") == "9999") hasCurrent = true;
                    }

                    if (!hasCurrent) continue;

                    int subNo = 0;
                    // Members that already have contid_sub keep it and do not advance the counter.
                    // Example: with three members and the first already numbered, the other two
                    // get 1 and 2. The global twin must be the single node with the same contid
                    // and endcha; any other count shows a message box and leaves it unnumbered.
                    foreach (XmlNode sameNode in nlSame) {
                        if (ExtensionMethods.GetAttVal(sameNode, clsDef.attr.contid_sub, "") != "") continue;

                        subNo++;
                        ExtensionMethods.SetAttVal(sameNode, clsDef.attr.contid_sub, subNo.ToString());

                        string endCha = ExtensionMethods.GetAttVal(sameNode, clsDef.attr.endcha, "");
                        xpath = string.Format("{0}{1}[@contid='{2}' and @endcha='{3}']", clsDef.descendant, node.Name, ExtensionMethods.GetAttVal(node, clsDef.attr.contid, ""), endCha);

                        var nlG = dcGLaw.root.SelectNodes(xpath);
                        if (nlG.Count == 1) {
                            XmlNode gNode = dcGLaw.root.SelectSingleNode(xpath);
                            if (gNode != null) {
                                ExtensionMethods.SetAttVal(gNode, clsDef.attr.contid_sub, subNo.ToString());
                                result = true;
                            }
                        }
                        else {
                            MessageBox.Show("not 1 node in Glaw", ExtensionMethods.GetAttVal(node, clsDef.attr.contid, ""));
                        }
                    }
                }

                return result;
            }
            catch (Exception ex) {
                clsCommon.WMsg("죄송합니다. 작업중 오류가 발생했습니다.\r\r관리자 에게 문의하세요!\r\r" + ex, "correct2Contid_sub");
                return false;
            }
        }

        /// <summary>
        /// Records the result on the body root: "수정완료" turns useMelterix on, and "해당사항없음" means no
        /// duplicate contids were found. Both values cause an early return on later loads.
        /// </summary>
        internal void correct2Contid() {
            try {
                var dc = getLawDc();
                if (ExtensionMethods.GetAttVal(dc.root, "correct2Contid", "") == "해당사항없음") {
                    return;
                }

                if (ExtensionMethods.GetAttVal(dc.root, "correct2Contid", "") == "수정완료") {
                    clsDef.useMelterix = true;
                    return;
                }

                // The global document is marked only when the body pass found duplicates. The body
                // root gets "수정완료" only when both passes did. Both copies are stored whenever
                // nothing throws.
                var dcG = getGLawDc();
                if (correct2Contid_sub(dc)) {
                    if (correct2Contid_sub(dcG)) {
                        clsDef.useMelterix = true;
                        ExtensionMethods.SetAttVal(dc.root, "correct2Contid", "수정완료");
                    }
                }
                else {
                    ExtensionMethods.SetAttVal(dc.root, "correct2Contid", "해당사항없음");
                }

                strToDcLaw(cComm.xmlDocToStr(dc.xdoc));
                strToDcGLaw(cComm.xmlDocToStr(dcG.xdoc));
            }
            catch (Exception ex) {
                clsCommon.WMsg("죄송합니다. 작업중 오류가 발생했습니다.\r\r관리자 에게 문의하세요!\r\r" + ex, "correct2Contid");
            }
        }

        /// <summary>
        /// Returns true when at least one group of same-name, same-contid structures has a member
        /// with endcha 9999. Example: three jo with contid "40" have endcha "5", "9999" revised and
        /// "9999" new. The second gets useMelterix "N", the third "Y", and the first nothing.
        /// </summary>
        private bool correct2Contid_sub(clsCommon.doc_root dc) {
            bool result = false;
            try {
                string xpath = string.Format("{0}{1} | {0}{2} | {0}{3} | {0}{4} | {0}{5}",
                                             clsDef.descendant, clsDef.elem.pyun, clsDef.elem.jang, clsDef.elem.jeol, clsDef.elem.gwan, clsDef.elem.jo);
                var nl = dcLaw.root.SelectNodes(xpath);

                foreach (XmlNode node in nl) {
                    xpath = string.Format("{0}{1}[@contid='{2}'] ", clsDef.descendant, node.Name, ExtensionMethods.GetAttVal(node, clsDef.attr.contid, ""));
                    var nlSame = dc.root.SelectNodes(xpath);
                    if (nlSame.Count < 2) continue;

                    bool hasCurrent = false;
                    foreach (XmlNode sameNode in nlSame) {
                        if (ExtensionMethods.GetAttVal(sameNode, clsDef.attr.endcha, "") == "9999") hasCurrent = true;
                    }

                    if (!hasCurrent) continue;

                    result = true;
                    foreach (XmlNode sameNode in nlSame) {
                        string curState = ExtensionMethods.GetAttVal(sameNode, clsDef.attr.curstate, "");
                        string endCha = ExtensionMethods.GetAttVal(sameNode, clsDef.attr.endcha, "");
                        // Among duplicate open nodes, the revised one is marked useMelterix "N"
                        // and the others "Y".
                        if (endCha == "9999") {
                            if (curState == clsDef.stateVal.revised) {
                                ExtensionMethods.SetAttVal(sameNode, clsDef.attr.useMelterix, "N");
                            }
                            else {
                                ExtensionMethods.SetAttVal(sameNode, clsDef.attr.useMelterix, "Y");
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception ex) {
                clsCommon.WMsg("죄송합니다. 작업중 오류가 발생했습니다.\r\r관리자 에게 문의하세요!\r\r" + ex, "correct2Contid_sub");
                return false;
            }
        }

        /// <summary>
        /// The global document is processed only if the body step succeeded, and both are stored
        /// only if both succeed. Any exception is swallowed without a message.
        /// </summary>
        internal void update7777() {
            try {
                var dc = cComm.getDocRoot(dcLawToStr());
                if (update7777date(dc)) {
                    var dcG = cComm.getDocRoot(dcGLawToStr());
                    if (update7777date(dcG)) {
                        strToDcLaw(cComm.xmlDocToStr(dc.xdoc));
                        strToDcGLaw(cComm.xmlDocToStr(dcG.xdoc));
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Finds the hisitem for the current bookId and returns true with no change when there is
        /// none or its promuldt is not "7777-12-31". Only on WON are promuldt, startdt and enddt
        /// values equal to their listed literals converted through wonDt, with dots replaced by
        /// dashes.
        /// </summary>
        private bool update7777date(clsCommon.doc_root dcAlveLix) {
            try {
                string xpath = string.Format("{0}{1}[@bookid='{2}']", clsDef.descendant, clsDef.elem.hisitem, clsDef.BookInfo.bookId);
                XmlNode hisNode = dcAlveLix.root.SelectSingleNode(xpath);
                if (hisNode == null) return true;

                string promulDt = cComm.getNodeAttVal(hisNode, clsDef.hisItemAttr.promuldt);
                if (promulDt != "7777-12-31") return true;

                string startDt = cComm.getNodeAttVal(hisNode, clsDef.hisItemAttr.startdt);
                string endDt = cComm.getNodeAttVal(hisNode, clsDef.hisItemAttr.enddt);

                if (clsDef.site == clsDef.SiteList.WON) {
                    if (promulDt == "7777-12-31") {
                        promulDt = cComm.wonDt(promulDt).Replace(".", "-");
                        cComm.setAttVal(hisNode, clsDef.hisItemAttr.promuldt, promulDt);
                    }

                    if (startDt == "6666-12-31") {
                        startDt = cComm.wonDt(startDt).Replace(".", "-");
                        cComm.setAttVal(hisNode, clsDef.hisItemAttr.startdt, startDt);
                    }

                    if (endDt == "5555-12-31") {
                        endDt = cComm.wonDt(endDt).Replace(".", "-");
                        cComm.setAttVal(hisNode, clsDef.hisItemAttr.enddt, endDt);
                    }
                }

                return true;
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds a buchick for the current revCha unless one with that startcha already exists. Both
        /// contids are requested once and used in both documents, so the body and global buchick
        /// and jo match by contid. With saveDB the pair is sent to the server and the stored
        /// documents are not replaced.
        /// </summary>
        internal void insertBuchick(bool saveDB) {
            try {
                var dc = cComm.getDocRoot(dcLawToStr());
                string xpath = string.Format("{0}{1}[@startcha='{2}']", clsDef.descendant, clsDef.elem.buchick, clsDef.BookInfo.revCha);
                if (dc.root.SelectNodes(xpath).Count > 0) return;

                string buchickContId = cComm.getID("ContID");
                if (buchickContId.Contains("오류")) {
                    clsCommon.WMsg("getID 오류!\r\r잠시후에 다시 작업해 보시고 문제가 계속되면\r\r 관리자에게 문의하세요!", "getID 오류");
                    return;
                }

                string joContId = cComm.getID("ContID");
                if (joContId.Contains("오류")) {
                    clsCommon.WMsg("getID 오류!\r\r잠시후에 다시 작업해 보시고 문제가 계속되면\r\r 관리자에게 문의하세요!", "getID 오류");
                    return;
                }

                if (insertBuchick_sub(dc, false, buchickContId, joContId)) {
                    var dcG = cComm.getDocRoot(dcGLawToStr());
                    if (insertBuchick_sub(dcG, true, buchickContId, joContId)) {
                        if (saveDB) saveToDB(cComm.xmlDocToStr(dc.xdoc), cComm.xmlDocToStr(dcG.xdoc));
                        else {
                            strToDcLaw(cComm.xmlDocToStr(dc.xdoc));
                            strToDcGLaw(cComm.xmlDocToStr(dcG.xdoc));
                        }
                    }
                }
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex);
            }
        }

        internal bool insertBuchick_sub(clsCommon.doc_root dcXML, bool GaeJunMun, string contId, string joContId) {
            try {
                // bookCd is read from the history row and becomes the subject of the cont sentence
                // below.
                string ssql = string.Format("select BOOKID as ID,TITLE,BOOKCD,PROMULNO from TB_LM_RULEHISTORY where BOOKID={0} ", clsDef.BookInfo.bookId);
                string bookCd = cComm.getDataFromDB(ssql, clsDef.BookInfo.bookId, "BOOKCD");

                // buchicklist must be a direct child of the root, because the relative XPath does
                // not search deeper.
                XmlNode buchickList = dcXML.root.SelectSingleNode(clsDef.elem.buchicklist);
                if (buchickList == null) {
                    clsCommon.WMsg("부칙리스트를 찾을 수 없습니다.\r\r관리자에게 문의하세요!", "insertBuchick");
                    return false;
                }

                XmlNode xBuchick = buchickList.OwnerDocument.CreateElement(clsDef.elem.buchick);
                cComm.setAttVal(xBuchick, clsDef.attr.bcontid, "0");
                cComm.setAttVal(xBuchick, clsDef.attr.contid, contId);
                cComm.setAttVal(xBuchick, clsDef.attr.contno, "0");
                cComm.setAttVal(xBuchick, clsDef.attr.contsubno, "0");

                string tagDt = string.Empty;
                // usePromuldtTag chooses promulDt over startDt for the title and tag date. The
                // chosen value must parse with Convert.ToDateTime, or the catch returns false.
                if (clsDef.usePromuldtTag) tagDt = clsDef.BookInfo.promulDt;
                else tagDt = clsDef.BookInfo.startDt;

                cComm.setAttVal(xBuchick, clsDef.attr.title, string.Format("부칙 ({0})", Convert.ToDateTime(tagDt).ToString("yyyy.MM.dd" + clsDef.tagJum)));
                cComm.setAttVal(xBuchick, clsDef.attr.startcha, clsDef.BookInfo.revCha);
                cComm.setAttVal(xBuchick, clsDef.attr.endcha, "9999");
                cComm.setAttVal(xBuchick, clsDef.attr.curstate, clsDef.stateVal.NEW);
                cComm.setAttVal(xBuchick, clsDef.attr.revisiontag, string.Format("[본부칙신설 {0}]", Convert.ToDateTime(tagDt).ToString("yyyy.MM.dd" + clsDef.tagJum)));
                cComm.setAttVal(xBuchick, clsDef.attr.f_contno, "0");
                cComm.setAttVal(xBuchick, clsDef.attr.f_contsubno, "0");
                cComm.setAttVal(xBuchick, clsDef.attr.f_title, cComm.getNodeAttVal(xBuchick, clsDef.attr.title));
                cComm.setAttVal(xBuchick, clsDef.attr.showtag, cComm.getNodeAttVal(xBuchick, clsDef.attr.revisiontag));

                XmlNode xJo = buchickList.OwnerDocument.CreateElement(clsDef.elem.jo);
                cComm.setAttVal(xJo, clsDef.attr.bcontid, "0");
                cComm.setAttVal(xJo, clsDef.attr.contid, joContId);
                cComm.setAttVal(xJo, clsDef.attr.contno, "1");
                cComm.setAttVal(xJo, clsDef.attr.contsubno, "0");
                cComm.setAttVal(xJo, clsDef.attr.title, "시행일");
                cComm.setAttVal(xJo, clsDef.attr.startcha, clsDef.BookInfo.revCha);
                cComm.setAttVal(xJo, clsDef.attr.endcha, "9999");
                cComm.setAttVal(xJo, clsDef.attr.curstate, clsDef.stateVal.NEW);
                cComm.setAttVal(xJo, clsDef.attr.revisiontag, "");
                cComm.setAttVal(xJo, clsDef.attr.f_contno, "0");
                cComm.setAttVal(xJo, clsDef.attr.f_contsubno, "0");
                cComm.setAttVal(xJo, clsDef.attr.f_title, "시행일");
                cComm.setAttVal(xJo, clsDef.attr.showtag, "");
                cComm.setAttVal(xJo, clsDef.attr.buchick, "yes");

                XmlNode xHang = buchickList.OwnerDocument.CreateElement(clsDef.elem.hang);
                cComm.setAttVal(xHang, clsDef.hangAtt.contno, "1");

                XmlNode xCont = buchickList.OwnerDocument.CreateElement(clsDef.elem.cont);
                // The cont sentence always uses startDt. Month and day lose leading zeros through
                // int conversion, so "03" and "05" become "3" and "5"; if conversion fails they
                // stay as two-digit strings.
                string startDt = Convert.ToDateTime(clsDef.BookInfo.startDt).ToString("yyyyMMdd");
                string year = startDt.Substring(0, 4);
                string month = startDt.Substring(4, 2);
                string day = startDt.Substring(6, 2);
                try {
                    int iMonth = Convert.ToInt32(month);
                    int iDay = Convert.ToInt32(day);
                    month = iMonth.ToString();
                    day = iDay.ToString();
                }
                catch {
                }

                xCont.InnerText = string.Format("이 {0}은 {1}년 {2}월 {3}일부터 시행한다.", bookCd, year, month, day);

                // The global form wraps the jo in a NEW child placed after an old child reading
                // "(신 설)", while the body form holds the jo directly.
                if (GaeJunMun) {
                    XmlNode xOld = buchickList.OwnerDocument.CreateElement(clsDef.gElem.old);
                    xOld.InnerText = "(신 설)";
                    XmlNode xNew = buchickList.OwnerDocument.CreateElement(clsDef.gElem.NEW);
                    xBuchick.AppendChild(xOld);
                    xHang.AppendChild(xCont);
                    xJo.AppendChild(xHang);
                    xNew.AppendChild(xJo);
                    xBuchick.AppendChild(xNew);
                    buchickList.AppendChild(xBuchick);
                }
                else {
                    xHang.AppendChild(xCont);
                    xJo.AppendChild(xHang);
                    xBuchick.AppendChild(xJo);
                    buchickList.AppendChild(xBuchick);
                }

                return true;
            }
            catch (Exception ex) {
                clsCommon.WMsg("작업중 오류가 발생했습니다. \r\r관리자에게 문의하세요!\r\r" + ex, ex.TargetSite.ToString());
                return false;
            }
        }

        /// <summary>
        /// Packs both documents with metaXml, allrevyn "N" and begincha into a collection and hands
        /// it to fileUploadByMultiPart with the setContxml address from configuration.
        /// </summary>
        private bool saveToDB(string sLaw, string sGLaw) {
            try {
                var nvc = new NameValueCollection();
                nvc.Set("Xml", sLaw);
                nvc.Set("Gxml", sGLaw);
                nvc.Set("metaXml", clsDef.metaXml);
                nvc.Set("allrevyn", "N");
                nvc.Set("begincha", clsDef.BookInfo.revCha);

                string url = cComm.getConfig("setContxml");
                return fileUploadByMultiPart(nvc, url);
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the body and global XML to two euc-kr temporary files named by random IDs under
        /// TmpPath. It then posts them as file parts fileb and fileg, with metaXml and allrevyn as
        /// string parts. The call blocks on Result for up to fifteen minutes. Any status other than
        /// 200 OK, or any exception including a timeout, shows a message and returns false.
        /// </summary>
        private bool fileUploadByMultiPart(NameValueCollection myNameValueCollection, string weblinkUrl) {
            try {
                string randomId = cComm.GetRandomId();
                string lawFile = string.Format("{0}\\{1}.xml", cComm.getConfig("TmpPath"), randomId);
                File.WriteAllText(lawFile, myNameValueCollection.Get("Xml"), Encoding.GetEncoding("euc-kr"));

                randomId = cComm.GetRandomId();
                string gLawFile = string.Format("{0}\\{1}.xml", cComm.getConfig("TmpPath"), randomId);
                File.WriteAllText(gLawFile, myNameValueCollection.Get("Gxml"), Encoding.GetEncoding("euc-kr"));

                var client = new HttpClient();
                var content = new MultipartFormDataContent();
                var lawContent = new StreamContent(File.Open(lawFile, FileMode.Open));
                var gLawContent = new StreamContent(File.Open(gLawFile, FileMode.Open));

                content.Add(new StringContent(myNameValueCollection.Get("metaXml")), "metaXml");
                content.Add(new StringContent(myNameValueCollection.Get("allrevyn")), "allrevyn");

                lawContent.Headers.Add("Content-Type", "multipart/form-data");
                lawContent.Headers.Add("Content-Disposition", "form-data; name=\"fileb\"; filename=\"" + lawFile + "\"");
                content.Add(lawContent, "fileb", lawFile);

                gLawContent.Headers.Add("Content-Type", "multipart/form-data");
                gLawContent.Headers.Add("Content-Disposition", "form-data; name=\"fileg\"; filename=\"" + gLawFile + "\"");
                content.Add(gLawContent, "fileg", gLawFile);

                client.Timeout = new TimeSpan(0, 15, 0);
                HttpResponseMessage response = client.PostAsync(weblinkUrl, content).Result;

                if (response.StatusCode != System.Net.HttpStatusCode.OK) {
                    clsCommon.WMsg("DB저장시 오류가 발생했습니다.\r\r관리자에게 문의하세요!" + response.StatusCode, "fileUploadByMultiPart(NameValueCollection myNameValueCollection)");
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                clsCommon.WMsg("DB저장시 오류가 발생했습니다.\r\r관리자에게 문의하세요!\r\r" + ex, "fileUploadByMultiPart(NameValueCollection myNameValueCollection)");
                return false;
            }
        }

        /// <summary>
        /// Runs once per global document: DoSync "Y" on its root makes later calls return at once.
        /// For each body jo, the first global jo with the same contid is passed with it to
        /// copyNodeAttribute, global first. Only the global document is stored afterwards, stamped
        /// with DoSync.
        /// </summary>
        private bool SyncLawGLaw() {
            try {
                var dc = cComm.getDocRoot(dcLawToStr());
                var dcG = cComm.getDocRoot(dcGLawToStr());

                string doSync = cComm.getNodeAttVal(dcG.root, "DoSync");
                if (doSync == "Y") return true;

                string xpath = string.Format("{0}{1}", clsDef.descendant, clsDef.elem.jo);
                var nl = dc.root.SelectNodes(xpath);

                foreach (XmlNode node in nl) {
                    string contId = cComm.getNodeAttVal(node, clsDef.attr.contid);
                    xpath = string.Format("{0}{1}[@contid='{2}']", clsDef.descendant, clsDef.elem.jo, contId);
                    XmlNode gNode = dcG.root.SelectSingleNode(xpath);
                    if (gNode != null) {
                        cComm.copyNodeAttribute(gNode, node);
                    }
                }

                cComm.setAttVal(dcG.root, "DoSync", "Y");
                strToDcGLaw(cComm.xmlDocToStr(dcG.xdoc));

                return true;
            }
            catch (Exception ex) {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        #endregion
        /// <summary>
        /// Static, so one pair of builders is shared by all instances. strToDcLaw and strToDcGLaw
        /// replace them with new builders rather than editing these.
        /// </summary>
        private static System.Text.StringBuilder _sbLaw = new StringBuilder();
        private static System.Text.StringBuilder _sbGLaw = new StringBuilder();


        private XmlNode _selectedAlveLixNode;
        private XmlNode _selectedGAlveLixNode;

        private string _sCurCha = string.Empty;
        private string _sGaeJungXml = string.Empty;
        private bool _bNewMakedGLAW = false;
        private bool _bERR = false;

    }
}
