/*
 * Shows a law document inside an HWP automation window embedded in panel1_HWP or, in save mode,
 * saves it and exits. Load hides the print, save and zoom toolbar group when automation is off.
 * Shown creates or reuses hwp1, creates a second HWP object for saving, then calls
 * FrmDown_Shown_auto. That method sets global clsDef flags, drives the shared Program._fProc
 * progress form, and calls formShow. formShow builds a clsLaw and writes its text into hwp1, so
 * hwp1 must exist before formShow runs.
 */
using System;
using System.Windows.Forms;

using System.Diagnostics;


namespace AlveLix
{
    public partial class FrmDown : Form
    {
        #region 전역 변수 

        HwpObjectLib.IHwpObject axHwpCtrl1_auto = null;
        clsWin.hwpAuto hwp1;

        /// <summary>
        /// Second HWP object, created in FrmDown_Shown by clsWin.initHwp(0). In save mode the
        /// displayed document is copied into it, saved and then cleared.
        /// </summary>
        HwpObjectLib.IHwpObject axHwpCtrl4save_auto = null;

        internal static Process axHwpCtrl1_auto_process;
        IntPtr axHwpCtrl1_auto_IntPtr = IntPtr.Zero;

        /// <summary>
        /// Set only by formShow, so cLaw returns null until the Shown handler has run with
        /// automation enabled.
        /// </summary>
        private clsLaw _cLaw = null;
        internal clsLaw cLaw
        {
            get
            {
                return _cLaw;
            }
        }

        clsCommon cComm = new clsCommon();

        #endregion

        /// <summary>
        /// Helper form used here only for its methods, which fill, copy and save HWP documents.
        /// </summary>
        FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();

        #region 기본컨트롤 이벤트

        #region Load

        public FrmDown()
        {
            InitializeComponent();
        }

        private void FrmDown_Load(object sender, EventArgs e)
        {
            // itemContainer1 holds the print and save buttons, the ZOOM menu and the slider, so
            // all of them disappear together.
            if ( clsWin.hwpAutomation == false) this.itemContainer1.Visible = false;
        }

        #endregion

        #region Shown

        /// <summary>
        /// Shown fires on first display. hwp1 is prepared before the display step because formShow
        /// writes into hwp1.axHwpCtrl1_auto. Exceptions here are swallowed, and the finally block
        /// hides the progress form in every case.
        /// </summary>
        private void FrmDown_Shown(object sender, EventArgs e)
        {
            try
            {
                if (clsWin.hwpAutomation == true)
                {
                    this.hwp_hwp1();                

                    this.axHwpCtrl4save_auto = clsWin.initHwp(0);

                    FrmDown_Shown_auto(this.hwp1.axHwpCtrl1_auto, this.axHwpCtrl4save_auto);
                }
            }
            catch
            {
            }
            finally
            {
                Program._fProc.HideForm();
            }
        }

