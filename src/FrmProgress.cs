using System;
using System.Windows.Forms;

namespace AlveLix
{
    /// <summary>
    /// 작업 진행 중 화면 (Program._fProc)
    /// </summary>
    public partial class FrmProgress : Form
    {
        public FrmProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 진행 화면을 맨 앞에 보인다.
        /// </summary>
        public void ShowForm()
        {
            this.TopMost = true;
            this.Show();
            this.BringToFront();
            circularProgress1.IsRunning = true;
            this.Refresh();
        }

        /// <summary>
        /// 진행 화면을 문구와 함께 보인다.
        /// </summary>
        public void ShowForm(string msg)
        {
            label1.Text = msg;
            ShowForm();
        }

        public void HideForm()
        {
            circularProgress1.IsRunning = false;
            this.Hide();
        }

        /// <summary>
        /// 진행 중 : 진행 표시를 다시 그린다.
        /// </summary>
        public void ing()
        {
            circularProgress1.IsRunning = true;
            circularProgress1.Refresh();
        }
    }
}
