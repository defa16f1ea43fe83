/*
 * Shows an approval form inside a word-processor automation window hosted in a panel, and sends
 * the result back to a server. On Load, getInfoFromMetaXmls reads clsDef.metaXml into fields: the
 * mode in _sGbn, whether the gianjainfo or appinfo section was used, the user's sabun, and the
 * upload URL. load_MELVORIX then opens the form, fills its named fields and attachment list, and
 * works out which sign and date cells belong to the user. The approve button must run before
 * submit, because it sets BSign. Submit or reject saves the document to a temp file, uploads it
 * with metaXml as a multipart post, and closes the form.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;

namespace AlveLix
{
    public partial class FrmGian : Form
    {
        /// <summary>
        /// Automation wrapper for the visible window hosted in panelEx_hwp. It is created or
        /// recreated by hwp_hwp1, and every approve, submit and reject call works through
        /// hwp1.axHwpCtrl1_auto.
        /// </summary>
        clsWin.hwpAuto hwp1;
        /// <summary>
        /// Second automation instance, opened in load_MELVORIX. The form copies the sayu and juyo
        /// fields from the REA document in this instance.
        /// </summary>
        HwpObjectLib.IHwpObject axHwpCtrl2_auto;

        /// <summary>
        /// Set only after buttonItem_승인_auto has written the signature; buttonItem_상신new_Click
        /// refuses to submit while it is false.
        /// </summary>
        bool BSign = false;
        clsCommon cComm = new clsCommon();
        clsDef cDef = new clsDef();
        clsCommon.userFile _hwpFile = new clsCommon.userFile();
        FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();
        FrmTXTFunc _fTXTfunc = new FrmTXTFunc();

        /// <summary>
        /// Becomes false when metaXml has no gianjainfo node and appinfo is used instead; this
        /// switches cell prefixes, button texts and edit rights throughout the form.
        /// </summary>
        bool _bGianjaInfo = true;
        /// <summary>
        /// Upload target that receives the saved document and metaXml in buttonItem_상신new_Click and
        /// buttonItem_reject_auto.
        /// </summary>
        string _sGianurl = string.Empty;
        string _sUrl1 = string.Empty;//변환전 원본 첨부파일경로
        string _sUrl2 = string.Empty;//변환후 첨부파일경로
        /// <summary>
        /// Mode read from the gbn attribute. "accept" under appinfo is turned into "sangsin";
        /// "filesave" and "sangsin" change which buttons show and which fields are filled.
        /// </summary>
        string _sGbn = string.Empty;
        string _sImage = string.Empty;
        /// <summary>
        /// Name of the form cell for this user's signature, such as "s2" or "as2". load_MELVORIX
        /// builds it from the position of the matching sabun node; _sDtCell is built the same way
        /// with "d".
        /// </summary>
        string _sSignCell = string.Empty;
        string _sDtCell = string.Empty;
        string _sSabun = string.Empty;
        string _sName = string.Empty;
        string _sDocno = string.Empty;
        string _sDeptName = string.Empty;
        /// <summary>
        /// Font name applied to the text written into form cells; the signature text uses its own
        /// font.
        /// </summary>
        string _sFont = "한컴돋움";
        /// <summary>
        /// Temp folder under clsDef.velvetixDrive; the constructor fills it and
        /// listViewItemAddProcess creates it before files are added.
        /// </summary>
        string _sTempFolder = string.Empty;

        string _Filter = "모든파일(*.*)|*.*";
        /// <summary>
        /// '$'-separated list of blocked extensions that NotupLoad splits; the last entry has no
        /// trailing separator, so the split still yields ".java".
        /// </summary>
        string _notUpload = ".jsp$.asp$.xml$.js$.aspx$.html$.java";        
        /// <summary>
        /// Allowed extensions for canUpLoad, compared against the lowercased extension of each
        /// picked or dropped file.
        /// </summary>
        string[] _saExt = new string[] { ".hwp", ".hwpx", ".pdf",".doc",".docx",".ppt",".pptx",".xls",".xlsx" };
        /// <summary>
        /// ProcessFile rejects a file whose length is equal to or above this value, so the largest
        /// accepted file is 20971519 bytes.
        /// </summary>
        int _Fsize = 20971520;//≒20 MB(5242880 x 4 = 20971520)
        

        /// <summary>
        /// 
        /// </summary>
        public FrmGian()
        {
            cComm.LogWrite(" - 015 - FrmGian ");
            InitializeComponent();

            // With a drive value of "D:" the folder becomes D:\mten\fileuploadTmp; the verbatim
            // string keeps the backslashes literal.
            _sTempFolder = string.Format(@"{0}\mten\fileuploadTmp", clsDef.velvetixDrive);
            cComm.LogWrite(" - 016 - ");
        }

        private void FrmGian_Load(object sender, EventArgs e)
        {
            // Must run first, because every step below reads the _sGbn and _bGianjaInfo values it
            // sets.
            getInfoFromMetaXmls();

            if(clsWin.hwpAutomation)
            {
                sliderItem1.Visible = false;
            }


            // Any mode other than sangsin is a review step, so reject and approve show and the
            // submit button reads as a completion button.
            if (_sGbn!="sangsin")
            {
                buttonItem_reject.Visible = true;
                buttonItem_ok.Text = "승인";
                buttonItem_승인.Visible = true;
                buttonItem_상신new.Visible = true;
                buttonItem_상신new.Text = "완료";
            }
            else
            {
                buttonItem_reject.Visible = false;
            }
            // When appinfo is used and the mode is sangsin (including an accept mapped to it), the
            // submit button keeps its submit label.
            if (!_bGianjaInfo && _sGbn == "sangsin")
            {
                buttonItem_ok.Text = "접수";
                buttonItem_상신new.Text = "상신";

                buttonItem_승인.Visible = true;
                buttonItem_상신new.Visible = true;
            }
            // buttonItem_ok is hidden in every mode, whatever text the branches above gave it.
            buttonItem_ok.Visible = false;

            listViewInit();

            // TopMost is turned off here and on again in FrmGian_Shown, after the window is
            // maximised and shown.
            WindowState = FormWindowState.Maximized;
            TopMost = false;

            _frmHwpFunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);

            // The form is only loaded through automation for this site or when the notebook flag
            // is set; otherwise the panel stays empty.
            if (clsDef.site == clsDef.SiteList.MELVORIX || clsDef.SiYounNoteBook)
                load_MELVORIX();
        }

        private void getInfoFromMetaXmls()
        {
            try
            {
                // Parses the shared metaXml string; changes to dr are written back only where
                // clsDef.metaXml is reassigned.
                clsCommon.doc_root dr = cComm.getDocRoot(clsDef.metaXml);

                XmlNode node = dr.root.SelectSingleNode(clsDef.descendant + "fileinfo");
                if (node != null)
                {
                    string sDBId = node.GetAttVal("dbid", "");
                    if (sDBId != string.Empty)
                    {
                        // Single quotes in the id are doubled so the value stays inside the quoted
                        // SQL literal.
                        string _sql = string.Format("select PARAM,DID as ID from TB_LM_ALLDOWN where DID = '{0}' ", (sDBId ?? string.Empty).Replace("'", "''"));
                        var txt = cComm.getDataFromDB(_sql, sDBId, "PARAM");
                        // Replaces the fileinfo children with the PARAM text from the database and
                        // stores the expanded XML back. Later readers, such as fillListView and
                        // load_MELVORIX, then see the expanded data.
                        node.InnerXml = txt;
                        clsDef.metaXml = dr.xmlstr();
                    }
                }

                node = dr.root.SelectSingleNode(clsDef.descendant + "attachfile");
                // url1 is the path of the unconverted original attachments; buttonX_view_Click and
                // submit use it to download server files.
                if (node != null) _sUrl1 = cComm.getNodeAttVal(node, "url1"); else { clsCommon.WMsg("파일경로를 찾을수 없습니다.", "getInfoFromMetaXmls"); Application.Exit(); }
                if (node != null) _sUrl2 = cComm.getNodeAttVal(node, "url2"); else { clsCommon.WMsg("파일경로를 찾을수 없습니다.\r" + clsDef.metaXml, "getInfoFromMetaXmls"); Application.Exit(); }

                node = dr.root.SelectSingleNode(clsDef.descendant + "gianjainfo");
                // Falls back to appinfo and records that fallback in _bGianjaInfo, which later
                // selects "appja" nodes and the "a" cell prefix.
                if (node == null) { _bGianjaInfo = false; node = dr.root.SelectSingleNode(clsDef.descendant + "appinfo"); }
                if (node != null)
                {
                    _sGbn = cComm.getNodeAttVal(node, "gbn");

                    // Under appinfo, accept is handled exactly like sangsin from here on.
                    if (!_bGianjaInfo && _sGbn == "accept") _sGbn = "sangsin";

                    _sSabun = cComm.getNodeAttVal(node, "sabun");
                    _sGianurl = cComm.getNodeAttVal(node, "gianurl");
                    _sDocno = cComm.getNodeAttVal(node, "docno");
                    _sDeptName = cComm.getNodeAttVal(node, "deptname");
                }
                else { clsCommon.WMsg("metaXml 데이터가 잘못되었습니다.\r" + clsDef.metaXml, "getInfoFromMetaXmls"); Application.Exit(); }
            }
            catch (Exception e) { clsCommon.WMsg(e.ToString() + "\r" + clsDef.metaXml, "getInfoFromMetaXmls"); Application.Exit(); }

        }

        private void listViewInit()
        {      
            // Splits the width minus 20 pixels in eighths, giving 1:1:5:1. With the designer width
            // of 799, col_W is 779, giving 97, 97, 486 and 97; integer division leaves a pixel or
            // two unused.
            int col_W = listView.Width - 20;
            int col_1 = col_W / 8;//fileId
            int col_2 = col_W / 8;//서버파일 이름
            int col_3 = col_W * 5 / 8;//PC파일 이름
            int col_4 = col_W / 8;//크기

            listView.View = View.Details;

            // The column order matters: index 0 is the file id ("0" for local files), 1 the server
            // file name, 2 the local or pc file name, and 3 the size. The view, delete and submit
            // handlers index these subitems directly.
            listView.Columns.Add("fileId", col_1, HorizontalAlignment.Left);
            listView.Columns.Add("서버파일 이름", col_2, HorizontalAlignment.Left);
            listView.Columns.Add("       PC파일 이름", col_3, HorizontalAlignment.Left);
            listView.Columns.Add("크기  ", col_4, HorizontalAlignment.Right);

            listView.CheckBoxes = false;
            listView.SmallImageList = imageList;
            listView.FullRowSelect = true;
            listView.HideSelection = false;
            listView.Scrollable = true;
            listView.MultiSelect = true;
            // Allows files to be dropped onto the list; listView_DragOver and listView_DragDrop
            // handle the drop.
            listView.AllowDrop = true;
        }

        private void load_MELVORIX()
        {
            if (clsWin.hwpAutomation)
            {
                // The hosted window is created before the second instance, and the form is loaded
                // into the hosted one.
                hwp_hwp1();
                axHwpCtrl2_auto = clsWin.initHwp(0);
                load_MELVORIX(hwp1.axHwpCtrl1_auto, axHwpCtrl2_auto);    
            }
        }

        private void load_MELVORIX(HwpObjectLib.IHwpObject axHwpCtrl1, HwpObjectLib.IHwpObject axHwpCtrl2)
        {
            try
            {                
                // The file buttons start disabled; only the submit path with gianjainfo turns them
                // back on.
                buttonX_add.Enabled = false;
                buttonX_del.Enabled = false;
                buttonX_view.Enabled = false;

                // Only the GIANFORM attachment gets the field-filling steps below; other codes
                // skip straight to the edit-mode rules.
                if (clsDef.attachfilecd == "GIANFORM") //법령안 기안양식은 별도 처리
                {
                    if (_frmHwpFunc.openServerHwpByURL(clsDef.attachfile, axHwpCtrl1, _sUrl1))
                    {
                        // DoEvents lets the automation window and the form repaint between steps.
                        Application.DoEvents();

                        clsCommon.pos _pos;

                        //문서번호 삽입
                        if (_sDocno != "")
                        {
                            // Clears the docno cell by selecting and deleting it, then appends the
                            // number. The number is styled and aligned through the position
                            // returned by hwpAppendText.
                            axHwpCtrl1.MoveToField("docno", false, false, false);
                            axHwpCtrl1.Run("TableCellBlock");  // 블록 선택 
                            axHwpCtrl1.Run("TableCellBlockExtend");  // 셀 블록 확장 
                            axHwpCtrl1.Run("TableDeleteCell");  // 셀 지우기 
                            axHwpCtrl1.Run("Cancel");
                            _pos = _frmHwpFunc.hwpAppendText(axHwpCtrl1, _sDocno);
                            _frmHwpFunc.hwpSelectText(axHwpCtrl1, _pos);
                            _frmHwpFunc.hwpCharShape(axHwpCtrl1, _sFont, 1100, false);
                            _frmHwpFunc.hwpAlign(axHwpCtrl1, 1, _pos);
                            _frmHwpFunc.hwpCancel(axHwpCtrl1);
                            Application.DoEvents();
                        }
                        Application.DoEvents();
                        
                        //기안상신인경우에만 출력
                        if (_bGianjaInfo && _sGbn=="sangsin")
                        {
                            buttonX_add.Enabled = true;
                            buttonX_del.Enabled = true;
                            buttonX_view.Enabled = true;

                            //제출처
                            string _sDeptCell = string.Format("{0}", clsDef.BookInfo.lawTitle);
                            _pos = axHwpCtrl1.InsertCellText("title", _sDeptCell);
                            _frmHwpFunc.hwpSelectText(axHwpCtrl1, _pos);
                            _frmHwpFunc.hwpCharShape(axHwpCtrl1, _sFont, 1100, true);
                            _frmHwpFunc.hwpAlign(axHwpCtrl1, 1, _pos);
                            _frmHwpFunc.hwpCancel(axHwpCtrl1);
                            Application.DoEvents();
    
                            //기안일시
                            string _sGianDt = cComm.GetSysDate();
                            _pos = axHwpCtrl1.InsertCellText("giandt", _sGianDt);
                            _frmHwpFunc.hwpSelectText(axHwpCtrl1, _pos);
                            _frmHwpFunc.hwpCharShape(axHwpCtrl1, _sFont, 1100, false);
                            _frmHwpFunc.hwpAlign(axHwpCtrl1, 1, _pos);
                            _frmHwpFunc.hwpCancel(axHwpCtrl1);
                            Application.DoEvents();
    
                            //부서명
                            _pos = axHwpCtrl1.InsertCellText("deptname", _sDeptName);
                            _frmHwpFunc.hwpSelectText(axHwpCtrl1, _pos);
                            _frmHwpFunc.hwpCharShape(axHwpCtrl1, _sFont, 1100, false);
                            _frmHwpFunc.hwpAlign(axHwpCtrl1, 1, _pos);
                            _frmHwpFunc.hwpCancel(axHwpCtrl1);
                            Application.DoEvents();

                            string _sFileCd = "REA";
                            // Asks for the server name of the REA file for this state history id;
                            // an empty result skips the copy.
                            string fileName = cComm.getServerFileName(clsDef.BookInfo.stateHistoryId, "", _sFileCd, false);

                            if (fileName != "")
                            {
                                create_axHwpCtrl2();

                                fileName = cComm.getConfig("FilePath") + fileName;
                                // The config FilePath is prefixed to the server name, and the sayu
                                // and juyo fields are each copied only when they exist in the
                                // source document.
                                if (axHwpCtrl2.Open(fileName))
                                {
                                    if (axHwpCtrl2.MoveToField("sayu", false, false, false))
                                    {
                                        axHwpCtrl2.Run("SelectAll");
                                        axHwpCtrl2.Run("Copy");

                                        axHwpCtrl1.MoveToField("sayu", false, false, false);
                                        axHwpCtrl1.Run("Paste");
                                    }

                                    if (axHwpCtrl2.MoveToField("juyo", false, false, false))
                                    {
                                        axHwpCtrl2.Run("SelectAll");
                                        axHwpCtrl2.Run("Copy");

                                        axHwpCtrl1.MoveToField("juyo", false, false, false);
                                        axHwpCtrl1.Run("Paste");
                                        Application.DoEvents();
                                    }
                                }

                            }
                        }

                        // Lists the file nodes from metaXml; these rows have a non-zero file id
                        // and no size.
                        fillListView();

                        clsCommon.doc_root dr = cComm.getDocRoot(clsDef.metaXml);

                        // gianja nodes go with the default empty cell prefix and appja nodes with
                        // "a". For example, the third appja node gives cells aj3, as3 and ad3.
                        string giansource = "gianja";
                        string giansource2 = string.Empty;
                        if (!_bGianjaInfo)
                        {
                            giansource = "appja";
                            giansource2 = "a";
                        }

                        XmlNodeList nodes = dr.root.SelectNodes(clsDef.descendant + giansource);
                        // k is 1-based and counts every node, not only matches, so the cell number
                        // equals the node's position in the approval line.
                        int k = 0;

                        foreach (XmlNode node in nodes)
                        {
                            k++;

                            // The node with the user's sabun sets the name and the sign and date
                            // cells used by approve and reject. If several nodes match, the last
                            // one wins.
                            if (cComm.getNodeAttVal(node, "sabun") == _sSabun)
                            {
                                _sName = cComm.getNodeAttVal(node, "name");
                                _sSignCell = giansource2 + "s" + k.ToString();
                                _sDtCell = giansource2 + "d" + k.ToString();
                            }
                            // In sangsin mode every member's job title is written into its j cell.
                            if (_sGbn == "sangsin")
                            {
                                _pos = axHwpCtrl1.InsertCellText(giansource2 + "j" + k.ToString(), cComm.getNodeAttVal(node, "jikchack"));
                                _frmHwpFunc.hwpSelectText(axHwpCtrl1, _pos);
                                _frmHwpFunc.hwpCharShape(axHwpCtrl1, _sFont, 1100, false);
                                _frmHwpFunc.hwpAlign(axHwpCtrl1, 3, _pos);
                                _frmHwpFunc.hwpCancel(axHwpCtrl1);
                            }
                        }
                    }
                    else clsCommon.WMsg(string.Format("서버에저장된 {0}\r파일이 없습니다.", clsDef.attachfile), clsDef.attachfile);
                }
                // When appinfo is used, both this block and the next run, so EditMode ends at 1
                // before the attachfilemode check below.
                if (!_bGianjaInfo)
                {
                    buttonX_add.Enabled = false;
                    buttonX_del.Enabled = false;
                    axHwpCtrl1.EditMode = 0;
                }
                if (!_bGianjaInfo || _sGbn != "sangsin")
                {
                    buttonX_add.Enabled = false;
                    buttonX_del.Enabled = false;
                    axHwpCtrl1.EditMode = 1;
                }
                
                //결재연동프로그램에서의 처리
                if (clsDef.attachfilemode == "0") //보기
                {
                    buttonItem_ok.Enabled = false;
                    buttonItem_승인.Visible = false;
                    buttonItem_상신new.Visible = false;
                    axHwpCtrl1.EditMode = 0;
                }
                else if (clsDef.attachfilemode == "1") //편집
                {
                    axHwpCtrl1.EditMode = 1;
                }                
                
                buttonX_view.Enabled = true;

                // filesave hides every action button; the save label is set on the hidden buttons
                // too.
                if (_sGbn == "filesave")
                {
                    buttonItem_ok.Enabled = true;
                    buttonItem_ok.Text = "기안저장";
                    buttonItem_승인.Visible = false;
                    buttonItem_상신new.Visible = false;

                    buttonItem_상신new.Text = "기안저장";
                    buttonItem_reject.Visible = false;
                    buttonItem_ok.Visible = false;
                }
            }
            catch (Exception ex) { clsCommon.WMsg(ex); }
        }

        private string getFileList()
        {
            // Sends a GET to the fileProc config URL with a single query value and returns the
            // trimmed body. On an exception it shows a message and returns an empty string.
            string sUrl = cComm.getConfig("fileProc");
            string data = string.Empty;

            try
            {
                ServicePoint sp = ServicePointManager.FindServicePoint(new Uri(sUrl));
                sp.Expect100Continue = false;

                WebClient wc = new WebClient();
                wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                wc.QueryString["xxxx"] = "xxxx";

                wc.Encoding = Encoding.UTF8;
                Stream data1 = wc.OpenRead(sUrl);
                // The body is read with the system default encoding, whatever wc.Encoding is set
                // to.
                StreamReader reader = new StreamReader(data1, Encoding.Default);
                data = reader.ReadToEnd();
            }
            catch (Exception er) { string s = sUrl + " getFileList 에러\n" + er.ToString(); clsCommon.WMsg(er); }
            if (data == null) data = string.Empty;

            return data.Trim();
        }

        private void fillListView(string FileList)
        {
            // Takes a '/'-separated list of file ids; empty pieces, such as the one after a
            // trailing '/', are skipped. Each row gets only an id and a "0" server column.
            string[] saDat = FileList.Split('/');
            foreach (string sDataLine in saDat)
            {
                if (sDataLine.Equals(""))
                {
                    continue;
                }

                ListViewItem item = new ListViewItem(sDataLine, 0);//file id
                item.SubItems.Add("0");//server file

                listView.Items.Add(item);
            }
        }

        private void fillListView()
        {
            try
            {
                // Reads fileid, serverfile and pcfile attributes, so these rows have three columns
                // and no size column.
                clsCommon.doc_root dr = cComm.getDocRoot(clsDef.metaXml);

                XmlNodeList nodes = dr.root.SelectNodes(clsDef.descendant + "file");

                foreach (XmlNode node in nodes)
                {
                    ListViewItem item = new ListViewItem(cComm.getNodeAttVal(node, "fileid"), 0);//file id
                    item.SubItems.Add(cComm.getNodeAttVal(node, "serverfile"));
                    item.SubItems.Add(cComm.getNodeAttVal(node, "pcfile"));

                    listView.Items.Add(item);
                }

            }
            catch (Exception e) { clsCommon.WMsg(e.ToString() + "\r" + clsDef.metaXml, "getValueFromMetaXml"); Application.Exit(); }
        }

        private void FrmGian_Shown(object sender, EventArgs e)
        {
            // Approve is available in every mode except filesave; TopMost is raised once the form
            // is on screen.
            if (_sGbn != "filesave")
            {
                buttonItem_승인.Enabled = true;
            }
            else
            {
                buttonItem_승인.Enabled = false;
            }
            TopMost = true;
        }

        private void buttonItem_ok_Click(object sender, EventArgs e)
        {

        }

        private void buttonItem_승인_Click(object sender, EventArgs e)
        {

            // Before writing into the window, checks that the hosted process is still alive,
            // because a closed window leaves hwp1 pointing at a dead process.
            if (clsWin.hwpAutomation)
            {
                if (hwp1 == null || clsWin.axHwpCtrl1_auto_isNull(hwp1.processId))
                {
                    clsCommon.WMsg("한글창이 닫혔습니다.\r프로그램 종료후 다시시작하세요.", "buttonItem_승인_Click");
                    return;
                }
                buttonItem_승인_auto(hwp1.axHwpCtrl1_auto);
            }
        }

        /// <summary>
        /// Writes the user's name into _sSignCell and the date into _sDtCell, then sets BSign. Both
        /// cell names come from load_MELVORIX, so approval depends on the user's sabun having
        /// matched a node.
        /// </summary>
        private void buttonItem_승인_auto(HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            try
            {
                if (_sGbn != "filesave")
                {
                    clsCommon.pos _pos = axHwpCtrl1.InsertCellText(_sSignCell, _sName);
                    _frmHwpFunc.hwpSelectText(axHwpCtrl1, _pos);
                    _frmHwpFunc.hwpCharShape(axHwpCtrl1, "(한)흘림체A", 1100, false);
                    _frmHwpFunc.hwpAlign(axHwpCtrl1, 3, _pos);
                    _frmHwpFunc.hwpCancel(axHwpCtrl1);
                    Application.DoEvents();

                    // Drops the first two characters of the system date text before it goes into
                    // the date cell.
                    string _sDate = cComm.GetSysDate().Substring(2); //년도2자리만

                    _pos = axHwpCtrl1.InsertCellText(_sDtCell, _sDate);
                    _frmHwpFunc.hwpSelectText(axHwpCtrl1, _pos);
                    Application.DoEvents();
                    _frmHwpFunc.hwpCharShape(axHwpCtrl1, _sFont, 1100, false);
                    _frmHwpFunc.hwpAlign(axHwpCtrl1, 3, _pos);
                    _frmHwpFunc.hwpCancel(axHwpCtrl1);
                    Application.DoEvents();

                    // After the signature is placed, asks the user to check that it appears in the
                    // approval cell.
                    clsCommon.WMsg("결재란에 서명이 들어갔는지 확인해 주세요!\r\r서명이 입력 안된 경우 관리자에게 연락 부탁 드립니다.", "서명확인");

                    BSign = true;

                }
            }
            catch (Exception ex) { clsCommon.WMsg(ex); }
        }

        private void buttonItem_상신new_Click(object sender, EventArgs e)
        {
            try
            {
                // Submission is blocked until the approve step has set BSign.
                if (!BSign) { clsCommon.WMsg("승인 후 작업 해 주세요!"); return; }

                if (clsWin.hwpAutomation)
                {
                    if (clsWin.axHwpCtrl1_auto_isNull(hwp1.processId))
                    {
                        clsCommon.WMsg("한글창이 닫혔습니다.\r프로그램 종료후 다시시작하세요.", "buttonItem_상신new_Click");
                        return;
                    }
                }

                // Slot 0 is always the saved form; in drafter submit mode one slot is added per
                // list row. For example, two attachments give an array of 3.
                int iFileCnt = 1; //기안시 문서 1개 외 파일카운트

                if (_bGianjaInfo && _sGbn == "sangsin")
                    iFileCnt = listView.Items.Count + 1;

                string[] saFile = new string[iFileCnt];

                string sFile = string.Format(@"{0}\{1}", cComm.getConfig("TmpPath"), clsDef.attachfile);    //파일 저장경로 

                if (_bGianjaInfo && _sGbn == "sangsin")
                {
                    // Both branches build the same path, stateHistoryId plus "_gian.hwp" in
                    // TmpPath.
                    if (clsDef.HWPX && clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010)
                    {
                        sFile = string.Format(@"{0}\{1}_gian{2}", cComm.getConfig("TmpPath"), clsDef.BookInfo.stateHistoryId, ".hwp");
                    }
                    else
                    {
                        sFile = string.Format(@"{0}\{1}_gian{2}", cComm.getConfig("TmpPath"), clsDef.BookInfo.stateHistoryId, ".hwp");
                    }
                }

                if (clsWin.hwpAutomation)
                {
                    // Saves the edited form in HWP format to sFile before clearing the window, so
                    // the file on disk holds the signed version.
                    hwp1.axHwpCtrl1_auto.SaveAs(sFile, "HWP", "");
                    hwp1.axHwpCtrl1_auto.Clear("1");
                }

                saFile[0] = sFile;

                if (_bGianjaInfo && _sGbn == "sangsin")
                {
                    for (int i = 0; i < listView.Items.Count; i++)
                    {
                        // Column 2 holds the local path; items loaded from metaXml hold only the
                        // pcfile value, so their server file is downloaded first, as the view button does.
                        string strFileDir = listView.Items[i].SubItems[2].Text;
                        // A non-zero id marks a row loaded from metaXml; its server file is
                        // downloaded so a local path can be uploaded.
                        if (listView.Items[i].SubItems[0].Text != "0") strFileDir = cComm.fileDownLoadToUrlfilePc(listView.Items[i].SubItems[1].Text, _sUrl1);
                        saFile[i + 1] = strFileDir;
                    }
                }

                this.Cursor = Cursors.WaitCursor;
                // Sends every path in saFile plus the current metaXml as a multipart post to
                // _sGianurl, then closes the form.
                cComm.saveFilesByMultiPart4한글파일명(_sGianurl, saFile, "metaXml", clsDef.metaXml);
                this.Cursor = Cursors.Default;

                Close();

            }
            catch (Exception ex) { clsCommon.WMsg(ex); }
        }

        private void buttonItem_reject_Click(object sender, EventArgs e)
        {
            // Rejection needs the hosted window; without automation or hwp1 the click does
            // nothing.
            if (clsWin.hwpAutomation && hwp1 != null)
            {
                buttonItem_reject_auto(hwp1.axHwpCtrl1_auto);
            }

        }

        private void buttonItem_reject_auto(HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            try
            {

                // Signs the same sign and date cells as approval, then marks the XML section as
                // rejected before uploading.
                clsCommon.pos _pos = axHwpCtrl1.InsertCellText(_sSignCell, _sName);
                _frmHwpFunc.hwpSelectText(axHwpCtrl1, _pos);
                _frmHwpFunc.hwpCharShape(axHwpCtrl1, "(한)흘림체A", 1100, false);
                _frmHwpFunc.hwpAlign(axHwpCtrl1, 3, _pos);
                _frmHwpFunc.hwpCancel(axHwpCtrl1);
                Application.DoEvents();

                string _sDate = cComm.GetSysDate().Substring(2); //년도2자리만

                _pos = axHwpCtrl1.InsertCellText(_sDtCell, _sDate);
                _frmHwpFunc.hwpSelectText(axHwpCtrl1, _pos);
                _frmHwpFunc.hwpCharShape(axHwpCtrl1, _sFont, 1100, false);
                _frmHwpFunc.hwpAlign(axHwpCtrl1, 3, _pos);
                _frmHwpFunc.hwpCancel(axHwpCtrl1);
                Application.DoEvents();

                clsCommon.doc_root dr = cComm.getDocRoot(clsDef.metaXml);
                string giandetail = "appinfo";
                if (_bGianjaInfo) giandetail = "gianjainfo";

                // gbn="reject" is set on the section that was read at load, and that modified copy
                // is what gets sent. clsDef.metaXml itself keeps the old value.
                XmlNode node = dr.root.SelectSingleNode(clsDef.descendant + giandetail);
                if (node != null) cComm.setAttVal(node, "gbn", "reject");
                string xml = cComm.xmlDocToStr(dr.xdoc);

                // Only the form document is uploaded on reject; listed attachments are not sent.
                string sFile = string.Format(@"{0}\{1}", cComm.getConfig("TmpPath"), clsDef.attachfile);     //파일 저장경로 
                axHwpCtrl1.SaveAs(sFile, "HWP", "");
                axHwpCtrl1.Clear("1");

                string[] saFile = new string[] { sFile };
                this.Cursor = Cursors.WaitCursor;
                cComm.saveFilesByMultiPart4한글파일명(_sGianurl, saFile, "metaXml", xml);
                this.Cursor = Cursors.Default;

                Close();

            }
            catch (Exception ex) { clsCommon.WMsg(ex); }
        }

        private void buttonItem_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonItem_rea_Click(object sender, EventArgs e)
        {
            // The file code goes through the shared clsDef.filecd, set before the viewer is
            // created; the other three buttons differ only in this code.
            clsDef.filecd = "REA";
            FrmFileView mm = new FrmFileView();
            mm.progExit = false;
            mm.Show();
        }

        private void buttonItem_gae_Click(object sender, EventArgs e)
        {
            clsDef.filecd = "GAE";
            FrmFileView mm = new FrmFileView();
            mm.progExit = false;
            mm.Show();
        }

        private void buttonItem_sin_Click(object sender, EventArgs e)
        {
            clsDef.filecd = "SIN";
            FrmFileView mm = new FrmFileView();
            mm.progExit = false;
            mm.Show();
        }

        private void buttonItem_jun_Click(object sender, EventArgs e)
        {
            clsDef.filecd = "JUN";
            FrmFileView mm = new FrmFileView();
            mm.progExit = false;
            mm.Show();
        }

        private void buttonX_add_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            listViewFileAdd();
            this.Cursor = Cursors.Default;
        }

        private void listViewFileAdd()
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Multiselect = true;
            ofd.Filter = _Filter;
            ofd.FilterIndex = 1;

            // Checks each selected file separately against the allowed-extension list; rejected
            // ones show their extension and the rest are still added.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                foreach (string strFileDir in ofd.FileNames)
                {
                    if (canUpLoad(strFileDir))
                    {
                        this.Cursor = Cursors.WaitCursor;
                        listViewItemAddProcess(strFileDir);
                    }
                    else
                    {
                        FileInfo fi = new FileInfo(strFileDir);
                        clsCommon.WMsg(string.Format( "{0}확장자 파일은 업로드 할수 없습니다!", fi.Extension),fi.Extension);
                    }
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Returns true and shows a message when the extension is on the _notUpload blocklist,
        /// compared in lowercase.
        /// </summary>
        private bool NotupLoad(string filename)
        {
            bool bErr = false;

            FileInfo fi = new FileInfo(filename);
            string ext = fi.Extension.ToLower();

            string[] saExt = _notUpload.Split('$');

            for (int i = 0; i < saExt.Length; i++)
            {
                if (saExt[i].Equals(fi.Extension.ToLower()))
                {
                    bErr = true;
                    clsCommon.WMsg(fi.Extension + " 이 확장자의 파일은 업로드 할 수 없습니다!");
                    break;
                }
            }

            return bErr;
        }

        /// <summary>
        /// Returns true when the lowercased extension is in _saExt. For example, "Report.PDF" gives
        /// ".pdf" and passes; "notes.txt" or a name with no extension does not.
        /// </summary>
        private bool canUpLoad(string filename)
        {
            FileInfo fi = new FileInfo(filename);
            string ext = fi.Extension.ToLower();

            bool bErr = false;

            foreach (string sExt in _saExt)
            {
                if (sExt.Equals(fi.Extension.ToLower()))
                {
                    bErr = true;
                    break;
                }
            }
            return bErr;
        }

        private void listViewItemAddProcess(string strFileDir)
        {
            // Makes sure the temp folder exists before a file or folder is processed.
            createFolder(_sTempFolder);

            // A path that is a directory is walked with ProcessDirectory; a path that is neither a
            // file nor a directory is ignored.
            if (File.Exists(strFileDir))
            {
                ProcessFile(strFileDir);
            }
            else if (Directory.Exists(strFileDir))
            {
                ProcessDirectory(strFileDir);
            }
        }

        /// <summary>
        /// Returns the folder name, or an empty string if creating it throws.
        /// </summary>
        internal string createFolder(string folderName)
        {

            string sReturn = folderName;
            try
            {
                if (!Directory.Exists(sReturn))
                {
                    Directory.CreateDirectory(sReturn);
                }
            }
            catch
            {
                sReturn = "";
            }
            return sReturn;
        }

        /// <summary>
        /// Deletes the folder recursively and ignores any failure.
        /// </summary>
        internal void deleteFolder(string folderName)
        {
            try
            {
                string sReturn = folderName;
                if (Directory.Exists(sReturn))
                {
                    Directory.Delete(sReturn, true);
                }
            }
            catch
            {
            }
        }

        private void ProcessFile(string strFile)
        {
            FileInfo fi = new FileInfo(strFile);

            // The checks run in order: too large, then empty. The last branch covers the remaining
            // range from 1 to 20971519 bytes.
            if (fi.Length >= _Fsize)
            {
                string sLimitSize = fileSizeToConvert(_Fsize);
                clsCommon.WMsg("파일용량이 " + sLimitSize + " 를 초과할 수 없습니다!\r", "파일용량초과");
            }
            else if (fi.Length <= 0)
            {
                clsCommon.WMsg("파일용량이 0 byte 인 파일은 추가 할 수 없습니다!", "파일용량오류");
            }
            else if (fi.Length > 0 && fi.Length < _Fsize)
            {
                // Local files get id "0" and an empty server name. Submit and view use that id to
                // treat column 2 as a path already on this PC.
                ListViewItem item = new ListViewItem("0", 0);//file id
                item.SubItems.Add(string.Empty);
                item.SubItems.Add(fi.FullName);
                // Shows the size with thousands separators, such as 1234567 as "1,234,567" in a
                // culture that uses commas.
                item.SubItems.Add(string.Format("{0:#,###}", Convert.ToInt64(fi.Length.ToString())));
                listView.Items.Add(item);
            }
        }

        /// <summary>
        /// Picks the largest unit the size strictly exceeds. For example, 20971520 exceeds 1048576
        /// and shows as "20.0 MB", while exactly 1048576 falls to the KB branch as 1,024.0 KB.
        /// </summary>
        private string fileSizeToConvert(Int64 fileSize)
        {
            string sReturn = null;

            if (fileSize > 1073741824)
            {
                sReturn = string.Format("{0:n1}", fileSize / 1073741824f) + " GB";
            }
            else if (fileSize > 1048576)
            {
                sReturn = string.Format("{0:n1}", fileSize / 1048576f) + " MB";
            }
            else if (fileSize > 1024)
            {
                sReturn = string.Format("{0:n1}", fileSize / 1024f) + " KB";
            }
            else
            {
                sReturn = Convert.ToString(fileSize) + " Byte";
            }
            return sReturn;
        }

        /// <summary>
        /// Walks depth-first: each folder's files first, then each subfolder recursively, each file
        /// passing the size checks in ProcessFile.
        /// </summary>
        private void ProcessDirectory(string strDirectory)
        {
            string[] files = Directory.GetFiles(strDirectory);
            foreach (string file in files)
            {
                ProcessFile(file);
            }

            string[] directories = Directory.GetDirectories(strDirectory);
            foreach (string directory in directories)
            {
                ProcessDirectory(directory);
            }
        }

        private void buttonX_del_Click(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count <= 0)
            {
                clsCommon.WMsg("선택한 항목이 존재하지 않습니다.", "FileUpload");
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            listViewItemDelete();
            this.Cursor = Cursors.Default;
        }

        private void listViewItemDelete()
        {
            // Removes the selected rows from the last selected index down, so removing a row never
            // shifts the indices still waiting to be removed.
            for (int idx = listView.SelectedItems.Count - 1; 0 <= idx; idx--)
            {
                string fileid = listView.Items[listView.SelectedIndices[idx]].SubItems[0].Text;//file id


                listView.Items.RemoveAt(listView.SelectedIndices[idx]);
            }
        }

        /// <summary>
        /// Id "0" means a file that was never uploaded, so it returns true without a request.
        /// Otherwise it posts the id to fileProc and treats only a trimmed "false" reply or an
        /// exception as failure.
        /// </summary>
        private bool deleteFile(string fileid)
        {
            if (fileid == "0") return true;

            string txt = string.Empty;
            bool ret = true;


            string sUrl = cComm.getConfig("fileProc");

            try
            {
                ServicePoint sp = ServicePointManager.FindServicePoint(new Uri(sUrl));
                sp.Expect100Continue = false;

                WebClient wc = new WebClient();
                wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");

                wc.Encoding = Encoding.UTF8;

                NameValueCollection nvc = new NameValueCollection();
                nvc.Set("fileid", fileid);

                byte[] returnvalue = wc.UploadValues(sUrl, "POST", nvc);
                txt = System.Text.Encoding.ASCII.GetString(returnvalue);

                if (txt.Trim().Equals("false")) ret = false; else ret = true;
            }
            catch (Exception er) { ret = false; string s = sUrl + " deleteFile 에러\n" + er.ToString(); clsCommon.WMsg(s, "파일삭제"); }

            return ret;
        }

        private void buttonX_view_Click(object sender, EventArgs e)
        {
            try
            {
                if (listView.SelectedItems.Count <= 0)
                {
                    clsCommon.WMsg("선택한 항목이 존재하지 않습니다.", "파일보기");
                    return;
                }

                // Only the first selected row is opened; a server row is downloaded through _sUrl1
                // first, then opened with its associated application.
                string fileid = listView.Items[listView.SelectedIndices[0]].SubItems[0].Text;
                string strFileDir = listView.Items[listView.SelectedIndices[0]].SubItems[2].Text;


                if (fileid != "0") strFileDir = cComm.fileDownLoadToUrlfilePc(listView.Items[listView.SelectedIndices[0]].SubItems[1].Text, _sUrl1);

                Process.Start(strFileDir);
            }
            catch (Exception ex) { clsCommon.WMsg(ex); }

        }

        private void create_axHwpCtrl1()
        {
            if (clsWin.hwpAutomation)
            {
            }
        }

        private void create_axHwpCtrl2()
        {
            if (clsWin.hwpAutomation)
            {
            }
        }

        /// <summary>
        /// Reapplies the 1:1:5:1 split from listViewInit. Before listViewInit has added the
        /// columns, indexing them throws and the catch ignores it.
        /// </summary>
        private void listView_Resize(object sender, EventArgs e)
        {
            try
            {
                int col_W = listView.Width - 20;
                int col_1 = col_W / 8;//fileId
                int col_2 = col_W / 8;//서버파일 이름
                int col_3 = col_W * 5 / 8;//PC파일 이름
                int col_4 = col_W / 8;//크기

                listView.Columns[0].Width = col_1;
                listView.Columns[1].Width = col_2;
                listView.Columns[2].Width = col_3;
                listView.Columns[3].Width = col_4;
            }
            catch { }

        }

        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            // Data without a file list gives null and is ignored.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            if (files == null) return;

            for (int i = 0; i < files.Length; i++)
            {
                // A folder anywhere in the drop stops the loop; files earlier in the array have
                // already been added.
                if (Directory.Exists(files[i]))
                {
                    clsCommon.WMsg("폴더는 업로드 할 수 없습니다!");
                    return;
                }
                if (canUpLoad(files[i]))
                {
                    this.Cursor = Cursors.WaitCursor;
                    listViewItemAddProcess(files[i].ToString());
                }
                else
                {
                    FileInfo fi = new FileInfo(files[i]);
                    clsCommon.WMsg(string.Format("확장자가 {0} 인 파일은 업로드 할수 없습니다!", fi.Extension), fi.Extension);
                }
                this.Cursor = Cursors.Default;

            }
        }

        private void listView_DragOver(object sender, DragEventArgs e)
        {
            // Accepts any dragged data; listView_DragDrop filters for files.
            e.Effect = DragDropEffects.All;
        }

        private void sliderItem1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex) { clsCommon.WMsg(ex); }
        }

        private void buttonItem_prt_Click(object sender, EventArgs e)
        {
        }

        private void FrmGian_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void panelEx_hwp_Resize(object sender, EventArgs e)
        {
            // Keeps the hosted window sized to the panel when the panel resizes.
            clsWin.reSize2(hwp1, panelEx_hwp);
        }

        private void hwp_hwp1()
        {
            // Creates the hosted window only when none exists or its process has ended, then
            // embeds it in panelEx_hwp.
            if (hwp1 == null || clsWin.hwpAuto_isNull(hwp1.processId))
            {
                hwp1 = clsWin.hwpAuto_make();
                clsWin.moveHwpToPanel(hwp1, panelEx_hwp, true);
            }
        }

    }


}
