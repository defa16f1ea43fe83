using System;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Xml;

namespace AlveLix
{
    /// <summary>
    /// 정의 클래스 : 실행 상태, 설정값(config, metaXml), XML 요소/속성 이름, 상수 그룹, 열거형
    /// 설정값은 clsFirst 가 config 와 metaXml 에서 읽어 지정한다.
    /// </summary>
    class clsDef
    {
        #region 인스턴스 멤버
        //단어 비교(clsTextCompare) 변경 단어 표시 문자
        public string sLt = "<";
        /// <summary>
        /// These two markers are instance fields; everything else in the class is static and shared
        /// by the whole process.
        /// </summary>
        public string sGt = ">";

        //true : 설정값을 서버 config(configXml) 에서 읽음, false : app.config appSettings
        public bool smart = true;

        /// <summary>
        /// 서버 config(configXml) 의 add[@key, @value] 를 NameValueCollection 으로 반환
        /// 같은 key 가 여러 번 있으면 getConfig 처럼 첫 번째 값을 사용한다.
        /// </summary>
        public NameValueCollection Config()
        {
            // A new collection is built on every call and nothing is cached, so callers may change
            // it freely; each call re-parses configXml.
            NameValueCollection config = new NameValueCollection();
            try
            {
                // An empty configXml returns an empty collection without parsing.
                if (configXml.Equals("")) return config;

                XmlDocument xdoc = new XmlDocument();
                // With no resolver, a DOCTYPE or external entity inside configXml is not fetched
                // from disk or network while loading.
                xdoc.XmlResolver = null;
                xdoc.LoadXml(configXml);
                // "descendant::add" from the document node matches add elements at any depth, not
                // only under appSettings.
                foreach (XmlNode node in xdoc.SelectNodes(descendant + "add"))
                {
                    // An add element missing either attribute is skipped rather than stored with a
                    // null value.
                    if (node.Attributes["key"] == null || node.Attributes["value"] == null) continue;
                    // The default NameValueCollection compares keys ignoring case, so "Site" and
                    // "SITE" are the same key and only the first one read is kept. Example: add
                    // elements with key SITE and values A, then B, give config["SITE"] == "A".
                    if (config[node.Attributes["key"].Value] == null)
                        config.Add(node.Attributes["key"].Value, node.Attributes["value"].Value);
                }
            }
            catch (Exception ex)
            {
                // Any load or parse error is logged and the collection is still returned, so
                // malformed configXml gives an empty collection instead of an exception; callers
                // must treat a missing key as null.
                clsCommon.WMsg(ex);
            }
            return config;
        }
        #endregion

        #region 실행 환경
        public static string velvetixDrive = "c:";
        public static string folder = string.Empty;
        public static string tmpPath = string.Empty;
        public static string LogFile = string.Empty;
        public static string ProcessExecuteExe = string.Empty;
        public static string ProcessEndExe = string.Empty;
        public static string _strIniFile = string.Empty;        //전자결재 attach.ini
        public static string _strIniFilePath = string.Empty;
        public static string winTitle = string.Empty;
        /// <summary>
        /// CRLF is fixed here rather than taken from Environment.NewLine.
        /// </summary>
        public static string newLine = "\r\n";

        public static bool debug = false;                       //test 실행
        public static bool MSG_SHOW = false;                    //msg.txt = 1
        public static bool WRITE_LOG = false;                   //log.txt = 1
        public static bool serverMode = true;                   //서버(DB) 사용, false : 로컬 id.txt, metaXml4notDB.xml
        public static bool SetProcessDpiAwareness = false;
        public static bool downLoad = false;
        public static bool doEvent = false;
        public static bool callPcFile = false;                  //b.xml, g.xml 을 PC 에서 읽음
        public static int RandomCount = 0;
        public static int sleepTime = 1000;

        /// <summary>
        /// A single Stopwatch for the whole process; two timings running at once share one elapsed
        /// count.
        /// </summary>
        public static Stopwatch watch = new Stopwatch();
        public static string watchMsg = string.Empty;
        /// <summary>
        /// One table is created at type initialisation and is shared by every user of clsDef.
        /// </summary>
        public static DataTable dtJun = new DataTable();

