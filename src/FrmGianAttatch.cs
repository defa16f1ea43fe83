/*
 * Opens the file named by _openfile in an HWP automation window hosted in panel1, and the user
 * either saves it to a new temporary file or cancels. The caller sets _openfile before showing the
 * form. After an OK dialog result, the caller reads the saved path from _savedFile.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace AlveLix
{
    public partial class FrmGianAttatch : Form
    {
        private clsCommon cComm = new clsCommon();
        internal string _openfile = string.Empty;
        internal string _savedFile = string.Empty;
        private FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();

        //==============================================================
        private clsWin.hwpAuto hwp1;
        //==============================================================
        public FrmGianAttatch()
        {
            InitializeComponent();
        }

        private void FrmGianAttatch_Load(object sender, EventArgs e)
        {
            buttonItem_prt.Visible = false;
            sliderItem1.Visible = false;
        }


        private void FrmGianAttatch_Shown(object sender, EventArgs e)
        {
            hwp_hwp1();
            // Opens the file in the format given by saveExtension, and TopMost keeps the editor
            // above other windows.
            hwp1.axHwpCtrl1_auto.Open(_openfile, ExtensionMethods.saveExtension(_openfile), clsWin.versionwarning);
            this.TopMost = true;
        }


        private void buttonItem_상신new_Click(object sender, EventArgs e)
        {
            // The new name is a generated FileID plus the original extension, inside
            // clsDef.tmpPath. The save format is that extension upper-cased without its dot, so
            // .hwp saves as HWP, which means _openfile must have an extension.
            string _savefile = string.Format(Path.Combine(clsDef.tmpPath, cComm.getID("FileID") + Path.GetExtension(_openfile)));
            if (clsWin.hwpAutomation)
                hwp1.axHwpCtrl1_auto.SaveAs(_savefile, Path.GetExtension(_savefile).ToUpper().Substring(1), "");

            _savedFile = _savefile;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonItem_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }



        private void sliderItem1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }






        /// <summary>
        /// HWP컨트롤 생성
        /// </summary>
        private void create_axHwpCtrl1()
        {
            if (clsWin.hwpAutomation) return;
        }
        //========================================
        private void panel1_Resize(object sender, EventArgs e)
        {
            clsWin.reSize2(hwp1, panel1);
        }

        private void hwp_hwp1()
        {
            // Reuses the live instance, and makes a new one and moves it into panel1 only when
            // none exists or its process is gone.
            if (hwp1 == null || clsWin.hwpAuto_isNull(hwp1.processId))
            {
                hwp1 = clsWin.hwpAuto_make();
                clsWin.moveHwpToPanel(hwp1, panel1, true);
            }
        }


    }









}
