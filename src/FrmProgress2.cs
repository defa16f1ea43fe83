using System;
using System.Windows.Forms;

namespace AlveLix
{
    /// <summary>
    /// 단계별 진행 막대 화면 (Program.progress : 한글편집기 로드 등)
    /// </summary>
    public partial class FrmProgress2 : Form
    {
        public FrmProgress2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 진행 막대의 최대값과 현재값
        /// </summary>
        public void setBarVal(int max, int val)
        {
            progressBar1.Maximum = max;
            progressBar1.Value = val;
        }

        /// <summary>
        /// 한 단계 진행
        /// </summary>
        public void perform()
        {
            progressBar1.PerformStep();
            progressBar1.Refresh();
        }

        public void showForm(string msg)
        {
            label1.Text = msg;
            this.TopMost = true;
            this.Show();
            this.BringToFront();
            this.Refresh();
        }

        public void hideForm()
        {
            this.Hide();
        }
    }
}