        //진행창 문구
        public static string ProgLoadingText = "로딩 중입니다...";
        public static string ProgDocu = "문서를 생성 중입니다...";
        public static string ProgDocuG = "결재 문서를 생성 중입니다...";
        public static string ProgEnd = "종료 중입니다...";
        #endregion

        #region metaXml, config
        /// <summary>
        /// Both strings start empty; Config() returns an empty collection until configXml is set.
        /// </summary>
        public static string metaXml = string.Empty;
        public static string configXml = string.Empty;
        public static string ServerConfigFilePath = string.Empty;
        public static bool jspConfig_metaXml = false;
        public static bool PBEWithMD5AndDES = false;            //config, 쿼리 암호화 여부
        public static string PBEWithMD5AndDES_PassWord = "AlveLixWire";

        public static string site = string.Empty;               //config SITE
        public static string ORGSITE = string.Empty;
        public static string DEBUGSITE = string.Empty;

        public static string filecd = string.Empty;
        public static string fileview = string.Empty;
        public static bool fileview4down = false;
        public static string RaltatixProc = string.Empty;
        public static string RaltatixProc4an = string.Empty;
        public static string ByulUrl = string.Empty;
        public static string ByulName = string.Empty;
        public static string bookids = string.Empty;
        public static string did = string.Empty;
        public static string file1 = string.Empty;
        public static string file2 = string.Empty;
        public static string file1Title = string.Empty;
        public static string file2Title = string.Empty;
        public static string file1Revdt = string.Empty;
        public static string file2Revdt = string.Empty;
        public static string attachfile = string.Empty;
        public static string attachfilecd = string.Empty;
        public static string attachfilemode = string.Empty;
        public static string attachfilegyuljaeurl = string.Empty;
        public static string attachfilemail = string.Empty;
        public static string fileinfo = string.Empty;
        public static string sfname = string.Empty;
        public static string wonan = string.Empty;
        public static string multiGianUrl = string.Empty;
        public static bool prtMokcha4Save = false;
        #endregion

        #region 법령 작업 상태
        /// <summary>
        /// 0 matches neither REVMODE member, since those are 2 and 3.
        /// </summary>
        public static int revMode = 0;                          //REVMODE
        public static string sState = "현행";
        public static string before_statehistoryid = string.Empty;
        public static string curCha = string.Empty;
        public static string curCha4Work = string.Empty;
        public static string revCha4Work = string.Empty;
        public static string promulDt4Work = string.Empty;
        public static string startDt4Work = string.Empty;
        public static string revChaSelectedNode = string.Empty;
        public static string curChaSelectedNode = string.Empty;
        public static string startcha = string.Empty;           //XSL 파라미터
        public static string endcha = string.Empty;
        public static string revTagDt = string.Empty;
        public static bool usePromuldtTag = false;
        public static string tagJum = string.Empty;
        public static string SysDate = string.Empty;
        public static string crtDoc = string.Empty;             //JUN, SIN, GAE
        public static string BlawTitle = string.Empty;
        public static string oldJo = string.Empty;
        public static string _s1stLaw = string.Empty;
        public static string _s1stGLaw = string.Empty;
        /// <summary>
        /// Starts null; read it only after checking for null.
        /// </summary>
        public static XmlNode selXmlNode = null;                //트리에서 선택된 노드
        public static bool HISTORY = false;
        public static bool allrevyn = false;
        public static bool useMelterix = false;
        public static bool busin = false;
        public static bool bures = false;
        #endregion

        #region 관리자, 로컬 설정 파일
        public static bool MANAGER = false;
        public static bool VELVETIX_MANAGER = false;
        public static bool OldByulUpdate = false;
        public static bool DBINSERT = false;
        public static bool dataUpdate = false;
        public static bool NH = false;
        public static bool byulTag = false;
        public static bool buchickU = false;
        public static bool SiYounNoteBook = false;
        public static bool MireNixNoteBook = false;
        public static bool CONTRACT = false;
        public static bool BOIGI = false;
        #endregion

