/*
 * Shows a law document in a maximized modal dialog and adds a report on the first break in its
 * article numbering. The caller passes the law keys through the ShowDialog overload, which stores
 * them in fields before the modal loop starts. When the form is first shown, the Shown handler
 * disables both toolbar buttons, loads the text into textControl1 through sinWord, and then runs
 * chkJoNumber on the document root for the law key. The check walks the selected XML nodes in
 * document order and appends any error text at the end of the control. The save button closes the
 * form with OK, the cancel button closes it with Cancel, and closing disposes the text control.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using TXTextControl;


namespace AlveLix
{
    public partial class FrmSinguOk : Form
    {
        private FrmRe _frmRe;

        public void SetParent(FrmRe frmRe)
        {
            _frmRe = frmRe;
        }

        /// <summary>
        /// cComm supplies the document root, attribute reads and display names that the numbering
        /// check depends on.
        /// </summary>
        private clsCommon cComm = new clsCommon();
        private clsDef cDef = new clsDef();
        /// <summary>
        /// _fTXTfunc loads the text and also moves the caret and appends text in textControl1.
        /// </summary>
        private FrmTXTFunc _fTXTfunc = new FrmTXTFunc();
        private FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();

        /// <summary>
        /// These are set only by the ShowDialog overload below, so they stay empty if the form is
        /// opened through the inherited ShowDialog.
        /// </summary>
        private string _sLaw = string.Empty;
        private string _sGLaw = string.Empty;
        private string _sStatecd = string.Empty;

        public FrmSinguOk()
        {
            InitializeComponent();

            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// The fields must be stored before base.ShowDialog, because Shown fires inside that call
        /// and reads them.
        /// </summary>
        public DialogResult ShowDialog(string Law, string gLaw, string statecd, IWin32Window parent)
        {
            _sLaw = Law;
            _sGLaw = gLaw;
            _sStatecd = statecd;

            return base.ShowDialog(parent);
        }

        /// <summary>
        /// Both buttons stay disabled while loading and checking run, so the dialog cannot be
        /// closed part way through.
        /// </summary>
        private void FrmSinguOk_Shown(object sender, EventArgs e)
        {
            this.buttonItem1.Enabled = false;
            this.buttonItem2.Enabled = false;
            wordSinGu();
        }

        /// <summary>
        /// Both outcomes of sinWord lead to the same numbering check and enable the save button.
        /// The finally block enables the cancel button even after an exception is reported, and
        /// with ControlBox off that button is the way out of the dialog.
        /// </summary>
        private void wordSinGu()
        {
            try
            {
                if (_fTXTfunc.sinWord(textControl1, _sGLaw) == true)
                {
                    chkJoNumber(_sLaw);
                    this.buttonItem1.Enabled = true;
                }
                else
                {
                    this.buttonItem1.Enabled = true;
                    this.buttonItem2.Enabled = true;
                    chkJoNumber(_sLaw);
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "wordSinGu");
            }
            finally
            {
                this.buttonItem2.Enabled = true;
            }
        }


        /// <summary>
        /// Checks that article numbers rise by one and that branch numbers under a repeated number
        /// rise by one. It stops at the first error and writes one message for it. Example: 1, 2,
        /// 2-2, 2-3, 3 passes, while 1, 3 fails at 3.
        /// </summary>
        private void chkJoNumber(string law)
        {
            try
            {
                this.buttonItem1.Enabled = true;

                clsCommon.doc_root root = cComm.getDocRoot(law);

                // Selects only nodes whose endcha is 9999 and whose curstate is not revised.
                string sPath = string.Format("{0}{1}[@endcha=\"9999\" and not(@curstate=\"revised\")]", clsDef.descendant, clsDef.elem.jo);

                bool errStSrh = false;
                bool bFirst = true;
                string sContno = string.Empty;

                XmlNodeList nList = root.root.SelectNodes(sPath);

                // joNo holds the last accepted number and joSuNo its branch number. Both start at
                // 0, so the first node must carry number 1 (0 + 1).
                int joNo = 0;
                int joSuNo = 0;

                foreach (XmlNode child in nList)
                {
                    //조가 아닌 조문들은 초기화
                    if (!child.Name.Equals(clsDef.elem.jo))
                    {
                        // Compares the parent's contno with the previous node's parent. When it
                        // differs, the count restarts, so numbering inside each new parent must
                        // begin again at 1.
                        if (!sContno.Equals(cComm.getNodeAttVal(child.ParentNode, clsDef.attr.contno)))
                            joNo = 0;
                    }

                    //부칙의 조문목차는 무시한다.
                    if (child.ParentNode.Name.Equals(clsDef.elem.buchick))
                    {
                        // break ends the whole scan, so nothing after the first such node is
                        // checked.
                        break;
                    }

                    // A non-numeric contno throws here. The catch below reports it through WMsg
                    // and appends no numbering report.
                    int vContno = Convert.ToInt32(cComm.getNodeAttVal(child, "contno"));

                    string vContSubno = cComm.getNodeAttVal(child, "contsubno");

                    // A missing branch number counts as 0.
                    if (vContSubno == "")
                        vContSubno = "0";

                    int vContSubNo = Convert.ToInt32(vContSubno);

                    string sERR = string.Empty;

                    if (joNo == vContno)
                    {
                        // A repeated number is accepted as the first branch only with sub-number
                        // 2, as in 5 followed by 5-2. Later branches must rise by one, so 5-2
                        // followed by 5-4 fails because 2 + 1 ≠ 4.
                        if (joSuNo == 0 && vContSubNo == 2)
                        {
                            joSuNo = vContSubNo;
                            joNo = vContno;
                        }
                        else if ((joSuNo + 1) != vContSubNo)
                        {
                            errStSrh = true;
                            sERR = cComm.HNAME(child.Name) + "번호오류 : " + vContno + cComm.HNAME(child.Name) + "가 중복되었거나 조가지번호가 맞지 습니다!\r";
                            joSuNo = 0;
                            joNo++;
                        }
                        else
                        {
                            joSuNo = joSuNo + 1;
                            joNo = vContno;
                        }
                    }
                    else
                    {
                        // A new number must be exactly one above the last. After 1, a 3 gives joNo
                        // + 1 = 2 ≠ 3, and the message reports 3 coming after 1.
                        if ((joNo + 1) != vContno)
                        {
                            errStSrh = true;
                            sERR = cComm.HNAME(child.Name) + "번호오류 : " + joNo + cComm.HNAME(child.Name) + "다음에 " + vContno + cComm.HNAME(child.Name) + "가 나왔습니다!\r";
                            joNo++;
                            joSuNo = 0;

                        }
                        else
                        {
                            joSuNo = vContSubNo;
                            joNo = vContno;
                        }
                    }

                    // The heading goes at the end of the document, just before the first message.
                    if (bFirst && errStSrh)
                    {
                        _fTXTfunc.moveLastPage(textControl1);
                        _fTXTfunc.appendText(textControl1, clsDef.PARASTYPE.junBody, AppendSettings.AllowTextJoin, "  ");
                        _fTXTfunc.appendText(textControl1, clsDef.PARASTYPE.junBody, AppendSettings.AllowTextJoin, "  ");
                        _fTXTfunc.appendText(textControl1, clsDef.PARASTYPE.junBody, AppendSettings.AllowTextJoin, "\r\r\r목차오류내역");

                        bFirst = false;
                    }
                    if (errStSrh)
                    {
                        _fTXTfunc.appendText(textControl1, clsDef.PARASTYPE.junBody, AppendSettings.AllowTextJoin, sERR);
                        errStSrh = false;
                        // Leaving the loop here means at most one error message is written.
                        break;
                    }

                    // This parent contno is the value the comparison at the top of the loop checks
                    // on the next pass.
                    sContno = cComm.getNodeAttVal(child.ParentNode, clsDef.attr.contno);
                }

                // Returns the caret to the start so the user sees the document first.
                _fTXTfunc.moveFirstPage(textControl1);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "chkJoNumber");
            }
        }

        /// <summary>
        /// Runs the same numbering check separately for each of five element types, resetting the
        /// counters for each type. bFirst is shared, so the heading is written only once. break
        /// leaves only the inner loop, so one message per type can appear. Errors are reported
        /// under the label chkJoNumber.
        /// </summary>
        private void chkJoNumber_20220518(string law)
        {
            try
            {
                this.buttonItem1.Enabled = true;

                clsCommon.doc_root root = cComm.getDocRoot(law);

                string sPath = string.Empty;

                string[] joArr = { clsDef.elem.pyun, clsDef.elem.jang, clsDef.elem.jeol, clsDef.elem.gwan, clsDef.elem.jo };

                bool errStSrh = false;
                bool bFirst = true;
                string sContno = string.Empty;

                //Xpath생성
                string expr;

                foreach (string joElem in joArr)
                {
                    // Builds the XPath with a literal "descendant::" prefix instead of
                    // clsDef.descendant.
                    expr = "descendant::" + joElem + "[@endcha=\"9999\" and not(@curstate=\"revised\")]";
                    sPath = expr;

                    XmlNodeList nList = root.root.SelectNodes(sPath);

                    int joNo = 0;
                    int joSuNo = 0;

                    foreach (XmlNode child in nList)
                    {
                        //조가 아닌 조문들은 초기화
                        if (!child.Name.Equals(clsDef.elem.jo))
                        {
                            if (!sContno.Equals(cComm.getNodeAttVal(child.ParentNode, clsDef.attr.contno)))
                                joNo = 0;
                        }

                        //부칙의 조문목차는 무시한다.
                        if (child.ParentNode.Name.Equals(clsDef.elem.buchick))
                        {
                            break;
                        }

                        int vContno = Convert.ToInt32(cComm.getNodeAttVal(child, "contno"));

                        string vContSubno = cComm.getNodeAttVal(child, "contsubno");

                        if (vContSubno == "")
                            vContSubno = "0";

                        int vContSubNo = Convert.ToInt32(vContSubno);

                        string sERR = string.Empty;

                        if (joNo == vContno)
                        {
                            if (joSuNo == 0 && vContSubNo == 2)
                            {
                                joSuNo = vContSubNo;
                                joNo = vContno;
                            }
                            else if ((joSuNo + 1) != vContSubNo)
                            {
                                errStSrh = true;
                                sERR = cComm.HNAME(joElem) + "번호오류 : " + vContno + cComm.HNAME(joElem) + "가 중복되었거나 조가지번호가 맞지 습니다!\r";
                                joSuNo = 0;
                                joNo++;
                            }
                            else
                            {
                                joSuNo = joSuNo + 1;
                                joNo = vContno;
                            }
                        }
                        else
                        {
                            if ((joNo + 1) != vContno)
                            {
                                errStSrh = true;
                                sERR = cComm.HNAME(joElem) + "번호오류 : " + joNo + cComm.HNAME(joElem) + "다음에 " + vContno + cComm.HNAME(joElem) + "가 나왔습니다!\r";
                                joNo++;
                                joSuNo = 0;

                            }
                            else
                            {
                                joSuNo = vContSubNo;
                                joNo = vContno;
                            }
                        }

                        if (bFirst && errStSrh)
                        {
                            _fTXTfunc.moveLastPage(textControl1);
                            _fTXTfunc.appendText(textControl1, clsDef.PARASTYPE.junBody, AppendSettings.AllowTextJoin, "  ");
                            _fTXTfunc.appendText(textControl1, clsDef.PARASTYPE.junBody, AppendSettings.AllowTextJoin, "  ");
                            _fTXTfunc.appendText(textControl1, clsDef.PARASTYPE.junBody, AppendSettings.AllowTextJoin, "\r\r\r목차오류내역");

                            bFirst = false;
                        }
                        if (errStSrh)
                        {
                            _fTXTfunc.appendText(textControl1, clsDef.PARASTYPE.junBody, AppendSettings.AllowTextJoin, sERR);
                            errStSrh = false;
                            break;
                        }
                        sContno = cComm.getNodeAttVal(child.ParentNode, clsDef.attr.contno);
                    }
                }

                _fTXTfunc.moveFirstPage(textControl1);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "chkJoNumber");
            }
        }

        /// <summary>
        /// Closing with OK tells the caller to store the result.
        /// </summary>
        private void buttonItem1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closing with Cancel tells the caller not to store it.
        /// </summary>
        private void buttonItem2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmSinguOk_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, so callers must not read textControl1 after the dialog returns.
            textControl1.Dispose();
        }
    }
}
