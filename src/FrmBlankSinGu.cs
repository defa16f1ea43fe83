/*
 * Builds a comparison document for the current law book inside an HWP automation window hosted in
 * panel1. On first show it creates a clsLaw and passes the book info from clsDef.BookInfo to
 * FrmHwpFunc. If canSinGu rejects the article, the program ends; otherwise formShow and
 * makeBlankSinGu build the document. Each rebuild, whether from the reset button or the paper
 * checkbox, goes through makeBlankSinGu, which gets its HWP instance from hwp_hwp1. The shared
 * progress form in Program._fProc is hidden in finally blocks.
 */
using System;
using System.Windows.Forms;

namespace AlveLix
{
    public partial class FrmBlankSinGu : Form
    {
        /// <summary>
        /// Stays false until Shown finishes its first build, so the checkbox handler ignores the
        /// Checked change made in Load and anything before a document exists.
        /// </summary>
        private bool _b1stAct = false;
        private clsCommon cComm = new clsCommon();
        private FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();
        //================================================================================================
        private clsWin.hwpAuto hwp1;

        //=======================================================================
        internal clsLaw cLaw
        {
            get { return _cLaw; }
        }
        private clsLaw _cLaw;

        private HwpObjectLib.IHwpObject axHwpCtrl4save_auto;

        //================================================================================================
        public FrmBlankSinGu()
        {
            InitializeComponent();
        }


        private void FrmBlankSinGu_Load(object sender, EventArgs e)
        {
            // Portrait is the default, and because _b1stAct is still false this neither rebuilds
            // nor touches clsDef.LANDSCAPE.
            checkBoxItem1.Checked = true;

            if (clsWin.hwpAutomation)
            {
                this.buttonItem2.Visible = false;
                this.buttonItem3.Visible = false;
                this.sliderItem1.Visible = false;
            }
        }
        //==================================================================================================

        //{재개정/폐지\가제개정} [조문별 report] 존재하지 않는 조문
        private void FrmBlankSinGu_Shown(object sender, EventArgs e)
        {
            try
            {
                // The form stays minimized while the document is built, and DoEvents lets that
                // window state take effect before the long work starts.
                this.WindowState = FormWindowState.Minimized;
                Application.DoEvents();
                _cLaw = new clsLaw("NotFrmRe");

                _frmHwpFunc.transParameter(clsDef.BookInfo.revCha, clsDef.BookInfo.lawTitle, clsDef.BookInfo.bookId, clsDef.BookInfo.stateHistoryId, clsDef.BookInfo.stateCd);

                // When canSinGu rejects the law data for this revision, the process is ended and
                // the application exits without a build; the finally block still hides the
                // progress form.
                if (!cComm.canSinGu(_cLaw.getLawDc(), clsDef.BookInfo.revCha, true, "신구조문"))
                {
                    //폐지조문/없는조문
                    clsDef.winTitle = this.Text;
                    cComm.ProcessEnd(clsDef.ProcessEndExe, clsDef.winTitle, Application.ProductName + ".vshost");
                    this.Close();
                    Application.Exit();
                    return;
                }
                // Maximizes only after the build, then loads the saved zoom into the slider and
                // opens the checkbox handler to rebuilds.
                formShow();
                this.WindowState = FormWindowState.Maximized;
                sliderItem1.Value = clsDef.viewSize;
                _b1stAct = true;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
            finally
            {
                Program._fProc.HideForm();
            }
        }

        delegate void setContCallback();

        private void formShow()
        {
            try
            {
                // Off the UI thread, formShow re-invokes itself through Invoke and the nested call
                // builds, so makeBlankSinGu runs on the thread that owns the form and panel.
                if (this.InvokeRequired)
                {
                    setContCallback d = new setContCallback(formShow);
                    this.Invoke(d);
                }
                else
                {
                    makeBlankSinGu();
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "formShow");
            }
        }

        private void buttonItem1_Click(object sender, EventArgs e)
        {
            cComm.ProcessEnd(clsDef.ProcessEndExe, clsDef.winTitle, Application.ProductName + ".vshost");
            this.Close();
            Application.Exit();
        }

        private void buttonItem2_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void buttonItem3_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }
        /// <summary>
        /// formShow후 버튼 한번더 누름. 버벅임에 대한 조치..이런...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void buttonItem4_Click(object sender, EventArgs e)
        {
            // Rebuilds from the same _cLaw, with the progress form hidden again in finally.
            Program._fProc.ShowForm();
            try
            {
                makeBlankSinGu();
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);

            }
            finally
            {
                Program._fProc.HideForm();
            }
        }

        private void checkBoxItem1_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            if (!_b1stAct) return;

            // Checked means portrait, so LANDSCAPE is its negation; the new orientation reaches
            // the document only through the rebuild below, which runs only in automation mode.
            clsDef.LANDSCAPE = !checkBoxItem1.Checked;
            if (clsWin.hwpAutomation)
            {
                Program._fProc.ShowForm();
                try
                {
                        makeBlankSinGu();
                }
                catch (Exception ex)
                {
                    clsCommon.WMsg(ex);
                }
                finally
                {
                    Program._fProc.HideForm();
                }
            }

        }

        private void sliderItem1_ValueChanged(object sender, EventArgs e)
        {
            if (clsWin.hwpAutomation) return;
            try
            {
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void makeBlankSinGu()
        {
            try
            {
                // Only automation mode builds anything: it makes sure an HWP instance is live,
                // fills it from the two string forms of _cLaw, then shows page one at 75 percent
                // zoom.
                if (clsWin.hwpAutomation)
                {
                    hwp_hwp1();
                    _frmHwpFunc.sinHwp4s4Blank(hwp1.axHwpCtrl1_auto, _cLaw.dcLawToStr(), _cLaw.dcGLawToStr(), true);

                    hwp1.axHwpCtrl1_auto.MoveFirstPage();
                    hwp1.axHwpCtrl1_auto.ZoomRatio(75);
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);

            }
            finally
            {
                Program._fProc.HideForm();
            }
        }

        private void panel1_Resize(object sender, EventArgs e)
        {
            clsWin.reSize2(hwp1, panel1);
        }

        private void hwp_hwp1()
        {
            // A new instance is made and moved into panel1 only when none exists or hwpAuto_isNull
            // reports its process gone; otherwise the existing window is reused.
            if (hwp1 == null || clsWin.hwpAuto_isNull(hwp1.processId))
            {
                hwp1 = clsWin.hwpAuto_make();
                clsWin.moveHwpToPanel(hwp1, panel1, true);
            }
        }



    }
}