        #region config 옵션
        public static bool byuljifullname = false;
        public static bool jotitle4sin = false;
        public static bool DRM = false;
        public static bool saveByCode = false;
        public static bool TB_LM_ALLDOWN = false;
        public static bool hwpstyle = false;
        public static bool multipart = false;
        public static bool sinHwpSkippedJolist = false;
        public static bool newsin = false;
        public static bool getQueryReqFile = false;
        public static bool QueryFileMultiPart = false;
        public static bool includeDeleteMarkByul = false;
        public static bool COLORTAG = false;
        public static bool colorJoTitle = false;
        public static bool juyobox = false;
        public static bool newHeaderfooter = false;
        public static bool buchickLT = false;
        public static bool notshowoldbyul = false;
        public static bool bigoStyle = false;
        public static bool abolish = false;
        public static bool includeByul4jun = false;
        public static bool includeByul4sin = false;
        public static bool juyoEncoding = false;
        public static bool jangjeol = false;
        public static bool utf8 = false;
        public static bool newrevtag = false;
        public static bool contTitleLikeMelterix = false;
        public static bool newgae = false;
        public static bool GOYANGSIYEON = false;
        public static bool newbyul = false;
        public static bool hideSaveButton = false;
        public static bool MokchaPrtIncludeByul = false;
        public static bool junXsl = false;
        public static bool copyPaste = false;
        public static bool Newbyulji = false;
        public static bool CELL_NOT_WORK = false;
        public static bool HWPX = false;
        public static string HwpExt = ".hwp";
        public static bool saveBasicFile = false;
        public static bool joRevTagEnter = false;
        public static bool USEGLAW = false;
        public static bool ByulGae = false;
        public static string sinpdt = string.Empty;
        public static string junpdt = string.Empty;
        public static int sinfontsize = 0;
        public static int sinLineSpacing = 0;
        public static int viewSize = 100;                       //50 ~ 500
        public static string center = "0";
        public static bool LANDSCAPE = false;
        /// <summary>
        /// Only the opening bracket carries a leading space, which separates it from the preceding
        /// text.
        /// </summary>
        public static string _sLeftParanth4buchick = " (";
        public static string _ssRightParanth4buchick = ")";
        #endregion

        #region 문서 생성 옵션
        public static bool HIDETAG = false;
        public static bool BIGO = false;
        public static bool HWP2010 = false;
        public static bool SHOWGONGPOIL = false;
        public static bool headerFooter = false;
        public static bool exceptByul = false;
        public static string sFont = "돋움체";
        public static string BarString = "-";
        /// <summary>
        /// The default is 8, the V2010 member.
        /// </summary>
        public static HwpVersionNo hwpCurVersion = HwpVersionNo.V2010;  //한글NEO 이상에서 동작
        #endregion

        #region 번호 문자
        //항 번호 : 인덱스 = 항번호
        public static string _sHang = " ①②③④⑤⑥⑦⑧⑨⑩⑪⑫⑬⑭⑮⑯⑰⑱⑲⑳㉑㉒㉓㉔㉕㉖㉗㉘㉙㉚㉛㉜㉝㉞㉟㊱㊲㊳㊴㊵㊶㊷㊸㊹㊺㊻㊼㊽㊾㊿";
        //목 번호 : 인덱스 = 목번호
        public static string _sMok = " 가나다라마바사아자차카타파하거너더러머버서어저처커터퍼허";
        /// <summary>
        /// Index 0 is an empty placeholder so that _sArrMok[n] is the label for mok n, as with the
        /// leading space in _sHang and _sMok. Example: _sArrMok[3] is "다.". There are 28 labels, so
        /// an index above 28 throws IndexOutOfRangeException.
        /// </summary>
        public static string[] _sArrMok = { "", "가.", "나.", "다.", "라.", "마.", "바.", "사.", "아.", "자.", "차.", "카.", "타.", "파.", "하.",
                                            "거.", "너.", "더.", "러.", "머.", "버.", "서.", "어.", "저.", "처.", "커.", "터.", "퍼.", "허." };
        #endregion

        #region 사용자
        /// <summary>
        /// Static, so only one user's details exist per process.
        /// </summary>
        public static class Meta
        {
            public static string sabun = string.Empty;
            public static string dept = string.Empty;
            public static string name = string.Empty;
            public static bool bnoopen = false;
        }
        #endregion

