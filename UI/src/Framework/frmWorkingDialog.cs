using System;
using System.Drawing;
using System.Windows.Forms;
using CommonInterface;

namespace UI.Framework
{
    /// <summary>
    /// 工作进度对话框：显示消息，工作结束时自动关闭
    /// </summary>
    public class frmWorkingDialog : Form
    {
        private IWorkingItem m_oWorkingItem;
        private Timer m_timer = new Timer();

        public frmWorkingDialog(IWorkingItem oWorkingItem, string strMessage)
        {
            m_oWorkingItem = oWorkingItem;
            Text = "请稍候";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 80);
            Label lblMessage = new Label();
            lblMessage.Text = strMessage;
            lblMessage.SetBounds(12, 10, 296, 24);
            ProgressBar pbWorking = new ProgressBar();
            pbWorking.Style = ProgressBarStyle.Marquee;
            pbWorking.SetBounds(12, 40, 296, 20);
            Controls.Add(lblMessage);
            Controls.Add(pbWorking);
            m_timer.Interval = 200;
            m_timer.Tick += new EventHandler(m_timer_Tick);
        }

        // Started once shown, so that the timer belongs to this dialog's thread and window.
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_timer.Start();
        }

        private void m_timer_Tick(object sender, EventArgs e)
        {
            if (!m_oWorkingItem.IsWorking())
            {
                m_timer.Stop();
                // Ends the modal loop even while another window (a message box) has disabled this one.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
