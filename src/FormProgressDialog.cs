/*
 * Progress window whose message label, count label and bar are public fields that the caller
 * updates directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GoDriveOCR
{
    /// <summary>
    /// 処理の進み具合を表示するモードレスのダイアログ
    /// </summary>
    public class FormProgressDialog : Form
    {
        public ProgressBar ProgressBar;
        public Label LbCount;
        public Label LbMessage;

        public FormProgressDialog(Form owner)
        {
            InitializeComponent();
            // 呼び出し元の中央に表示する
            this.StartPosition = FormStartPosition.Manual;
            // owner must be non-null; for example, owner Left 100, Width 800 and dialog Width 400
            // give Left 300.
            this.Location = new Point(owner.Left + (owner.Width - this.Width) / 2, owner.Top + (owner.Height - this.Height) / 2);
        }

        private void InitializeComponent()
        {
            this.ProgressBar = new ProgressBar();
            this.LbCount = new Label();
            this.LbMessage = new Label();
            this.SuspendLayout();
            // 
            // LbMessage
            // 
            this.LbMessage.AutoSize = true;
            this.LbMessage.Location = new Point(12, 12);
            this.LbMessage.Name = "LbMessage";
            // 
            // LbCount
            // 
            this.LbCount.AutoSize = true;
            this.LbCount.Location = new Point(300, 12);
            this.LbCount.Name = "LbCount";
            // 
            // ProgressBar
            // 
            this.ProgressBar.Location = new Point(12, 40);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new Size(360, 23);
            // 
            // FormProgressDialog
            // 
            this.ClientSize = new Size(384, 80);
            this.Controls.Add(this.LbMessage);
            this.Controls.Add(this.LbCount);
            this.Controls.Add(this.ProgressBar);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormProgressDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