        #region 법령 정보
        /// <summary>
        /// Static, so only one law's details are held at a time. Every value, dates included, is
        /// stored as an unparsed string.
        /// </summary>
        public static class BookInfo
        {
            public static string stateHistoryId = string.Empty;
            public static string stateId = string.Empty;
            public static string stateCd = string.Empty;
            public static string bookId = string.Empty;
            public static string oBookId = string.Empty;
            public static string bookcd = string.Empty;
            public static string bookcode = string.Empty;
            public static string dept = string.Empty;
            public static string deptname = string.Empty;
            public static string lawTitle = string.Empty;
            public static string revCha = string.Empty;
            public static string revCd = string.Empty;
            public static string revCd4rpt = string.Empty;
            public static string promulDt = string.Empty;
            public static string promulno = string.Empty;
            public static string startDt = string.Empty;
            public static string endDt = string.Empty;
        }
        #endregion

        #region 저장 여부
        /// <summary>
        /// One static flag per document kind, all starting false.
        /// </summary>
        public static class Save
        {
            public static bool LAW = false;
            public static bool JUN = false;
            public static bool SIN = false;
            public static bool GAE = false;
            public static bool AN = false;
            public static bool BYUL = false;
            public static bool IbBubYegoAn = false;
            public static bool BangChimAn = false;
            public static bool LastAn = false;
            public static bool GongPoMun = false;
            public static bool HunBalReongMun = false;
        }
        #endregion

        #region 양식 파일
        /// <summary>
        /// These are static fields rather than const, so the file names can be reassigned at run
        /// time.
        /// </summary>
        public static class rptFile
        {
            public static string jun양식 = "jun.hwp";
            public static string sin양식 = "sin.hwp";
            public static string gae양식 = "gae.hwp";
            public static string jun4down양식 = "jun4down.hwp";
            public static string 제정이유 = "rea4j.hwp";
            public static string 개정이유 = "rea.hwp";
            public static string 폐지이유 = "rea4a.hwp";
            public static string 전부개정이유 = "reaa.hwp";
            public static string 사전검토의견 = "sajun.hwp";
        }

        public static class rptWordFile
        {
            public static string 개정안표지 = "an.docx";
            public static string 제개정이유 = "rea.docx";
        }

        public static class XSL
        {
            public static string XslVIEW = string.Empty;
        }
        #endregion

        #region 사이트 (config SITE 값)
        /// <summary>
        /// These values are compared with site. Const strings are copied into the code that uses
        /// them, so a changed value only takes effect where that code is rebuilt.
        /// </summary>
        public static class SiteList
        {
            public const string BELDETEC = "BELDETEC";
            public const string BELRELIA = "BELRELIA";
            public const string BELVAVIK = "BELVAVIK";
            public const string BRARAREX = "BRARAREX";
            public const string BRIDERIO = "BRIDERIO";
            public const string BUD = "BUD";
            public const string CALRONIX = "CALRONIX";
            public const string EVVITRO = "EVVITRO";
            public const string GALNENO = "GALNENO";
            public const string IXVITEC = "IXVITEC";
            public const string JALDETRO = "JALDETRO";
            public const string KR = "KR";
            public const string LANVITOR = "LANVITOR";
            public const string MELTERIX = "MELTERIX";
            public const string MELVORIX = "MELVORIX";
            public const string MIDELIX = "MIDELIX";
            public const string MIVAFEN = "MIVAFEN";
            public const string PELLARIX = "PELLARIX";
            public const string PELMERIO = "PELMERIO";
            public const string PELTENEX = "PELTENEX";
            public const string PRIDENIX = "PRIDENIX";
            public const string PRIRIRA = "PRIRIRA";
            public const string RALTATIX = "RALTATIX";
            public const string STU = "STU";
            public const string SYBEBEX = "SYBEBEX";
            public const string WELDANEX = "WELDANEX";
            public const string WON = "WON";
            public const string ZENTENIA = "ZENTENIA";
            public const string ZENVIVIO = "ZENVIVIO";
        }

        //RALTATIX 단계별 문서 (filecd)
        public static class RaltatixProcList
        {
            public const string BangChimAn = "BANGCHIMAN";
            public const string IbBubYegoAn = "IBBUBYEGOAN";
            public const string GongPoMun = "GONGPOMUN";
            public const string DoSajunBogo = "DOSAJUNBOGO";
            public const string LastAn = "LASTAN";
        }
        #endregion

