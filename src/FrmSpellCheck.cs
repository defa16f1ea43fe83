/*
 * Loads HTML text into an embedded HWP automation instance, sets one font and size on all of it,
 * and starts the spelling check. The caller passes the text through ShowDialog. On Shown, the
 * instance is created and docked into panel2, formatted and checked. Save exports the document as
 * HTML into the FrmRe given by SetParent and closes with OK, while cancel closes without writing.
 * Every close path re-enables FrmRe's 맞춤법검사c, so SetParent must be called before the form is
 * shown.
 */
using System;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;

namespace AlveLix
{
    public partial class FrmSpellCheck : Form
    {
        private clsWin.hwpAuto hwp1;
        public string s
        {
            get { return _s; }
            set { _s = value; }
        }
        clsCommon cComm = new clsCommon();
        private FrmRe _frmRe;
        private editer_tool _edit_tooTable = new editer_tool();
        private string _s = string.Empty;
        public FrmSpellCheck()
        {
            InitializeComponent();
        }

        public void SetParent(FrmRe frmRe)
        {
            this._frmRe = frmRe;
        }

        /// <summary>
        /// An empty string skips loading and formatting, but the check still runs on the empty
        /// document.
        /// </summary>
        public DialogResult ShowDialog(string s,IWin32Window parent) {
            _s = s;
            return base.ShowDialog(parent);

        }

        private void hwpSetting()
        {

        }
        private void FrmSpellCheck_Shown(object sender, EventArgs e)
        {
            // With automation off, nothing is loaded and no check runs.
            if (clsWin.hwpAutomation)
            {
                hwp_hwp1();
                FrmSpellCheck_Shown_auto(hwp1.axHwpCtrl1_auto);
            }
        }

        private void FrmSpellCheck_Shown_auto(HwpObjectLib.IHwpObject axHwpCtrl1)
        {
            if (!_s.Equals(""))
            {
                FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();
                axHwpCtrl1.SetTextFile(_s, "HTML", "insertfile");


                // Selecting everything first makes the CharShape action apply to the whole loaded
                // text. GetDefault fills the set before only the face names and height are
                // overridden.
                axHwpCtrl1.Run("SelectAll");
                HwpObjectLib.IDHwpAction action = axHwpCtrl1.CreateAction("CharShape");
                HwpObjectLib.IDHwpParameterSet set = action.CreateSet();
                action.GetDefault(set);
                set.SetItem("FaceNameHangul", clsDef.sFont);
                set.SetItem("FaceNameLatin", clsDef.sFont);
                set.SetItem("FaceNameOther", clsDef.sFont);
                set.SetItem("FaceNameHanja", clsDef.sFont);
                set.SetItem("FaceNameUser", clsDef.sFont);
                set.SetItem("FaceNameSymbol", clsDef.sFont);
                set.SetItem("FaceNameJapanese", clsDef.sFont);
                set.SetItem("Height", 1000);

                action.Execute(set);
                // Paragraph shape, caret move and zoom are applied through FrmHwpFunc helpers
                // after the character shape and before the check starts.
                _frmHwpFunc.hwpParaShape(axHwpCtrl1, 4, 0, 160);
                _frmHwpFunc.hwpMoveFirstPageCaret(axHwpCtrl1);

                _frmHwpFunc.hwpViewProperties(axHwpCtrl1, "ViewZoomNormal");

            }
            // Runs even when no text was loaded.
            axHwpCtrl1.Run("SpellingCheck");

        }

        private void create_axHwpCtrl1() {

        }

        private void buttonItem3_Click(object sender, EventArgs e)
        {
            // This local shadows the _s field, so the field keeps the original input.
            string _s = string.Empty;
            // With automation off, an empty string is written to sCheckedStr. The whole document
            // is exported as HTML.
            if (clsWin.hwpAutomation) _s = hwp1.axHwpCtrl1_auto.GetTextFile("HTML", "").ToString();
            _frmRe.sCheckedStr = _s;

            DialogResult = DialogResult.OK;
            this.Close();

        }

        private void buttonItem5_Click(object sender, EventArgs e)
        {
            // Reruns the check on the current document, so a second pass can follow manual edits.
            if (clsWin.hwpAutomation)   hwp1.axHwpCtrl1_auto.Run("SpellingCheck");
        }

        private void buttonItem4_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmSpellCheck_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for save, cancel and closing the window alike, and requires that SetParent was
            // called.
            _frmRe.맞춤법검사c.Enabled = true;
        }

        private void panel2_Resize(object sender, EventArgs e)
        {
            // hwp1 is null until Shown creates it.
            clsWin.reSize2(hwp1, panel2);
        }


        /// <summary>
        /// Creates a new instance when none exists or when hwpAuto_isNull returns true for its
        /// processId, and docks it into panel2. Otherwise it keeps the current instance.
        /// </summary>
        private void hwp_hwp1()
        {
            if (hwp1 == null || clsWin.hwpAuto_isNull(hwp1.processId))
            {
                hwp1 = clsWin.hwpAuto_make();
                clsWin.moveHwpToPanel(hwp1, panel2, true);
            }

        }

    }
}