        private void FrmDown_Shown_auto(HwpObjectLib.IHwpObject axHwpCtrl1, HwpObjectLib.IHwpObject axHwpCtrl4save)
        {
            try
            {
                // These global flags are set before formShow builds the clsLaw, so document
                // generation sees them. LANVITOR turns SHOWGONGPOIL on, and WELDANEX turns title
                // and tag colouring off.
                clsDef.exceptByul = false;

                Program._fProc.ShowForm();
                Program._fProc.ing();

                // Processes pending window messages so the progress form just shown can paint
                // before the document is built on this same thread.
                Application.DoEvents();

                clsDef.HIDETAG = false;

                if (clsDef.site == clsDef.SiteList.LANVITOR)
                {
                    clsDef.SHOWGONGPOIL = true;
                }
                else
                {
                    clsDef.SHOWGONGPOIL = false;
                }

                clsDef.fileview4down = true;

                this.TopMost = false;

                if (clsDef.site == clsDef.SiteList.WELDANEX)
                {
                    clsDef.colorJoTitle = false;
                    clsDef.COLORTAG = false;
                }

                Program._fProc.circularProgress1.BringToFront();
                this.formShow();

                // In save mode the document never stays on screen. It is copied into the save
                // object, saved under clsDef.BookInfo.lawTitle, cleared there, and the application
                // then exits.
                if (clsDef.prtMokcha4Save == true)
                {
                    this.WindowState = FormWindowState.Minimized;
                    Program._fProc.HideForm();

                    Application.DoEvents();

                    _frmHwpFunc.copyHwp(axHwpCtrl4save, axHwpCtrl1);

                    _frmHwpFunc.hwpSave(axHwpCtrl4save, clsDef.BookInfo.lawTitle);
                    axHwpCtrl4save.Clear("1");

                    this.Close();
                    // Application.Exit returns to this method, so the title and slider lines below
                    // still run in save mode.
                    Application.Exit();

                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                    Program._fProc.HideForm();

                    Application.DoEvents();
                    
                }

                // The close button later passes this stored title to ProcessEnd.
                clsDef.winTitle = this.Text;

                // The slider's range is 50 to 500, as set in the designer.
                this.sliderItem1.Value = clsDef.viewSize;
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

        void formShow()
        {
            try
            {
                // Re-dispatches itself onto the UI thread through the parameterless
                // setContCallback. Invoke waits until that call finishes.
                if (this.InvokeRequired)
                {
                    setContCallback d = new setContCallback(formShow);
                    this.Invoke(d, new object[] { });
                }
                else
                {                    
                    // Each call builds a fresh clsLaw and replaces _cLaw. Its dcLawToStr text is
                    // what junHwp4s loads into the displayed HWP object.
                    this._cLaw = new AlveLix.clsLaw("FrmMokchaPrt");

                    if ( clsWin.hwpAutomation == true ) this._frmHwpFunc.junHwp4s(this.hwp1.axHwpCtrl1_auto, this._cLaw.dcLawToStr(), true, null);

                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "formShow");
            }
        }
        #endregion

        #region Closed

        private void 닫기r_Click(object sender, EventArgs e)
        {
            // ProcessEnd receives the configured executable, the title stored at Shown time and
            // this application's .vshost name. Then the form closes and the application exits.
            cComm.ProcessEnd(clsDef.ProcessEndExe, clsDef.winTitle, Application.ProductName + ".vshost");
            this.Close();
            Application.Exit();
        }

        private delegate void setContCallback();

        private void FrmDown_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void FrmDown_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion

        #endregion

        #region 출력&저장

        #region 출력
        private void 인쇄r_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region 저장
        private void 저장r_Click(object sender, EventArgs e)
        {
            
        }

        #endregion

        #endregion

        #region 줌 변경
        private void changeZoomL(object sender, EventArgs e)
        {
            try
            {
                
            }
            catch
            {
            }
        }

        private void sliderItem1_ValueChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {

                clsCommon.WMsg(ex);
            }
        }
        #endregion

        #region 문서 크기 조정

        private void panel1_HWP_Resize(object sender, EventArgs e)
        {
            // Keeps the embedded HWP window sized to the panel.
            clsWin.reSize2(this.hwp1, this.panel1_HWP);
        }
        #endregion

        /// <summary>
        /// COM 한글 Automation 공통 객체 생성 및 초기화
        /// </summary>
        private void hwp_hwp1()
        {
            // Reuses hwp1 while possible. A new instance is made, and its window moved into
            // panel1_HWP, only when hwp1 is null or hwpAuto_isNull returns true for its processId.
            if (this.hwp1 == null || clsWin.hwpAuto_isNull(this.hwp1.processId) == true)
            {
                this.hwp1 = clsWin.hwpAuto_make();

                clsWin.moveHwpToPanel(hwp1, this.panel1_HWP, true);
            }
        }

        private void create_axHwpCtrl4save(Panel panNel)
        {
            if (clsWin.hwpAutomation == true)
            {
            }
        }
        
    }
}