        #region XML 요소, 속성
        /// <summary>
        /// Prefixed to an element name to build an XPath step. Example: descendant + elem.jo gives
        /// "descendant::jo".
        /// </summary>
        public const string descendant = "descendant::";

        //본문(LAW) 요소
        public static class elem
        {
            public const string law = "law";
            public const string bon = "bon";
            public const string pyun = "pyun";
            public const string jang = "jang";
            public const string jeol = "jeol";
            public const string gwan = "gwan";
            public const string jo = "jo";
            public const string hang = "hang";
            public const string ho = "ho";
            public const string mok = "mok";
            public const string dan = "dan";
            public const string cont = "cont";
            public const string byullist = "byullist";
            public const string byul = "byul";
            public const string buchicklist = "buchicklist";
            public const string buchick = "buchick";
            public const string gaejo = "gaejo";
            public const string gaejung = "gaejung";
            public const string comment = "comment";
            public const string history = "history";
            public const string hisitem = "hisitem";
            public const string iban_jo = "iban_jo";
            public const string iban_gae = "iban_gae";
        }

        //글로벌(GLAW) 요소
        public static class gElem
        {
            public const string old = "old";
            public const string NEW = "new";
            public const string ghist = "ghist";
            /// <summary>
            /// This is the same string as elem.gaejung but a separate constant; renaming one does
            /// not rename the other.
            /// </summary>
            public const string gaejung = "gaejung";
            public const string cont_gu = "cont_gu";
            public const string cont_gu4sin = "cont_gu4sin";
            public const string cont_gubar = "cont_gubar";
            public const string cont_sin = "cont_sin";
            public const string cont_sinbar = "cont_sinbar";
        }

        public static class attr
        {
            public const string contid = "contid";
            public const string bcontid = "bcontid";
            public const string contid_sub = "contid_sub";
            public const string contno = "contno";
            public const string contsubno = "contsubno";
            public const string f_contno = "f_contno";
            public const string f_contsubno = "f_contsubno";
            public const string f_title = "f_title";
            public const string title = "title";
            public const string showtitle = "showtitle";
            public const string startcha = "startcha";
            public const string endcha = "endcha";
            public const string curstate = "curstate";
            public const string createstate = "createstate";
            public const string revisiontag = "revisiontag";
            public const string showtag = "showtag";
            public const string sihangstart = "sihangstart";
            public const string sihangend = "sihangend";
            public const string movefrom = "movefrom";
            public const string moveto = "moveto";
            public const string byulcd = "byulcd";
            public const string fileid = "fileid";
            public const string pcfilename = "pcfilename";
            public const string serverfilename = "serverfilename";
            public const string buchick = "buchick";
            public const string color = "color";
            public const string color2 = "color2";
            public const string img = "img";
            public const string noopen = "noopen";
            public const string useMelterix = "useMelterix";
        }

        //항, 호, 목, 단(GLAW) 속성
        public static class hangAtt
        {
            /// <summary>
            /// These names repeat strings already in attr; both sets must change together to keep
            /// reading the same attributes.
            /// </summary>
            public const string contno = "contno";
            public const string f_contno = "f_contno";
            public const string f_contsubno = "f_contsubno";
            public const string gbn = "gbn";
        }

        //gbn 값, cont 의 태그 속성
        public static class gbnVal
        {
            public const string add = "add";
            public const string chg = "chg";
            public const string del = "del";
            public const string delmark = "delmark";
            public const string mov = "mov";
            public const string tag = "tag";
            public const string showtag = "showtag";
        }

        //curstate, createstate 값
        public static class stateVal
        {
            /// <summary>
            /// NEW has the same text as gElem.NEW. This one is a curstate/createstate attribute
            /// value, that one is an element name.
            /// </summary>
            public const string NEW = "new";
            public const string revision = "revision";
            public const string allrevision = "allrevision";
            public const string revised = "revised";
            public const string delete = "delete";
            public const string deletemark = "deletemark";
        }

        //hisitem 속성
        public static class hisItemAttr
        {
            public const string bookid = "bookid";
            public const string obookid = "obookid";
            public const string title = "title";
            public const string revcha = "revcha";
            public const string promuldt = "promuldt";
            public const string startdt = "startdt";
            public const string enddt = "enddt";
        }

