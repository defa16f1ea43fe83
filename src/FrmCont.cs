/*
 * Lets the user add or edit one structural node, such as an article-like element, a supplementary
 * provision or an attached item, in the law XML held by the parent FrmRe. On load, frmInit reads
 * the shared selection clsDef.selXmlNode and nTreeMode. It fills the kind combo for that node and
 * site, then prefills the boxes from the node's attributes (CHANGE) or from defaults and computed
 * numbers (ADD, CHANGEUP, CHANGEDOWN). The TextChanged and ValueChanged handlers copy the controls
 * into private fields, and saving reads only those fields. Save validates the input, gets IDs,
 * optionally uploads an attached file, then ContSave edits or inserts the node in a copy of the
 * law document, mirrors the change into the GLaw document, writes both back to the parent and
 * closes. SetParent must run before saving or looking up history, because those paths dereference
 * _frmRe.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace AlveLix
{
    public partial class FrmCont : Form
    {
        /// <summary>
        /// History popup, created once per FrmCont and reused: buttonX1_Click fills and shows it,
        /// and FrmCont_FormClosing hides it.
        /// </summary>
        Frmhistory _frm = new Frmhistory();

        /// <summary>
        /// Helper used for every attribute read, node lookup, ID request, file transfer and message
        /// in this form.
        /// </summary>
        private clsCommon cComm = new clsCommon();
        private clsDef cDef = new clsDef();

        /// <summary>
        /// Owning editor; getDate, ContSave, GLawAttrUpdate, insertGLaw and buttonX1_Click read its
        /// cLaw documents, and ContSave pushes the edited XML and the tree update back through it.
        /// </summary>
        FrmRe _frmRe;

        /// <summary>
        /// Nothing here checks for null, so the caller has to pass the parent before any save or
        /// history lookup.
        /// </summary>
        public void SetParent(FrmRe frmParent)
        {
            this._frmRe = frmParent;
        }

        /// <summary>
        /// Metadata of the attached file for 별-type and 부록 items. frmInit fills it from the
        /// selected node in CHANGE mode, buttonX2_저장_Click overwrites it before upload, and
        /// ContSave writes its fileid, serverfile and pcfilename into node attributes.
        /// </summary>
        clsCommon.userFile _byulFile = new clsCommon.userFile();

        #region 폼변수정의

        /// <summary>
        /// Compared against clsDef.Mode.ADD, CHANGE, CHANGEUP and CHANGEDOWN: it decides how
        /// frmInit prefills the boxes and whether ContSave edits the selected node or inserts a new
        /// one relative to it.
        /// </summary>
        int _nTreeMode = 0;

        /// <summary>
        /// Read as soon as the form loads, so the caller sets it before showing the form.
        /// </summary>
        public int nTreeMode
        {
            set { _nTreeMode = value; }

            get { return _nTreeMode; }
        }

        /// <summary>
        /// Local path of the file to upload; empty means no new file. It is set by the file dialog,
        /// by the FrmByul result, or in CHANGE mode by whatever fileDownLoadToPc returns. Any
        /// non-empty value sends the save through the upload branch.
        /// </summary>
        String _sNewByulFile = "";
        /// <summary>
        /// Element name for the chosen kind, taken from cComm.ENAME of the combo text, or "cont"
        /// for 내용; it picks the element ContSave creates and decides whether the 부칙 title logic
        /// runs.
        /// </summary>
        String _sContcd = string.Empty;
        /// <summary>
        /// Default "0" matches the TextChanged handlers, which store "0" for a blank box, so contno
        /// and contsubno attributes are never empty strings.
        /// </summary>
        String _sContno = "0";
        String _sContsubno = "0";
        /// <summary>
        /// Trimmed title, kept in step by textBoxX3_제목_TextChanged, including when the code itself
        /// sets the box text.
        /// </summary>
        String _sTitle = string.Empty;
        /// <summary>
        /// Revision numbers saved as startcha and endcha; _nStartcha keeps the last text that
        /// parsed as an integer.
        /// </summary>
        Int32 _nStartcha = 0;
        Int32 _nEndcha = 0;
        /// <summary>
        /// yyyy-MM-dd strings recomputed together by both date ValueChanged handlers.
        /// </summary>
        String _sPromuldt = string.Empty;
        String _sStartdt = string.Empty;
        String _sEnddt = string.Empty;
        /// <summary>
        /// Date string used for the revision tags: the promulgation date when clsDef.usePromuldtTag
        /// is set, otherwise the start date.
        /// </summary>
        String _sRevTagdt = string.Empty;

        #endregion
        public FrmCont()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All setup happens in frmInit, after InitializeComponent has built the controls.
        /// </summary>
        private void FrmCont_Load(object sender, EventArgs e)
        {
            frmInit();
        }

        /// <summary>
        /// Prepares the controls in a fixed order: hide the extra buttons, fill the kind combo, set
        /// the date pickers, fill the boxes for the mode, then build a 부칙 title. Filling the combo
        /// raises SelectedIndexChanged, which sets _sContcd, and the later checks depend on that
        /// value.
        /// </summary>
        private void frmInit()
        {
            // The history button is shown again only by makeBuchickTitle for 부칙, and the file
            // button only by fillContcd for kinds containing 별 or 부록.
            buttonX1.Visible = false;
            buttonX1_파일추가.Visible = false;
            labelX10_파일네임.Text = "";

            // Cleared first; only the CHANGE branch with an existing server file sets it again
            // during load.
            _sNewByulFile = string.Empty;
            // In ADD mode the combo lists the kinds allowed as children of the selected node. For
            // example, a selected "장" offers 절/관/조 with 절 preselected. A node name not in these
            // cases leaves the combo with no items.
            if (nTreeMode == clsDef.Mode.ADD)
            {
                switch (cComm.HNAME(clsDef.selXmlNode.Name))
                {
                    case "본문":
                        fillContcd("편/장/절/관/조");
                        break;
                    case "부칙목록":
                        fillContcd("부칙");
                        break;
                    case "별표목록":
                        // Attached items get a site-specific list, with 별표/별지서식/별첨 as the fallback
                        // for other sites.
                        if (clsDef.site == clsDef.SiteList.BRIDERIO) fillContcd("별표/별지서식/별지/별첨");
                        else if (clsDef.site == clsDef.SiteList.KR) fillContcd("별표/별지서식/별첨/붙임/부표/첨부");
                        else if (clsDef.site == clsDef.SiteList.ZENTENIA) fillContcd("별표/별지서식/별지서식 공/별첨/붙임");
                        else if (clsDef.site == clsDef.SiteList.SYBEBEX) fillContcd("별표/별지서식/별첨/별표서식");
                        else if (clsDef.site == clsDef.SiteList.BELDETEC) fillContcd("별표/별지서식/별첨/부록");
                        else fillContcd("별표/별지서식/별첨");
                        break;
                    case "편":
                        fillContcd("장/절/관/조");
                        break;
                    case "장":
                        fillContcd("절/관/조");
                        break;
                    case "절":
                        fillContcd("관/조");
                        break;
                    case "관":
                        fillContcd("조");
                        break;
                    case "부칙":
                        fillContcd("조");
                        break;

                }

            }
            else
            {
                // In the non-ADD modes the list comes from the selected node itself. A byul node
                // gets the site list and then selects its stored byulcd. Any other node gets a
                // one-item list holding its own kind.
                if (clsDef.selXmlNode.Name.Contains("byul"))
                {
                    if (clsDef.site == clsDef.SiteList.BRIDERIO) fillContcd("별표/별지서식/별지/별첨");
                    else if (clsDef.site == clsDef.SiteList.KR) fillContcd("별표/별지서식/별첨/붙임/부표/첨부");
                    else if (clsDef.site == clsDef.SiteList.ZENTENIA) fillContcd("별표/별지서식/별지서식 공/별첨/붙임");
                    else if (clsDef.site == clsDef.SiteList.SYBEBEX) fillContcd("별표/별지서식/별첨/별표서식");
                    else if (clsDef.site == clsDef.SiteList.BELDETEC) fillContcd("별표/별지서식/별첨/부록");
                    else fillContcd("별표/별지서식/별첨");

                    // Selecting the stored kind raises SelectedIndexChanged again, so _sContcd
                    // follows the node's byulcd and not the first list entry.
                    comboBoxEx1_구분.SelectedItem = cComm.getSelNodeAttVal("byulcd");
                }
                else
                    //구분의 이름이랑 선택된노드의 이름이랑 다를경우 다시한번 체크해줘야함.
                    fillContcd(cComm.HNAME(clsDef.selXmlNode.Name));

            }

            // Setting Value raises the ValueChanged handlers whenever the value changes, and those
            // handlers fill _sPromuldt, _sStartdt, _sRevTagdt and _sEnddt. DateTime.Parse throws
            // on an unparsable book date, and nothing catches it here.
            dateTimeInput1_시행일.Value = DateTime.Parse(clsDef.BookInfo.startDt);
            dateTimeInput2_종료일.Value = DateTime.Parse(clsDef.BookInfo.endDt);
            dateTimeInput3_공포일.Value = DateTime.Parse(clsDef.BookInfo.promulDt);


            // Each Text assignment below raises its TextChanged handler, so the private fields
            // equal the node's attributes even when the user edits nothing.
            if (nTreeMode == clsDef.Mode.CHANGE)
            {
                // The image box starts checked only for jo nodes whose img attribute is "Y".
                if (clsDef.selXmlNode.Name == clsDef.elem.jo && ExtensionMethods.GetAttVal(clsDef.selXmlNode, clsDef.attr.img, "") == "Y")
                {
                    checkBox1.Checked = true;
                }
                else
                {
                    checkBox1.Checked = false;
                }

                // When editing, the kind is locked except for byul nodes.
                if (clsDef.selXmlNode.Name != clsDef.elem.byul) comboBoxEx1_구분.Enabled = false;
                textBoxX1_번호.Text = cComm.getSelNodeAttVal("contno");
                textBoxX2_부속번호.Text = cComm.getSelNodeAttVal("contsubno");
                textBoxX3_제목.Text = cComm.getSelNodeAttVal("title");
                textBoxX4_시행차수.Text = cComm.getSelNodeAttVal("startcha");
                textBoxX5_종료차수.Text = cComm.getSelNodeAttVal("endcha");

                // _sContcd was set by the combo handler during fillContcd above, so this branch
                // depends on ENAME returning a name containing "byul" for attached kinds.
                if (_sContcd.Contains("byul"))
                {
                    labelX10_파일네임.Text = cComm.getSelNodeAttVal("pcfilename");
                    _byulFile.serverfile = cComm.getSelNodeAttVal("serverfilename");

                    // With no server file the metadata is blanked and the button offers adding a
                    // file, which leads buttonX1_파일추가_Click straight to the file dialog.
                    if (_byulFile.serverfile.Equals(""))
                    {
                        //Reset.
                        _byulFile.pcfilename = "";
                        _byulFile.fileid = "";
                        _byulFile.fileid = "";
                        _byulFile.filecd = "";
                        _byulFile.filetype = "";
                        _byulFile.bookid = "";
                        _byulFile.fullname = "";
                        _byulFile.contid = "";
                        _byulFile.bcontid = "";

                        buttonX1_파일추가.Text = "파일추가";
                    }
                    else
                    {
                        _byulFile.pcfilename = cComm.getSelNodeAttVal("pcfilename");
                        // The existing server file is fetched to the PC and its path is kept in
                        // _sNewByulFile, so saving without choosing a file still goes through the
                        // upload branch.
                        _sNewByulFile = cComm.fileDownLoadToPc(_byulFile.serverfile);
                        _byulFile.fileid = cComm.getSelNodeAttVal("fileid");

                        // A node without a fileid takes the server file name up to its last dot,
                        // for example "A123.hwp" gives "A123".
                        if (_byulFile.fileid == "")
                            _byulFile.fileid = _byulFile.serverfile.Substring(0, _byulFile.serverfile.LastIndexOf("."));
                        _byulFile.filecd = clsDef.selXmlNode.Name;
                        // The extension keeps its leading dot, such as ".hwp", because
                        // buttonX1_파일추가_Click compares against dotted values.
                        _byulFile.filetype = Path.GetExtension(_byulFile.serverfile);
                        _byulFile.bookid = clsDef.BookInfo.bookId;
                        _byulFile.fullname = _byulFile.pcfilename;
                        _byulFile.contid = cComm.getSelNodeAttVal("contid");
                        _byulFile.bcontid = cComm.getSelNodeAttVal("bcontid");

                        // The button text tells the user that a file is already attached.
                        buttonX1_파일추가.Text = "파일변경";
                    }
                }
            }
            else
            {
                // A new node starts empty, with the start revision set to the book's current
                // revCha and the end revision set to "9999".
                textBoxX1_번호.Text = "";
                textBoxX2_부속번호.Text = "";
                textBoxX3_제목.Text = "";
                textBoxX4_시행차수.Text = clsDef.BookInfo.revCha.ToString();
                textBoxX5_종료차수.Text = "9999";

                // Numbers are proposed only when the selected node is a pyun, jang, jeol, gwan or
                // jo element; for other kinds the boxes stay blank.
                if (clsDef.selXmlNode.Name.Equals(clsDef.elem.pyun) || clsDef.selXmlNode.Name.Equals(clsDef.elem.jang) || clsDef.selXmlNode.Name.Equals(clsDef.elem.jeol) || clsDef.selXmlNode.Name.Equals(clsDef.elem.gwan) || clsDef.selXmlNode.Name.Equals(clsDef.elem.jo))
                {
                    comboBoxEx1_구분.Enabled = false;

                    // The same selected node is looked up in clsLaw.dcLaw.root so its siblings and
                    // children can be read.
                    XmlNode node = cComm.findSelNode(clsLaw.dcLaw.root);
                    string nTempContno = string.Empty;
                    string nTempContsubno = string.Empty;

                    int nContSubNo = 0;

                    // Inserting after the selected node reuses its number and proposes the next
                    // sub-number. A blank or "0" sub-number counts as 1, so 제5조 gives 5 and 2, and
                    // 제5조의2 gives 5 and 3.
                    if (nTreeMode == clsDef.Mode.CHANGEDOWN)
                    {
                        if (clsDef.selXmlNode.Name != clsDef.elem.byul) comboBoxEx1_구분.Enabled = false;
                        nTempContno = cComm.getSelNodeAttVal("contno");
                        nTempContsubno = cComm.getSelNodeAttVal("contsubno");

                        if (nTempContsubno.Equals("") || nTempContsubno.Equals("0")) nTempContsubno = "1";

                        nContSubNo = Convert.ToInt32(nTempContsubno) + 1;
                    }
                    else if (nTreeMode == clsDef.Mode.CHANGEUP)
                    {
                        if (clsDef.selXmlNode.Name != clsDef.elem.byul) comboBoxEx1_구분.Enabled = false;
                        nTempContno = cComm.getNodeAttVal(node.PreviousSibling, clsDef.attr.contno);
                        nTempContsubno = cComm.getNodeAttVal(node.PreviousSibling, clsDef.attr.contsubno);

                        if (nTempContsubno.Equals("") || nTempContsubno.Equals("0")) nTempContsubno = "1";

                        nContSubNo = Convert.ToInt32(nTempContsubno) + 1;
                    }
                    else if (nTreeMode == clsDef.Mode.ADD)
                    {
                        comboBoxEx1_구분.Enabled = true;

                        if (node.LastChild != null)
                        {
                            XmlNode addnode = node.LastChild;

                            if (cComm.isJoEsangPyun(addnode.Name))
                            {
                                nTempContno = cComm.getNodeAttVal(addnode, clsDef.attr.contno);
                                nTempContsubno = "0";
                            }
                            else
                            {
                                nTempContno = "1";
                                nTempContsubno = "0";
                            }


                            if (nTempContsubno.Equals("") || nTempContsubno.Equals("0")) nTempContsubno = "1";

                            nContSubNo = Convert.ToInt32(nTempContsubno) + 1;

                            comboBoxEx1_구분.Text = cComm.HNAME(addnode.Name);
                        }
                    }


                    // When no branch assigned values, for example ADD on a node without children,
                    // the number box is left empty and the sub-number box shows "0".
                    textBoxX1_번호.Text = nTempContno;
                    textBoxX2_부속번호.Text = nContSubNo.ToString();
                }
            }
            // Runs last so the 부칙 title uses the final combo selection and the dates set above.
            makeBuchickTitle();
            textBoxX1_번호.Focus();
        }

        /// <summary>
        /// Handles only 부칙. It shows the history button, locks the number and kind, and builds the
        /// title from the combo text, the bracket constants in clsDef and a date in yyyy.MM.dd plus
        /// clsDef.tagJum format; each site has its own variant. CHANGE mode then unlocks the title
        /// and start revision, a placeholder date shows labelX11, and one site locks the title
        /// again. Any exception, such as an unparsable date string, is swallowed, and the title
        /// keeps whatever text it already had.
        /// </summary>
        private void makeBuchickTitle()
        {
            try
            {
                if (_sContcd.Equals(clsDef.elem.buchick))
                {
                    buttonX1.Visible = true;
                    textBoxX1_번호.Enabled = false;

                    comboBoxEx1_구분.Enabled = false;

                    // Most sites use _sRevTagdt. This one uses the promulgation date, and the next
                    // one uses clsDef.revTagDt with a fixed number text.
                    if (clsDef.site == clsDef.SiteList.PRIDENIX)
                        textBoxX3_제목.Text = string.Format("{0}{1}{2}{3}",
                                comboBoxEx1_구분.SelectedItem.ToString(), clsDef._sLeftParanth4buchick,
                                Convert.ToDateTime(_sPromuldt).ToString("yyyy.MM.dd" + clsDef.tagJum),
                                            clsDef._ssRightParanth4buchick);
                    else if (clsDef.site == clsDef.SiteList.GALNENO)
                        textBoxX3_제목.Text = string.Format("{0}{1}제0000-00호, {2}.{3}",
                                comboBoxEx1_구분.SelectedItem.ToString(), clsDef._sLeftParanth4buchick,
                                Convert.ToDateTime(clsDef.revTagDt).ToString("yyyy.MM.dd" + clsDef.tagJum),
                                            clsDef._ssRightParanth4buchick);
                    else if (clsDef.site == clsDef.SiteList.MELTERIX)
                    {
                        textBoxX3_제목.Text = string.Format("{0}{1}{2}{3}",
                                "부  칙", clsDef._sLeftParanth4buchick,
                                Convert.ToDateTime(_sRevTagdt).ToString("yyyy.MM.dd" + clsDef.tagJum),
                                            clsDef._ssRightParanth4buchick);
                        textBoxX3_제목.Enabled = false;
                    }
                    else if (clsDef.site == clsDef.SiteList.BRIDERIO)
                    {
                        textBoxX3_제목.Text =
                            comboBoxEx1_구분.SelectedItem.ToString();
                        textBoxX3_제목.Text = "부 칙";
                        textBoxX3_제목.Enabled = false;
                    }
                    else if (clsDef.site == clsDef.SiteList.BUD)
                        textBoxX3_제목.Text = string.Format("{0}{1}{2}{3}",
                                comboBoxEx1_구분.SelectedItem.ToString(), clsDef._sLeftParanth4buchick,
                                cComm.bulgiDt(Convert.ToDateTime(_sRevTagdt).ToString("yyyy.MM.dd" + clsDef.tagJum)),
                                            clsDef._ssRightParanth4buchick);
                    else if (clsDef.site == clsDef.SiteList.WON)
                        textBoxX3_제목.Text = string.Format("{0}{1}{2}{3}",
                                comboBoxEx1_구분.SelectedItem.ToString(), clsDef._sLeftParanth4buchick,
                                cComm.wonDt(Convert.ToDateTime(_sRevTagdt).ToString("yyyy.MM.dd" + clsDef.tagJum)),
                                            clsDef._ssRightParanth4buchick);
                    else if (clsDef.site == clsDef.SiteList.IXVITEC)
                        textBoxX3_제목.Text = string.Format("{0}",
                                                comboBoxEx1_구분.SelectedItem.ToString());
                    else if (clsDef.site == clsDef.SiteList.PRIRIRA)
                    {
                        //공포번호가 없을때
                        string promulno = clsDef.BookInfo.promulno;
                        // A blank promulgation number puts the literal marker $promulno$ into the
                        // title in its place.
                        if (promulno.Trim() == string.Empty)
                        {
                            promulno = "$promulno$";
                        }

                        textBoxX3_제목.Text = string.Format("{0} {1}{2}, {3}{4}",
                            comboBoxEx1_구분.SelectedItem.ToString(), clsDef._sLeftParanth4buchick, promulno,
                            Convert.ToDateTime(_sRevTagdt).ToString("yyyy. MM. dd" + clsDef.tagJum),
                            clsDef._ssRightParanth4buchick);
                    }
                    else
                        textBoxX3_제목.Text = string.Format("{0}{1}{2}{3}",
                            comboBoxEx1_구분.SelectedItem.ToString(), clsDef._sLeftParanth4buchick, Convert.ToDateTime(_sRevTagdt).ToString("yyyy.MM.dd" + clsDef.tagJum),
                                            clsDef._ssRightParanth4buchick);

                    // When editing, the title and start revision stay editable even if a site
                    // branch above locked the title.
                    if (nTreeMode == clsDef.Mode.CHANGE)
                    {
                        textBoxX4_시행차수.Enabled = true;
                        textBoxX3_제목.Enabled = true;

                    }

                    // Shown only when the global tag date begins with one of the two placeholder
                    // years.
                    if (clsDef.revTagDt.StartsWith("6666") || clsDef.revTagDt.StartsWith("7777"))
                    {

                        string strtemp = string.Format("{0}은 공포일이 지정되면\r\r자동으로 변경됩니다.",
                             clsDef.revTagDt);

                        labelX11.Text = strtemp;
                        labelX11.Visible = true;

                    }

                    // PELLARIX titles are always locked, even in edit mode.
                    if (clsDef.site == clsDef.SiteList.PELLARIX)
                    {
                        textBoxX3_제목.Enabled = false;
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the combo items with the slash-separated list and selects the first item.
        /// Selecting raises SelectedIndexChanged, so _sContcd is updated before this returns; for
        /// example, "관/조" gives two items with 관 selected. It also re-enables the number,
        /// sub-number and title boxes. The checks below look only at that first item, so a later
        /// manual change of the combo does not redo them.
        /// </summary>
        private void fillContcd(String sVal)
        {
            // Enabled again first, because earlier steps in frmInit or makeBuchickTitle may have
            // locked the combo.
            if (!comboBoxEx1_구분.Enabled)
            {
                comboBoxEx1_구분.Enabled = true;
            }

            if (!comboBoxEx1_구분.Items.Count.Equals(0))
            {
                comboBoxEx1_구분.Items.Clear();
            }

            string[] s = sVal.Split(new char[] { '/' });

            foreach (string str in s)
            {
                comboBoxEx1_구분.Items.Add(str);
            }

            comboBoxEx1_구분.SelectedItem = s[0];

            textBoxX1_번호.Enabled = true;
            textBoxX2_부속번호.Enabled = true;
            textBoxX3_제목.Enabled = true;

            // 부칙 has no sub-number, and any kind containing 별 or 부록 reveals the file button.
            if (comboBoxEx1_구분.SelectedItem.ToString().Equals("부칙"))
            {
                textBoxX2_부속번호.Enabled = false;
            }
            else if (comboBoxEx1_구분.SelectedItem.ToString().Contains("별")
                || comboBoxEx1_구분.SelectedItem.ToString().Contains("부록"))
            {
                //서식파일 툴버튼 활성화
                buttonX1_파일추가.Visible = true;
            }
        }

        //서식파일을 불러온다.
        private void newFileSelect()
        {
            // Cancelling the dialog leaves _sNewByulFile, the label and the save button unchanged.
            OpenFileDialog open_dig = new OpenFileDialog();
            open_dig.Filter = "모든파일(*,*)|*.*|한글파일(.hwp)|*.hwp|pdf파일(.pdf)|*.pdf|워드문서(.doc,.docx)|*.doc*|엑셀파일(.xls,.xlsx)|*.xls*|파워포인트파일(.ppt,.pptx)|*.ppt*";
            // FilterIndex is 1-based, so the all-files entry is the one preselected.
            open_dig.FilterIndex = 1;
            open_dig.RestoreDirectory = true;


            if (open_dig.ShowDialog() == DialogResult.OK)
            {
                _sNewByulFile = open_dig.FileName;

                if (_sNewByulFile.Length > 0)
                {
                    // The label shows the full local path until the save step builds the stored
                    // display name.
                    labelX10_파일네임.Text = _sNewByulFile;
                    buttonX2_저장.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Maps the combo text to an element name in _sContcd, with 내용 overridden to "cont".
        /// textBoxX_별지서식공 sits at the same spot as the number box, so it is brought to the front
        /// only for 별지서식 공 and sent behind otherwise. A null selection clears _sContcd.
        /// </summary>
        private void comboBoxEx1_구분_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxEx1_구분.SelectedItem != null)
            {
                _sContcd = cComm.ENAME(comboBoxEx1_구분.SelectedItem.ToString().Trim());
                if (comboBoxEx1_구분.SelectedItem.ToString().Trim().Equals("내용")) _sContcd = "cont";

                if (comboBoxEx1_구분.SelectedItem.ToString().Trim().Equals("별지서식 공"))
                {
                    textBoxX_별지서식공.Visible = true;
                    textBoxX_별지서식공.BringToFront();
                }
                else
                {
                    textBoxX_별지서식공.Visible = false;
                    textBoxX_별지서식공.SendToBack();
                }

                // The image-article box is offered only for 조 on PELMERIO.
                if (clsDef.site == clsDef.SiteList.PELMERIO
                    && comboBoxEx1_구분.SelectedItem.ToString().Trim().Equals("조"))
                {
                    checkBox1.Visible = true;
                }
                else
                {
                    checkBox1.Visible = false;
                }
            }
            else _sContcd = "";
        }

        /// <summary>
        /// A blank box is stored as "0", which the label on the form describes as hiding the
        /// number.
        /// </summary>
        private void textBoxX1_번호_TextChanged(object sender, EventArgs e)
        {
            _sContno = textBoxX1_번호.Text.Trim();

            if (_sContno.Equals(""))
            {
                _sContno = "0";
            }
        }

        private void textBoxX2_부속번호_TextChanged(object sender, EventArgs e)
        {
            _sContsubno = textBoxX2_부속번호.Text.Trim();

            if (_sContsubno.Equals(""))
            {
                _sContsubno = "0";
            }
        }

        private void textBoxX3_제목_TextChanged(object sender, EventArgs e)
        {
            _sTitle = textBoxX3_제목.Text.Trim();
        }

        /// <summary>
        /// Empty text is ignored. When clsDef.HISTORY is set, getDate copies the dates for the
        /// typed revision into the pickers. _nStartcha changes only when the text parses, so "12a"
        /// keeps the previous value.
        /// </summary>
        private void textBoxX4_시행차수_TextChanged(object sender, EventArgs e)
        {
            if (textBoxX4_시행차수.Text.Length > 0)
            {
                if (clsDef.HISTORY)
                {
                    getDate(textBoxX4_시행차수.Text);
                }
                Int32 nStartcha;
                if (Int32.TryParse(textBoxX4_시행차수.Text.Trim(), out nStartcha)) _nStartcha = nStartcha;
            }
        }

        /// <summary>
        /// Finds the first hisitem whose revcha equals the typed start revision in a fresh copy of
        /// the parent's law document, and copies its startdt and promuldt into the pickers. A
        /// non-numeric input, a missing entry or a missing date shows a message, refocuses the box
        /// and leaves the pickers unchanged.
        /// </summary>
        private void getDate(string startCha)
        {
            try
            {
                try
                {
                    Int32 chk = Convert.ToInt32(startCha);
                }
                catch
                {
                    clsCommon.WMsg("시작 차수는 숫자 이어야 합니다.");
                    textBoxX4_시행차수.Focus();
                    return;
                }

                if (startCha == "")
                {
                    clsCommon.WMsg("개정차수를 입력하세요!");
                    textBoxX4_시행차수.Focus();
                    return;
                }

                clsCommon.doc_root cLaw = cComm.getDocRoot(_frmRe.cLaw.dcLawToStr());

                // For example, "3" becomes descendant::hisitem[@revcha="3"], and SelectSingleNode
                // returns the first match in document order.
                string xPath = string.Format("descendant::hisitem[@revcha=\"{0}\"]", startCha);

                XmlNode nCurrentRev = cLaw.root.SelectSingleNode(xPath);
                if (nCurrentRev == null)
                {
                    clsCommon.WMsg("해당 차수의 개정이력을 찾을 수 없습니다.!");
                    textBoxX4_시행차수.Focus();
                    return;
                }

                string sPromuldt = cComm.getNodeAttVal(nCurrentRev, clsDef.hisItemAttr.promuldt);
                string sStartdt = cComm.getNodeAttVal(nCurrentRev, clsDef.hisItemAttr.startdt);

                if (sPromuldt == "" || sStartdt == "")
                {
                    clsCommon.WMsg("해당 차수의 개정일을 찾을 수 없습니다.!");
                    textBoxX4_시행차수.Focus();
                    return;
                }

                Int32 iStartCha = 0;
                iStartCha = Convert.ToInt32(textBoxX4_시행차수.Text.Trim()) - 1;

                //시행일과 개정일을 채운다.
                dateTimeInput1_시행일.Text = sStartdt;
                // Setting the picker text raises the ValueChanged handlers, which recompute the
                // tag date and, for 부칙, rebuild the title.
                dateTimeInput3_공포일.Text = sPromuldt;
            }
            catch (Exception ex)
            {
                // Any other exception is shown with the caption 시행일/공포일 불러오기 and does not reach
                // the text box event.
                clsCommon.WMsg(ex.ToString(), "시행일/공포일 불러오기");


            }
        }

        /// <summary>
        /// A blank box leaves _nEndcha at its previous value.
        /// </summary>
        private void textBoxX5_종료차수_TextChanged(object sender, EventArgs e)
        {
            if (textBoxX5_종료차수.Text.Length > 0)
            {
                _nEndcha = Convert.ToInt32(textBoxX5_종료차수.Text.Trim());
            }
        }

        /// <summary>
        /// Reads both pickers, so a change to either one refreshes both fields. The two listed
        /// promulgation values become the 7777 placeholder, and the listed start value becomes the
        /// 6666 placeholder. For 부칙 the title is rebuilt, which replaces any title the user typed.
        /// </summary>
        private void dateTimeInput3_공포일_ValueChanged(object sender, EventArgs e)
        {
            _sPromuldt = dateTimeInput3_공포일.Value.ToString("yyyy-MM-dd");
            _sStartdt = dateTimeInput1_시행일.Value.ToString("yyyy-MM-dd");

            if (_sPromuldt == "1977-12-31" || _sPromuldt == "0001-01-01") _sPromuldt = "7777-12-31";
            if (_sStartdt == "1966-12-31") _sStartdt = "6666-12-31";

            if (clsDef.usePromuldtTag) _sRevTagdt = _sPromuldt;
            else _sRevTagdt = _sStartdt;

            if (_sContcd.Equals("buchick"))
            {
                makeBuchickTitle();
            }
        }

        /// <summary>
        /// Same steps as the promulgation handler, so whichever picker changes, _sPromuldt,
        /// _sStartdt and _sRevTagdt stay consistent.
        /// </summary>
        private void dateTimeInput1_시행일_ValueChanged(object sender, EventArgs e)
        {
            _sPromuldt = dateTimeInput3_공포일.Value.ToString("yyyy-MM-dd");
            _sStartdt = dateTimeInput1_시행일.Value.ToString("yyyy-MM-dd");

            if (_sPromuldt == "1977-12-31" || _sPromuldt == "0001-01-01") _sPromuldt = "7777-12-31";
            if (_sStartdt == "1966-12-31") _sStartdt = "6666-12-31";

            if (clsDef.usePromuldtTag) _sRevTagdt = _sPromuldt;
            else _sRevTagdt = _sStartdt;

            if (_sContcd.Equals("buchick"))
            {
                makeBuchickTitle();
            }
        }

        /// <summary>
        /// Only the end-date field is updated, with the listed value mapped to the 5555
        /// placeholder; no title depends on it.
        /// </summary>
        private void dateTimeInput2_종료일_ValueChanged(object sender, EventArgs e)
        {
            _sEnddt = dateTimeInput2_종료일.Value.ToString("yyyy-MM-dd");
            if (_sEnddt == "1955-12-31")
                _sEnddt = "5555-12-31";

        }

        /// <summary>
        /// The designer wires this one handler to the number, sub-number, start and end revision
        /// boxes, so all four share the filtering in cComm.keyCheck.
        /// </summary>
        private void textBoxX1_번호_KeyPress(object sender, KeyPressEventArgs e)
        {
            cComm.keyCheck(sender, e);
        }

        /// <summary>
        /// With no server file, a new file is picked. For an existing hwp, hwpx, doc or docx file,
        /// confirming oMsg edits it through FrmByul, and the edited local path becomes the file to
        /// upload; cancelling picks a new file instead. Other file types always go to the file
        /// dialog.
        /// </summary>
        private void buttonX1_파일추가_Click(object sender, EventArgs e)
        {
            //파일이 없을경우
            if (_byulFile.serverfile.Equals(""))
            {
                newFileSelect();
            }
                //파일이 있을경우.
            else
            {
                //한글문서, 워드문서
                if (_byulFile.filetype.ToLower() == ".hwp" || _byulFile.filetype.ToLower() == ".hwpx"
                    || _byulFile.filetype.ToLower() == ".doc" || _byulFile.filetype.ToLower() == ".docx")
                {
                    //수정여부
                    if (cComm.oMsg("기존파일을 변경하시려면 '확인'\r\r새파일을 불러오시려면 '취소'를 선택하세요!", "파일변경 또는 수정"))
                    {
                        FrmByul FByul = new FrmByul();
                        if (FByul.ShowDialog(_byulFile.serverfile, _byulFile.pcfilename, this) == DialogResult.OK)
                        {
                            _sNewByulFile = FByul.sPcFileName;
                            labelX10_파일네임.Text = _sNewByulFile;
                            buttonX2_저장.Enabled = true;
                        }
                    }
                    else newFileSelect();
                }
                else newFileSelect();

            }
        }

        /// <summary>
        /// Checks the kind, title and number, then gets the content id: the node's own id in CHANGE
        /// mode, otherwise a new one from cComm.getID. If an attached file is pending, it gets a
        /// file id and builds the upload metadata, then uploads in server mode. ContSave runs last,
        /// and every failure returns before it.
        /// </summary>
        private void buttonX2_저장_Click(object sender, EventArgs e)
        {
            if (comboBoxEx1_구분.SelectedItem == null)
            {
                clsCommon.WMsg("구분항목을 선택하세요!");
                comboBoxEx1_구분.SelectedIndex = 0;
                comboBoxEx1_구분.Focus();
            }
            else
            {
                // One site runs with the validator off; every other site switches it on before the
                // checks below.
                if (clsDef.site == clsDef.SiteList.BUD)
                    superValidator1.Enabled = false;
                else
                    superValidator1.Enabled = true;

                // A title is required unless the kind is 내용 or contains 별 or 부록. An empty title
                // only moves focus and stops the save, except on the site that skips this check.
                if (textBoxX3_제목.Text.Length.Equals(0)
                    && !comboBoxEx1_구분.SelectedItem.ToString().Equals("내용")
                    && !comboBoxEx1_구분.SelectedItem.ToString().Contains("별")
                    && !comboBoxEx1_구분.SelectedItem.ToString().Contains("부록")
                    )
                {
                    if (clsDef.site != clsDef.SiteList.BUD)
                    {
                        textBoxX3_제목.Focus();
                        return;
                    }
                }
                else
                {
                    // When a title is present, a number is required except for 부칙, 내용 and kinds
                    // containing 별 or 부록.
                    if (textBoxX1_번호.Text.Length.Equals(0)
                        && !comboBoxEx1_구분.SelectedItem.ToString().Equals("부칙")
                        && !comboBoxEx1_구분.SelectedItem.ToString().Contains("별")
                        && !comboBoxEx1_구분.SelectedItem.ToString().Contains("부록")
                        && !comboBoxEx1_구분.SelectedItem.ToString().Equals("내용")
                       )
                    {
                        superValidator1.Enabled = true;
                        textBoxX1_번호.Focus();
                        return;
                    }

                    // True for an attached kind with neither a new file nor an existing
                    // pcfilename; only in that case does the validator stay on.
                    bool bNoFile = (comboBoxEx1_구분.SelectedItem.ToString().Contains("별")
                        || comboBoxEx1_구분.SelectedItem.ToString().Contains("부록"))
                        && _sNewByulFile.Equals("")
                        && (_byulFile.pcfilename == null || _byulFile.pcfilename.Equals(""));

                    if (!bNoFile)
                        superValidator1.Enabled = false;

                }

                string strContid = string.Empty;
                string strBcontid = string.Empty;

                if (nTreeMode == clsDef.Mode.CHANGE)
                {
                    strContid = cComm.getSelNodeAttVal("contid");
                }
                else
                {
                    strContid = cComm.getID("ContID");
                    // getID reports failure through its returned text, so a result containing 오류
                    // aborts the save after showing and logging it.
                    if (strContid.Contains("오류"))
                    {
                        clsCommon.WMsg("저장 실패\n" + strContid, "buttonX2_저장_Click");
                        cComm.LogWrite("buttonX2_저장_Click\n" + strContid);
                        return;
                    }
                }

                // Runs only when a file is pending. In CHANGE mode the node's existing fileid is
                // reused, and a new id is requested when it is empty; other modes always request a
                // new id.
                if (!_sNewByulFile.Equals(""))
                {
                    FileInfo fileInfo = new FileInfo(_sNewByulFile);

                    if (nTreeMode == clsDef.Mode.CHANGE)
                    {
                        _byulFile.work = "UPDATE";
                        strBcontid = _byulFile.fileid;
                        if (strBcontid == "")
                        {
                            strBcontid = cComm.getID("FileID");
                            if (strBcontid.Contains("오류"))
                            {
                                clsCommon.WMsg("저장 실패\n" + strContid, "buttonX2_저장_Click");
                                cComm.LogWrite("buttonX2_저장_Click\n" + strContid);
                                return;
                            }
                            _byulFile.work = "INSERT";

                        }
                    }
                    else
                    {
                        strBcontid = cComm.getID("FileID");
                        if (strBcontid.Contains("오류"))
                        {
                            clsCommon.WMsg("저장 실패\n" + strContid, "buttonX2_저장_Click");
                            cComm.LogWrite("buttonX2_저장_Click\n" + strContid);
                            return;
                        }

                        _byulFile.work = "INSERT";
                    }

                    _byulFile.work = "INSERT";
                    string fileidBefore = "";
                    // Looks up the byul element whose contid equals the selected node's bcontid,
                    // the earlier version of this item, and reads its fileid.
                    string xPath = string.Format("{0}{1}[@contid='{2}']", clsDef.descendant, clsDef.elem.byul,
                        cComm.getNodeAttVal(clsDef.selXmlNode, clsDef.attr.bcontid));
                    XmlNode nodeBefore = clsLaw.dcLaw.root.SelectSingleNode(xPath);
                    if (nodeBefore != null)
                        fileidBefore = cComm.getNodeAttVal(nodeBefore, clsDef.attr.fileid);

                    // An empty id, or one equal to the earlier version's fileid, is replaced by a
                    // fresh id, so the new file is not stored under the earlier version's id.
                    if (strBcontid == "" || strBcontid == fileidBefore)
                    {
                        strBcontid = cComm.getID("FileID");
                        if (strBcontid.Contains("오류"))
                        {
                            clsCommon.WMsg("저장 실패\n" + strContid, "buttonX2_저장_Click");
                            cComm.LogWrite("buttonX2_저장_Click\n" + strContid);
                            return;
                        }
                    }

                    _byulFile.fileid = strBcontid;
                    // The file code is the element name in upper case, for example "BYUL" for a
                    // byul element.
                    _byulFile.filecd = _sContcd.ToUpper();

                    string sTempContCd = cComm.HNAME(_sContcd.ToLower());
                    // Builds the stored display name "[kind number] title.ext", for example "[별표
                    // 3] 서식.hwp", and "[별표 3의2] 서식.hwp" when the sub-number box is not empty.
                    string pFilename = string.Format("[{0} {1}] {2}{3}", sTempContCd, textBoxX1_번호.Text.Trim(),
                                                 textBoxX3_제목.Text.Trim(), fileInfo.Extension);

                    if (textBoxX2_부속번호.Text != string.Empty)
                        pFilename = string.Format("[{0} {1}의{2}] {3}{4}", sTempContCd, textBoxX1_번호.Text.Trim(),
                                                  textBoxX2_부속번호.Text.Trim(), textBoxX3_제목.Text.Trim(), fileInfo.Extension);


                    _byulFile.pcfilename = pFilename;
                    // The server name is the file id plus the extension. filetype drops the dot,
                    // so it holds "hwp" here while frmInit stores ".hwp".
                    _byulFile.serverfile = _byulFile.fileid + fileInfo.Extension;
                    _byulFile.filetype = fileInfo.Extension.Substring(1);
                    _byulFile.statecd = clsDef.BookInfo.stateCd;
                    _byulFile.bookid = clsDef.BookInfo.bookId;
                    _byulFile.statehistoryid = clsDef.BookInfo.stateHistoryId;
                    _byulFile.fullname = fileInfo.FullName;
                    _byulFile.contid = strContid;
                    /////////////////////////////////
                    // 파일업로드 다이얼로그 처리
                    /////////////////////////////////

                    if (clsDef.serverMode)
                    {
                        if (!cComm.fileUpload(_byulFile))
                        {
                            return;
                        }
                        // For ZENTENIA hwp/hwpx files, the automation view is cleared before the
                        // local file is decrypted into TmpPath under its server file name.
                        if (clsDef.site == clsDef.SiteList.ZENTENIA
                            && (fileInfo.Extension.ToLower() == ".hwp" || fileInfo.Extension.ToLower() == ".hwpx"))
                        {
                            // On one site, hwp and hwpx files are decrypted into the configured
                            // TmpPath under the server file name, after the automation control's
                            // view is cleared when automation is on.
                            string sTmpPath = Path.Combine(cComm.getConfig("TmpPath"), _byulFile.serverfile);

                            if (clsWin.hwpAutomation)
                            {
                                _frmRe.hwpByul.axHwpCtrl1_auto.Clear("1");
                            }
                            cComm.decryption(_byulFile.fullname, sTmpPath);

                        }
                    }
                }

                // Passes the content id chosen above; ContSave uses it only when creating a new
                // element.
                ContSave(strContid);
            }
        }

        /// <summary>
        /// Works on a fresh copy of the parent's law document and requires a hisitem for the book's
        /// current revCha; without one it logs, shows a message and saves nothing. CHANGE mode
        /// edits the found node and updates revision tags. The other modes build a new element and
        /// insert it. The GLaw document is updated after either path, then the copy is written back
        /// to the parent, the tree is refreshed and the form closes.
        /// </summary>
        private void ContSave(string contid)
        {
            string sImg = string.Empty;
            // img becomes "Y" when checked, otherwise an empty string.
            if (checkBox1.Checked)
            {
                sImg = "Y";
            }

            clsCommon.doc_root cLaw = cComm.getDocRoot(_frmRe.cLaw.dcLawToStr());

            string xPath = string.Format("descendant::hisitem[@revcha='{0}']", clsDef.BookInfo.revCha);

            XmlNode nCurrentRev = cLaw.root.SelectSingleNode(xPath);
            bool newEstablish = false;

            if (nCurrentRev == null)
            {
                string rPath = "저장 실패\n다음 구조를 찾을수 없습니다!\n" + xPath;
                cComm.LogWrite(rPath);
                clsCommon.WMsg(rPath, "저장 실패");
            }
            else
            {
                // A 전부개정 or 제정 revision sets newEstablish, which suppresses the 신설 tag on new
                // non-attached elements.
                if (cComm.getNodeAttVal(nCurrentRev, "revcd").Equals("전부개정")
                    || cComm.getNodeAttVal(nCurrentRev, "revcd").Equals("제정"))
                {
                    newEstablish = true;
                }

                // The tag date is _sRevTagdt in yyyy.MM.dd plus clsDef.tagJum format. Three sites
                // then reformat it with their own date helper.
                string sRevTag = Convert.ToDateTime(_sRevTagdt).ToString("yyyy.MM.dd" + clsDef.tagJum);


                // BUD, WON and IXVITEC each reformat the tag date in their own style.
                if (clsDef.site == clsDef.SiteList.BUD)
                    sRevTag = cComm.bulgiDt(sRevTag);
                else if (clsDef.site == clsDef.SiteList.WON)
                    sRevTag = cComm.wonDt(sRevTag);
                else if (clsDef.site == clsDef.SiteList.IXVITEC)
                    sRevTag = clsCommon.converDtFmt(_sRevTagdt, ".");

                //기존 노드
                XmlNode findNode = cComm.findSelNode(cLaw.root);
                XmlNode returnNode = null;

                // If the selected node is not found in the copy, the form shows the XPath it
                // looked for and stays open with nothing changed.
                if (findNode == null)
                {
                    string rPath = "저장 실패\n다음 구조를 찾을수 없습니다!\ndescendant::" + clsDef.selXmlNode.Name + "[@contid=\"" + cComm.getSelNodeAttVal("contid") + "\"]";

                    cComm.LogWrite(rPath);
                    clsCommon.WMsg(rPath, "저장 실패");
                }
                else
                {
                    //변경
                    if (nTreeMode == clsDef.Mode.CHANGE)
                    {
                        findNode.Attributes["contno"].Value = _sContno;
                        findNode.Attributes["contsubno"].Value = _sContsubno;
                        findNode.Attributes["title"].Value = _sTitle;
                        findNode.Attributes["startcha"].Value = _nStartcha.ToString();
                        findNode.Attributes["endcha"].Value = _nEndcha.ToString();

                        // img is written only when the kind text contains 조.
                        if (comboBoxEx1_구분.SelectedItem.ToString().Contains("조"))
                        {
                            findNode.SetAttVal("img", sImg);
                        }

                        // Attached items also get their file attributes and byulcd, and showtitle
                        // is recomputed from the updated node by cComm.contTitle.
                        if (comboBoxEx1_구분.SelectedItem.ToString().Contains("별")
                            || comboBoxEx1_구분.SelectedItem.ToString().Contains("부록"))
                        {
                            findNode.Attributes["fileid"].Value = _byulFile.fileid;
                            findNode.Attributes["serverfilename"].Value = _byulFile.serverfile;
                            findNode.Attributes["byulcd"].Value = cComm.HNAME(_sContcd);
                            findNode.Attributes["pcfilename"].Value = _byulFile.pcfilename;

                            string pShowtitle = cComm.contTitle(findNode, false);
                            findNode.Attributes["showtitle"].Value = pShowtitle;
                        }

                        // A bcontid of "0" marks a node created in this revision, as ContSave
                        // writes for new elements, so its f_contno, f_contsubno and f_title follow
                        // the edited values.
                        if (cComm.getNodeAttVal(findNode, clsDef.attr.bcontid).Equals("0"))
                        {
                            cComm.setAttVal(findNode, clsDef.attr.f_contno, _sContno);
                            cComm.setAttVal(findNode, clsDef.attr.f_contsubno, _sContsubno);
                            cComm.setAttVal(findNode, clsDef.attr.f_title, _sTitle);
                        }


                        returnNode = findNode;

                        // Revision tags are updated only for jo-and-above or byul nodes whose
                        // matching GLaw node exists and is not in the NEW state.
                        if (cComm.isJoEsangPyun(findNode.Name) || findNode.Name.Contains(clsDef.elem.byul))
                        {
                            //개정대상
                            clsCommon.doc_root cGLaw = cComm.getDocRoot(_frmRe.cLaw.dcGLawToSB().ToString());
                            XmlNode oldNode = cComm.findSelNode(cGLaw.root);

                            // oldNode is the same selected node found in the GLaw document; its f_
                            // attributes hold the numbers from before this revision.
                            if (oldNode != null && !cComm.getNodeAttVal(oldNode, clsDef.attr.curstate).Equals(clsDef.stateVal.NEW))
                            {
                                string sNewTitle = cComm.getNodeAttVal(findNode, clsDef.attr.title);
                                string sOldTitle = cComm.getNodeAttVal(findNode, clsDef.attr.f_title);
                                string sNewContno = cComm.getNodeAttVal(findNode, clsDef.attr.contno);
                                string sNewContsubno = cComm.getNodeAttVal(findNode, clsDef.attr.contsubno);
                                string sOldContno = cComm.getNodeAttVal(oldNode, clsDef.attr.f_contno);
                                string sOldContsubno = cComm.getNodeAttVal(oldNode, clsDef.attr.f_contsubno);
                                string NewTag = string.Empty;
                                string MoveTag = string.Empty;
                                string OldTag = string.Empty;
                                string xPathBefore = string.Format("{0}{1}[@contid='{2}']", clsDef.descendant, clsDef.selXmlNode.Name,
                                    cComm.getNodeAttVal(findNode, clsDef.attr.bcontid));
                                string sNewByulcd = string.Empty;
                                string sOldByulcd = string.Empty;
                                XmlNode nodeBefore = cLaw.root.SelectSingleNode(xPathBefore);
                                string sOldByulTitle = string.Empty;

                                // Picks the base tag. When the node is not fully revised, the base
                                // comes from the earlier version found through bcontid; byul nodes
                                // take oldNode's tag instead, and non-jo elements append an "[개정
                                // date]" tag. A fully revised node keeps its own current tag.
                                if (!cComm.getNodeAttVal(oldNode, clsDef.attr.curstate).Equals(clsDef.stateVal.allrevision))
                                {
                                    if (nodeBefore != null)
                                    {
                                        OldTag = cComm.getNodeAttVal(nodeBefore, clsDef.attr.revisiontag);
                                    }

                                    if (findNode.Name.Contains(clsDef.elem.byul))
                                    {
                                        if (nodeBefore != null)
                                        {
                                            sOldByulcd = cComm.getNodeAttVal(nodeBefore, "byulcd");
                                            sNewByulcd = cComm.getNodeAttVal(findNode, "byulcd");
                                            sOldByulTitle = cComm.contTitle(nodeBefore, false);
                                        }
                                        OldTag = cComm.getNodeAttVal(oldNode, clsDef.attr.revisiontag);
                                    }
                                    else if (findNode.Name != clsDef.elem.jo)
                                    {
                                        OldTag += string.Format("[개정 {0}]", Convert.ToDateTime(clsDef.revTagDt).ToString("yyyy.MM.dd" + clsDef.tagJum));
                                    }
                                }
                                else
                                {
                                    OldTag = cComm.getNodeAttVal(findNode, clsDef.attr.revisiontag);
                                }

                                //제목이 변경되었을 경우
                                if (sNewTitle != sOldTitle)
                                {
                                    NewTag = clsDef.revTag.LTagSQUARE + "제목개정 " + sRevTag + clsDef.revTag.RTagSQUARE;

                                    if (clsDef.site == clsDef.SiteList.GALNENO)
                                        NewTag = string.Format("{0}본{1}제목변경 {2}{3}",
                                            clsDef.revTag.LTagSQUARE, cComm.HNAME(findNode.Name), sRevTag, clsDef.revTag.RTagSQUARE);
                                    else if (clsDef.site == clsDef.SiteList.MELTERIX)
                                    {
                                        NewTag = string.Format("{0}{1}<{2}>{3}",
                                            clsDef.revTag.LTagSQUARE, "제목개정 ", sRevTag, clsDef.revTag.RTagSQUARE);
                                    }

                                    if (findNode.Name.Contains(clsDef.elem.byul))
                                    {
                                        NewTag = clsDef.revTag.LTag + "제목개정 " + sRevTag + clsDef.revTag.RTag;
                                        if (clsDef.site == clsDef.SiteList.GALNENO)
                                            NewTag = string.Format("{0}본{1}제목변경 {2}{3}",
                                            clsDef.revTag.LTag, cComm.HNAME(findNode.Name), sRevTag, clsDef.revTag.RTag);
                                    }
                                }

                                // A changed number, sub-number or byul kind adds an "에서 이동" move
                                // tag that names the old position.
                                if (sNewContno != sOldContno || sNewContsubno != sOldContsubno || sNewByulcd != sOldByulcd)
                                {
                                    if (findNode.Name.Contains(clsDef.elem.byul))
                                    {
                                        string sRight = ">";
                                        if (clsDef.site == clsDef.SiteList.MELTERIX)
                                        {
                                            sRight = "]";
                                        }

                                        // Cuts the old attached title after its first closing
                                        // bracket, so "<별표 3> 서식" becomes "<별표 3>"; if the bracket
                                        // is missing, IndexOf gives -1 and the title becomes
                                        // empty.
                                        if (!(sOldByulTitle.IndexOf(sRight) + 1 > sOldByulTitle.Length))
                                        {
                                            sOldByulTitle = sOldByulTitle.Remove(sOldByulTitle.IndexOf(sRight) + 1);
                                        }

                                        MoveTag = string.Format("{0}{1}에서 이동 {2}{3}", clsDef.revTag.LTag, sOldByulTitle, sRevTag, clsDef.revTag.RTag);
                                    }
                                    else
                                    {
                                        // A non-zero old sub-number names the position with 의, for
                                        // example old 5 and 2 give "제5" + kind name + "의2에서 이동"
                                        // followed by the date.
                                        if (sOldContsubno != "0" && sOldContsubno != "")
                                        {
                                            if (clsDef.site == clsDef.SiteList.MELTERIX || clsDef.contTitleLikeMelterix)
                                                MoveTag = string.Format("{0}제{1}{2}의{3}에서 이동 {4}{5}", clsDef.revTag.LTagSQUARE, sOldContno, cComm.HNAME(findNode.Name), sOldContsubno, sRevTag, clsDef.revTag.RTagSQUARE);
                                            else
                                                MoveTag = string.Format("{0}종전 제{1}{2}의{3}에서 이동 {4}{5}", clsDef.revTag.LTagSQUARE, sOldContno, cComm.HNAME(findNode.Name), sOldContsubno, sRevTag, clsDef.revTag.RTagSQUARE);
                                        }
                                        else
                                        {
                                            if (clsDef.site == clsDef.SiteList.MELTERIX)
                                                MoveTag = string.Format("{0}제{1}{2}에서 이동 <{3}>{4}", clsDef.revTag.LTagSQUARE, sOldContno, cComm.HNAME(findNode.Name), sRevTag, clsDef.revTag.RTagSQUARE);
                                            else if (clsDef.contTitleLikeMelterix)
                                                MoveTag = string.Format("{0}제{1}{2}에서 이동 {3}{4}", clsDef.revTag.LTagSQUARE, sOldContno, cComm.HNAME(findNode.Name), sRevTag, clsDef.revTag.RTagSQUARE);
                                            else
                                                MoveTag = string.Format("{0}제{1}{2}에서 이동 {3}{4}", clsDef.revTag.LTagSQUARE, sOldContno, cComm.HNAME(findNode.Name), sRevTag, clsDef.revTag.RTagSQUARE);
                                        }
                                    }
                                }

                                // AddJoTag merges the base, title and move tags, and the result
                                // goes into both revisiontag and showtag.
                                string OldTagMoveTag = AddJoTag(OldTag, NewTag, MoveTag, findNode.Name);
                                cComm.setAttVal(findNode, clsDef.attr.revisiontag, OldTagMoveTag);
                                cComm.setAttVal(findNode, clsDef.attr.showtag, OldTagMoveTag);
                            }
                        }

                        if (clsDef.site == clsDef.SiteList.PRIDENIX)
                            _frmRe.cuttingTag_re(findNode);

                        //개정대상 법령 GLAW 처리
                        if (!GLawAttrUpdate(findNode)) return;
                    }
                    else
                    {
                        // Every kind containing byul becomes a byul element and keeps its specific
                        // kind in byulcd; other kinds use _sContcd as the element name.
                        XmlElement newEle = null;
                        if (_sContcd.Contains(clsDef.elem.byul))
                            newEle = cLaw.xdoc.CreateElement(clsDef.elem.byul);
                        else
                            newEle = cLaw.xdoc.CreateElement(_sContcd);

                        // bcontid "0" and the curstate and createstate "new" mark the element as
                        // created in this revision; later edits test that "0".
                        newEle.SetAttribute("bcontid", "0");
                        newEle.SetAttribute("contid", contid);
                        newEle.SetAttribute("contno", _sContno);
                        newEle.SetAttribute("contsubno", _sContsubno);
                        newEle.SetAttribute("title", _sTitle);
                        newEle.SetAttribute("startcha", _nStartcha.ToString());
                        newEle.SetAttribute("endcha", _nEndcha.ToString());
                        newEle.SetAttribute("curstate", "new");
                        newEle.SetAttribute("createstate", "new");

                        if (newEle.Name == clsDef.elem.jo)
                        {
                            newEle.SetAttribute("img", sImg);
                        }

                        string nTag = string.Empty;

                        // A new non-attached element gets a "본<kind>신설" tag unless the revision is
                        // a full revision or an enactment.
                        if (!newEle.Name.Contains(clsDef.elem.byul) && !newEstablish)
                        {
                            // IXVITEC tags a new 부칙 with the bare date in angle brackets. Others
                            // get "본<kind>신설" with the date.
                            if (clsDef.site == clsDef.SiteList.IXVITEC && newEle.Name == clsDef.elem.buchick)
                            {
                                nTag = string.Format("<{0}>", sRevTag);
                            }
                            else
                            {
                                nTag = clsDef.revTag.LTagSQUARE + "본" + cComm.HNAME(newEle.Name) + "신설 " + sRevTag + clsDef.revTag.RTagSQUARE;
                            }

                            cComm.setAttVal(newEle, clsDef.attr.revisiontag, nTag);
                            cComm.setAttVal(newEle, clsDef.attr.showtag, nTag);
                        }
                        else if (newEle.Name.Contains(clsDef.elem.byul))
                        {
                            newEle.SetAttribute("fileid", _byulFile.fileid);
                            newEle.SetAttribute("serverfilename", _byulFile.serverfile);
                            newEle.SetAttribute("byulcd", cComm.HNAME(_sContcd));
                            newEle.SetAttribute("pcfilename", _byulFile.pcfilename);

                            string pShowtitle = cComm.contTitle(newEle, false);
                            newEle.SetAttribute("showtitle", pShowtitle);

                            // Attached items always get a 신설 tag in LTag and RTag brackets,
                            // whatever newEstablish says.
                            nTag = clsDef.revTag.LTag + "신설 " + sRevTag + clsDef.revTag.RTag;
                            cComm.setAttVal(newEle, clsDef.attr.revisiontag, nTag);
                            cComm.setAttVal(newEle, clsDef.attr.showtag, nTag);

                        }

                        // New jo and buchick elements get one hang child numbered 1 that holds
                        // placeholder text, so they are never empty.
                        if (newEle.Name.Equals(clsDef.elem.jo) || newEle.Name.Equals(clsDef.elem.buchick))
                        {
                            XmlElement newcont = cLaw.root.OwnerDocument.CreateElement(clsDef.elem.hang);
                            newcont.SetAttribute(clsDef.attr.contno, "1");
                            newcont.InnerXml = "<cont>내용을 추가 하세요!</cont>";
                            newEle.AppendChild(newcont);
                        }

                        //그 이전에 본칙에 부칙내용(구조만)이 있으면 일단 삭제하고 다시 넣도록 함
                        if (nTreeMode == clsDef.Mode.ADD
                            && findNode.Name.Equals(clsDef.elem.buchick) && findNode.FirstChild != null && findNode.FirstChild.Name.Equals(clsDef.elem.cont))
                        {
                            findNode.InnerXml = "";
                        }

                        // CHANGEUP inserts before the selected node, CHANGEDOWN inserts after it,
                        // and ADD appends it as the last child.
                        if (nTreeMode == clsDef.Mode.CHANGEUP)
                        {
                            findNode.ParentNode.InsertBefore(newEle, findNode);
                        }
                        else if (nTreeMode == clsDef.Mode.CHANGEDOWN)
                        {
                            findNode.ParentNode.InsertAfter(newEle, findNode);
                        }
                        else if (nTreeMode == clsDef.Mode.ADD)
                        {
                            findNode.AppendChild(newEle);
                        }

                        //개정대상 법령 GLAW에도 신설 구조 추가
                        if (!insertGLaw(findNode, newEle, nTreeMode)) return;

                        if (clsDef.site == clsDef.SiteList.PRIDENIX) _frmRe.cuttingTag_re(newEle);


                        returnNode = newEle;
                    }

                    // The serialized copy replaces the parent's law document, and the tree gets
                    // the edited or new node for the current mode.
                    _frmRe.cLaw.strToDcLaw(cComm.xmlDocToStr(cLaw.xdoc));
                    _frmRe.tree.treeUpdate(_frmRe.advTree1, _frmRe.advTree1.SelectedNode, returnNode, nTreeMode, Control.MousePosition);

                    try
                    {
                        // Errors while writing the save file are ignored, so the form still closes
                        // after the in-memory update.
                        _frmRe.cLaw.makeSaveXmlFile();
                    }
                    catch { }

                    if (clsDef.site == clsDef.SiteList.SYBEBEX)
                        clsCommon.WMsg("저장 되었습니다.");

                    Close();
                }
            }
        }

        /// <summary>
        /// Inserts "**" between adjacent tags ("][", or "&gt;&lt;" for byul) and splits on it, so
        /// "[A][B]" becomes "[A]" and "[B]". Tags equal to the new title or move tag are removed,
        /// and so are tags dated with clsDef.revTagDt that are move or revision tags (for jo, only
        /// move or 제목개정 ones). The new tags are then appended. An empty OldTag returns MoveTag
        /// followed by TitleTag.
        /// </summary>
        private string AddJoTag(string OldTag, string TitleTag, string MoveTag, string NodeName)
        {
            string NewTag = OldTag;
            string BracketLeft = "[";
            string BracketRight = "]";
            // Byul tags use angle brackets, so their split marker replaces the square-bracket one.
            string OldTagConvert = OldTag.Replace("][", "]**[");
            try
            {
                if (NodeName.Contains(clsDef.elem.byul))
                {
                    OldTagConvert = OldTag.Replace("><", ">**<");
                }

                //태그정보가 없으면 태그 추가하고 종료
                if (OldTag == "") return MoveTag + TitleTag;
                string[] delimeter = { "**" };
                string[] spl = OldTagConvert.Split(delimeter, StringSplitOptions.RemoveEmptyEntries);

                foreach (string tag in spl)
                {
                    if (tag == TitleTag || tag == MoveTag)
                    {
                        NewTag = NewTag.Replace(tag, "");
                    }

                    //오늘날짜의 이동, 개정 태그는 제거
                    if (NodeName != clsDef.elem.jo
                        && tag.Contains(Convert.ToDateTime(clsDef.revTagDt).ToString("yyyy.MM.dd" + clsDef.tagJum))
                        && (tag.Contains("에서 이동") || tag.Contains("개정") || tag.Contains("제목개정")))
                    {
                        NewTag = NewTag.Replace(tag, "");
                    }
                    else if (tag.Contains(Convert.ToDateTime(clsDef.revTagDt).ToString("yyyy.MM.dd" + clsDef.tagJum))
                             && (tag.Contains("에서 이동") || tag.Contains("제목개정")))
                    {
                        NewTag = NewTag.Replace(tag, "");
                    }
                }

                // A move, or any byul node, simply appends the move and title tags.
                if (MoveTag != "" || NodeName.Contains(clsDef.elem.byul))
                {
                    NewTag = NewTag + MoveTag + TitleTag;
                }
                else
                {
                    //이동없이 제목만 개정할 경우
                    string lastTag = spl[spl.Length - 1]; //마지막태그

                    //제목개정일 경우
                    if (lastTag.StartsWith(BracketLeft + "제목개정"))
                    {
                        // For a title-only change on an old tag ending in a 제목개정 tag, the new date
                        // is merged into that tag: "[제목개정 d1]" plus "[제목개정 d2]" gives "[제목개정 d1
                        // ,d2]".
                        string NewLastTag = lastTag.Replace(BracketRight, "") + " ," + TitleTag.Replace(BracketLeft + "제목개정", "").Replace(BracketRight, "").Trim() + BracketRight;
                        NewTag = OldTag.Replace(lastTag, NewLastTag);
                    }
                    else
                    {
                        NewTag = NewTag + MoveTag + TitleTag;
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception the message is shown and the new tags are appended to whatever
                // NewTag holds.
                clsCommon.WMsg(ex.ToString(), ex.TargetSite.ToString());
                NewTag = NewTag + MoveTag + TitleTag;
            }
            return NewTag;
        }

        /// <summary>
        /// Copies every attribute of the edited node onto each GLaw node with the same name and
        /// contid whose curstate is not "revised", then writes the serialized GLaw back to the
        /// parent. Attributes that exist only on the GLaw node are kept. Any exception is shown and
        /// logged, and the method returns false.
        /// </summary>
        private bool GLawAttrUpdate(XmlNode newXmlNode)
        {
            try
            {
                string xPath = string.Empty;

                xPath = "descendant::" + newXmlNode.Name
                    + "[@contid=\"" + cComm.getNodeAttVal(newXmlNode, "contid") + "\""
                    + " and not(@curstate=\"revised\")]";

                clsCommon.doc_root cDefLaw = cComm.getDocRoot(_frmRe.cLaw.dcGLawToSB().ToString());
                XmlNodeList findNodeList = cDefLaw.root.SelectNodes(xPath);

                //동일 findNode select값 find
                foreach (XmlNode findNode in findNodeList)
                {
                    XmlNamedNodeMap ChangedAttributes = newXmlNode.Attributes;

                    foreach (XmlNode an in ChangedAttributes)
                    {
                        cComm.setAttVal(findNode, an.Name, an.Value);
                    }
                }
                _frmRe.cLaw.strToDcGLaw(cComm.xmlDocToStr(cDefLaw.xdoc));
            }
            catch (Exception ex)
            {
                string rPath = "descendant::" + clsDef.selXmlNode.Name + "[@contid=\"" +
                               cComm.getSelNodeAttVal("contid") + "\"]\r" + ex.ToString();

                clsCommon.WMsg(rPath, "GLawAttrUpdate 실패");
                cComm.LogWrite(rPath);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets f_contno, f_contsubno and f_title on the new element from its current values and
        /// clones it. For jo, buchick and byul, the clone's content is replaced by an old part
        /// holding a 신설 notice and a new part: the whole element for byul, the inner content
        /// otherwise. The clone is imported into GLaw and inserted next to or under GLaw's copy of
        /// the selected node according to the mode. Returns false after showing and logging any
        /// exception.
        /// </summary>
        private bool insertGLaw(XmlNode FindNode, XmlNode newXmlNode, int nTreeMode)
        {
            try
            {
                clsCommon.doc_root cGLaw = cComm.getDocRoot(_frmRe.cLaw.dcGLawToStr());

                string xPath = string.Empty;

                xPath = "descendant::" + FindNode.Name
                    + "[@contid=\"" + cComm.getNodeAttVal(FindNode, "contid") + "\""
                    + " and not(@curstate=\"revised\")]";


                XmlNode searchNode = cGLaw.root.SelectSingleNode(xPath);
                // The insertion point is the selected node as found by cComm.findSelNode in the
                // GLaw document.
                searchNode = cComm.findSelNode(cGLaw.root);

                // Matches ContSave's ADD rule for buchick: plain cont inside GLaw's new part is
                // cleared before the new structure goes in.
                if (nTreeMode == clsDef.Mode.ADD && searchNode.Name.Equals(clsDef.elem.buchick))
                {
                    XmlNode searchNode2 = searchNode.SelectSingleNode("new");
                    if (searchNode2 != null && searchNode2.FirstChild != null && searchNode2.FirstChild.Name.Equals(clsDef.elem.cont))
                    {
                        searchNode2.InnerXml = "";
                    }
                }

                XmlAttribute nAttr = cGLaw.xdoc.CreateAttribute(clsDef.attr.f_contno);
                nAttr.Value = cComm.getNodeAttVal(newXmlNode, clsDef.attr.contno);
                newXmlNode.Attributes.SetNamedItem(nAttr);

                nAttr = cGLaw.xdoc.CreateAttribute(clsDef.attr.f_contsubno);
                nAttr.Value = cComm.getNodeAttVal(newXmlNode, clsDef.attr.contsubno);
                newXmlNode.Attributes.SetNamedItem(nAttr);

                nAttr = cGLaw.xdoc.CreateAttribute(clsDef.attr.f_title);
                nAttr.Value = cComm.getNodeAttVal(newXmlNode, clsDef.attr.title);
                newXmlNode.Attributes.SetNamedItem(nAttr);


                XmlNode itemNode = newXmlNode.Clone();

                if (newXmlNode.Name.Equals(clsDef.elem.jo) || newXmlNode.Name.Equals(clsDef.elem.buchick) || newXmlNode.Name.Contains(clsDef.elem.byul))
                {
                    itemNode.InnerXml = "";

                    XmlElement oldContents = itemNode.OwnerDocument.CreateElement("old");
                    XmlElement newContents = itemNode.OwnerDocument.CreateElement("new");

                    // PRIDENIX and LANVITOR use a differently spaced 신설 notice.
                    if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR) oldContents.InnerXml = "( 신 설 )"; else oldContents.InnerXml = "(신 설)";

                    if (newXmlNode.Name.Contains(clsDef.elem.byul))
                        newContents.InnerXml = newXmlNode.OuterXml;
                    else
                        newContents.InnerXml = newXmlNode.InnerXml;

                    itemNode.AppendChild(oldContents);
                    itemNode.AppendChild(newContents);
                }

                // Importing is needed because the clone belongs to the law document, and a node
                // from another document cannot be inserted into GLaw.
                itemNode = cGLaw.xdoc.ImportNode(itemNode, true);

                if (nTreeMode == clsDef.Mode.CHANGEDOWN)
                    searchNode.ParentNode.InsertAfter(itemNode, searchNode);
                else if (nTreeMode == clsDef.Mode.CHANGEUP)
                    searchNode.ParentNode.InsertBefore(itemNode, searchNode);
                else if (nTreeMode == clsDef.Mode.ADD)
                    searchNode.AppendChild(itemNode);

                _frmRe.cLaw.strToDcGLaw(cComm.xmlDocToStr(cGLaw.xdoc));
            }
            catch (Exception ex)
            {
                string rPath = "descendant::" + clsDef.selXmlNode.Name + "[@contid=\""
                    + cComm.getSelNodeAttVal("contid") + "\"]\r" + ex.ToString();

                clsCommon.WMsg(rPath, "신규생성실패");
                cComm.LogWrite(rPath);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The validator is switched off before Close so the required-title check does not run
        /// while the form closes.
        /// </summary>
        private void buttonX3_종료_Click(object sender, EventArgs e)
        {
            superValidator1.Enabled = false;

            Close();
        }

        private void comboBoxEx1_구분_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every typed character is marked handled, so typing never changes the kind, and the
            // selection changes only through the list.
            e.Handled = true;

            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds one line per hisitem in the parent's law document, in the form "차수= n , 시행일= s ,
        /// 개정일= p", each preceded by "\r", and shows them in the reused history form. Any exception
        /// is ignored.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                string xPath = string.Empty;
                clsCommon.doc_root cLaw = cComm.getDocRoot(_frmRe.cLaw.dcLawToStr());

                xPath = string.Format("descendant::hisitem");

                XmlNodeList Lnode = cLaw.root.SelectNodes(xPath);
                string strLawInfo = string.Empty;

                foreach (XmlNode xnode in Lnode)
                {
                    strLawInfo = strLawInfo + "\r" + string.Format("차수= {0} , 시행일= {1} , 개정일= {2} ",
                                                                   ExtensionMethods.GetAttVal(xnode,
                                                                       clsDef.hisItemAttr.revcha, ""),
                                                                   ExtensionMethods.GetAttVal(xnode,
                                                                       clsDef.hisItemAttr.startdt, ""),
                                                                   ExtensionMethods.GetAttVal(xnode,
                                                                       clsDef.hisItemAttr.promuldt, ""));
                }

                _frm.StartPosition = FormStartPosition.CenterParent;
                _frm.sHistory = strLawInfo;
                _frm.ShowForm();
            }
            catch
            { }
        }

        /// <summary>
        /// Hides the shared history popup so it does not stay open after this dialog closes.
        /// </summary>
        private void FrmCont_FormClosing(object sender, FormClosingEventArgs e)
        {
            _frm.HideForm();
        }
    }
}
