/*
 * Dialog for choosing the download format (HWP, DOCX or PDF) and its options. Checkbox handlers
 * keep the two one-file options consistent with the chosen format. Settings go into static fields
 * on clsDef, some as boxes change and the tag setting when OK is pressed. Load and Shown adjust
 * defaults by clsDef.site.
 */
using System;
using System.Windows.Forms;

namespace AlveLix
{
    public partial class FrmSelectFormat : DevComponents.DotNetBar.Metro.MetroForm
    {
        private FrmDownLaw _frm;



        public void SetParent(FrmDownLaw frmParent)
        {
            _frm = frmParent;
        }


        public FrmSelectFormat()
        {
            InitializeComponent();
        }

        private void buttonX_OK_Click(object sender, EventArgs e)
        {
            if (this.checkBoxX_hideTag.Checked)
                clsDef.HIDETAG = true;
            else
                clsDef.HIDETAG = false;

            

            // PDF and whole-document merging both imply that body and appendix share one file, so
            // the flag is forced on before closing.
            if (checkBoxX_TotalOneFile.Checked || checkBoxX_PDF.Checked)
                checkBoxX_ONEFILEBYUL.Checked = true;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonX_CANCEL_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void checkBoxX_HWP_CheckedChanged(object sender, EventArgs e)
        {
            // The merge-everything option is offered only for HWP or PDF.
            checkBoxX_TotalOneFile.Visible = (checkBoxX_HWP.Checked || checkBoxX_PDF.Checked);
        }

        private void checkBoxX_PDF_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxX_TotalOneFile.Visible = (checkBoxX_HWP.Checked || checkBoxX_PDF.Checked);
            if (checkBoxX_PDF.Checked)
            {
                this.checkBoxX_ONEFILEBYUL.Checked = true;
            }
        }

        /// <summary>
        /// Merging everything already implies the body-and-appendix option, so that option is
        /// hidden and forced on.
        /// </summary>
        private void checkBoxX_TotalOneFile_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxX_TotalOneFile.Checked)
            {
                checkBoxX_ONEFILEBYUL.Visible = false;
                checkBoxX_ONEFILEBYUL.Checked = true;
            }
            else
            {
                // While DOCX is selected, the body-and-appendix option stays hidden.
                if (!checkBoxX_DOCX.Checked)
                    checkBoxX_ONEFILEBYUL.Visible = true;
            }
        }

        private void checkBoxX_DOCX_CheckedChanged(object sender, EventArgs e)
        {
            // DOCX clears and hides both one-file options.
            if (checkBoxX_DOCX.Checked)
            {
                checkBoxX_ONEFILEBYUL.Checked = false;
                checkBoxX_ONEFILEBYUL.Visible = false;

                checkBoxX_TotalOneFile.Visible = false;
                checkBoxX_TotalOneFile.Checked = false;
            }
            else
            {
                checkBoxX_ONEFILEBYUL.Visible = true;
            }
        }

        private void FrmSelectFormat_Shown(object sender, EventArgs e)
        {
            //개정본은 본문과 별표는 별도의 파일로 받도록
            if (clsDef.site == clsDef.SiteList.ZENTENIA)
            {
                labelX3.Visible = false;
                checkBoxX_PDF.Visible = false;
                checkBoxX_PDF.Checked = false;
            }
            else if (clsDef.site == clsDef.SiteList.BELDETEC)
                checkBoxX_TotalOneFile.Checked = true;

            // The box may already be false, in which case CheckedChanged does not fire, so USEGLAW
            // is assigned directly to stay in sync.
            checkBoxX_useglaw.Checked = false;
            clsDef.USEGLAW = checkBoxX_useglaw.Checked;
                
        }

        private void FrmSelectFormat_Load(object sender, EventArgs e)
        {
            if (clsDef.site == clsDef.SiteList.PELTENEX)
                checkBoxX1.Checked = false;

            // Assigned directly because the handler runs only when Checked actually changes, and
            // the designer default is already true.
            clsDef.headerFooter = checkBoxX1.Checked;


            // This runs in Load, before Shown, so Shown's site-specific changes apply on top of
            // it.
            if(clsDef.site == clsDef.SiteList.BELDETEC)
                checkBoxX_hideTag.Checked = false;
            this.TopMost = true;
        }

        private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
        {
            clsDef.headerFooter = checkBoxX1.Checked;
        }

        private void checkBoxX_useglaw_CheckedChanged(object sender, EventArgs e)
        {
            clsDef.USEGLAW = checkBoxX_useglaw.Checked;
        }
    }
}