        //getXmlstatehistoryid 의 lawgbn
        public static class LAWGLAW
        {
            public const string LAW = "LAW";
            public const string GLAW = "GLAW";
        }
        #endregion

        #region 개정태그
        public static class revTag
        {
            public static string LTag = "<";
            public static string RTag = ">";
            public static string LTagSQUARE = "[";
            public static string RTagSQUARE = "]";
            public static string allRev = string.Empty;         //config JOALLREV
            /// <summary>
            /// The trailing space is part of the value, so text appended after it stays separated.
            /// </summary>
            public static string rev = "개정 ";
            public static bool JOALLREVTAGSUM = false;
        }
        #endregion

        #region 변경 표시
        //변경 구간 표시 문자열 (t0 ~ t1 : 파랑, t01 ~ t11 : 빨강)
        public static class color
        {
            /// <summary>
            /// The start and end markers must stay in step with matchPattern.t0 and t01; changing a
            /// marker here without changing the pattern stops the matches.
            /// </summary>
            public const string t0 = "$c$";
            public const string t1 = "#c#";
            public const string t01 = "$r$";
            public const string t11 = "#r#";
        }

        public static class matchPattern
        {
            /// <summary>
            /// The match is lazy and [\s\S] crosses line breaks, so each $c$ pairs with the nearest
            /// following #c#. Example: "a$c$x#c#b$c$y#c#" gives two matches, "$c$x#c#" and
            /// "$c$y#c#". The $ must stay escaped or it acts as an end anchor.
            /// </summary>
            public const string t0 = "\\$c\\$.*?[\\s\\S]*?#c#";
            public const string t01 = "\\$r\\$.*?[\\s\\S]*?#r#";
            /// <summary>
            /// Matches digits followed by ")" at the start of the string. Example: "12) text"
            /// matches "12)", but "(12) text" does not.
            /// </summary>
            public const string dan = "^[0-9]+\\)";
            /// <summary>
            /// Matches only a double-quoted src value, up to the next double quote; a single-quoted
            /// src is not matched.
            /// </summary>
            public const string src = "src=\"[^\"]*\"";
        }
        #endregion

        #region 단서, 후단 (clsTextCompare)
        public static class danseoStr
        {
            /// <summary>
            /// Each marker includes its surrounding spaces, so an exact search only finds it with a
            /// space on both sides.
            /// </summary>
            public const string 다만 = " 다만, ";
            public const string 단 = " 단, ";
            public const string 이경우 = " 이 경우 ";
            public const string 이샵경우 = " 이#경우 ";
        }

        public static class danseoadd
        {
            public const string 후단추가 = "후단추가";
            public const string 후단삭제 = "후단삭제";
            public const string 단서추가 = "단서추가";
            public const string 단서삭제 = "단서삭제";
            public const string 아무것도아님 = "아무것도아님";
        }

        public static class danseogbn
        {
            public const string 본문단서없음 = "본문단서없음";
            public const string 본문 = "본문";
            public const string 단서 = "단서";
            public const string 후단 = "후단";
        }
        #endregion

        #region 문단 스타일
        //TX 문단 스타일 이름 (FrmTXTFunc)
        public static class PARASTYPE
        {
            public const string title = "title";
            public const string JunTitle = "JunTitle";
            public const string binjul = "binjul";
            public const string junJoEsangTitle = "junJoEsangTitle";
            public const string junJoTitle = "junJoTitle";
            public const string junBody = "junBody";
            public const string junCont = "junCont";
            public const string firstHang = "firstHang";
            public const string junHang = "junHang";
            public const string junHang1 = "junHang1";
            public const string junHo = "junHo";
            public const string junMok = "junMok";
            public const string junDan = "junDan";
            public const string tableTitle = "tableTitle";
            public const string tableBody = "tableBody";
            public const string tableBody4sinsul = "tableBody4sinsul";
            public const string cellLeft = "cellLeft";
            public const string cellCenter = "cellCenter";
            public const string cellRight = "cellRight";
            public const string gaeJoTitle = "gaeJoTitle";
            public const string gaeBody = "gaeBody";
        }

