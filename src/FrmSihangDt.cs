/*
 * Asks for a date for one title and returns it as a yyyyMMdd string. The caller sets sTitle and,
 * if it has one, sSihangStart before showing. After DialogResult.OK, it reads the new value back
 * from sSihangStart.
 */
using System;
using System.Windows.Forms;

namespace AlveLix
{
    public partial class FrmSihangDt : Form
    {
        private FrmRe _frmRe;
        public FrmSihangDt()
        {
            InitializeComponent();
        }
        clsCommon cComm = new clsCommon();
        clsDef cDef = new clsDef();
        /// <summary>
        /// FrmRe form 절대경로
        /// </summary>
        /// <param name="frmParent">FrmRe form</param>
        public void SetParent(FrmRe frmParent)
        {
            this._frmRe = frmParent;
        }
        //============================================================================================
        public string sSihangStart
        {
            get { return _sSihangStart; }
            set { _sSihangStart = value; }
        }
        private string _sSihangStart = "";
        //----------------------------------------------------------
        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }
        private string _sTitle = "";
        //============================================================================================

        private void FrmSihangDt_Shown(object sender, EventArgs e)
        {
            textBoxX1.Text = _sTitle;
            // An empty start value leaves the picker at its own default; otherwise the string must
            // be one DateTime.Parse accepts.
            if (_sSihangStart != "")
                dateTimeInput1_시행일.Value = DateTime.Parse(_sSihangStart);
        }

        private void buttonX2_저장_Click(object sender, EventArgs e)
        {
            try
            {
                // The picker value is formatted as yyyyMMdd, so 2012-08-01 becomes 20120801.
                // DateTime.MinValue formats as 00010101 and is rejected, as is any conversion
                // error, and either way the dialog stays open.
                _sSihangStart = Convert.ToDateTime(dateTimeInput1_시행일.Value.ToString()).ToString("yyyyMMdd");

                if (_sSihangStart == "00010101")
                {
                    clsCommon.WMsg("날짜 형식을 올바로 입력하세요!");
                    return;
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception)
            {
                clsCommon.WMsg("날짜 형식을 올바로 입력하세요!");
            }

        }

        private void buttonX3_종료_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