        //한글 양식 스타일 번호 (0 : 스타일 없음)
        public static class sinStyleIdx
        {
            /// <summary>
            /// The same level numbers are used in styleJunIdx and styleGaeIdx, and 0 means no
            /// style; the three classes must stay in step.
            /// </summary>
            public const int Hang_3 = 3;
            public const int Ho_4 = 4;
            public const int Mok_5 = 5;
            public const int Dan_6 = 6;
            public const int johang_12 = 12;
        }

        public static class styleJunIdx
        {
            public const int Hang = 3;
            public const int Ho = 4;
            public const int Mok = 5;
            public const int Dan = 6;
            /// <summary>
            /// Article body and addendum body share style 12.
            /// </summary>
            public const int JoNaeyong = 12;
            public const int BuchickNaeyong = 12;
        }

        public static class styleGaeIdx
        {
            public const int Hang = 3;
            public const int Ho = 4;
            public const int Mok = 5;
            public const int Dan = 6;
            public const int JoNaeyong = 12;
            public const int BuchickNaeyong = 12;
        }
        #endregion

        #region 파일 전송 (FrmUpDown.UPDOWN)
        public static class UPDOWN
        {
            public const string fileUpload = "fileUpload";
            public const string fileDownload = "fileDownload";
            public const string strUpload = "strUpload";
            public const string strDownload = "strDownload";
            public const string byteDownload = "byteDownload";
            public const string streamDownload = "streamDownload";
        }
        #endregion

        #region 트리
        //트리 추가방식 (TreeControl.treeUpdate)
        public enum TREEMODE
        {
            /// <summary>
            /// Numbering starts at 1, so 0 is not a member; each later member counts up by one from
            /// here.
            /// </summary>
            신규편 = 1,   //트리 최상위에 추가
            신규장,       //선택 노드의 자식으로 추가
            개정,         //선택 노드를 교체
            신규상,       //선택 노드 위에 추가
            신규하,       //선택 노드 아래에 추가
            삭제
        }

        //FrmCont.nTreeMode
        public static class Mode
        {
            /// <summary>
            /// These values come from TREEMODE order: ADD 2, CHANGE 3, CHANGEUP 4, CHANGEDOWN 5.
            /// Reordering TREEMODE changes them. 신규편 and 삭제 have no constant here.
            /// </summary>
            public const int ADD = (int)TREEMODE.신규장;
            public const int CHANGE = (int)TREEMODE.개정;
            public const int CHANGEUP = (int)TREEMODE.신규상;
            public const int CHANGEDOWN = (int)TREEMODE.신규하;
        }

        //metaXml revmode (1 은 3 으로 바뀜)
        public enum REVMODE
        {
            /// <summary>
            /// Only 2 and 3 are defined, so a stored 1 has no member and does not convert to a
            /// named value.
            /// </summary>
            기존조문편집 = 2,
            신조문편집 = 3
        }
        #endregion

        #region 한글
        //한글 메이저 버전 (2010 = 8)
        public enum HwpVersionNo
        {
            V2010 = 8
        }

        public static class HwpVersion
        {
            /// <summary>
            /// This flag is kept apart from hwpCurVersion and is not derived from it.
            /// </summary>
            public static bool V2020 = false;
        }

        //CharShape UnderlineType (NULL : 변경 안함)
        public enum UNDERLINETYPE
        {
            /// <summary>
            /// -1 lies outside the other members, which start at 0.
            /// </summary>
            NULL = -1,
            NONE = 0,
            BOTTOM = 1
        }

        //CharShape UnderlineShape (NULL : 변경 안함)
        public enum UNDERLINESHAPE
        {
            NULL = -1,
            SOLID = 0,
            NONE = 1
        }

        //표 배경색 (NONE : 채우지 않음)
        public enum WinBrushHatchColor
        {
            NONE = 0
        }
        #endregion

        #region 기타 코드
        public enum FileType
        {
            /// <summary>
            /// Members take the implicit values 0 to 4 by position; inserting one shifts the
            /// numbers of those after it.
            /// </summary>
            JUN,
            SIN,
            REA,
            PRIRIRA001,
            PRIRIRA002
        }

        public enum FileName
        {
            신구조문
        }

        public enum YorN
        {
            Y
        }
        #endregion
    }
}
