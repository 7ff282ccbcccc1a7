/*
 * Buttons close the dialog only through their DialogResult values, with no click handlers, so
 * ShowDialog returns the choice; Enter picks Yes and Escape picks Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GoDriveOCR
{
    /// <summary>
    /// 置換の確認（モーダル）。Yes:置換する、OK:これ以降すべて置換する、No:置換しない、Cancel:中止
    /// 位置は呼び出し元が決める。
    /// </summary>
    public class FormReplaceConfirm : Form
    {
        private Label LbMessage;
        private Button BtnYes;
        private Button BtnAll;
        private Button BtnNo;
        private Button BtnCancel;

        public FormReplaceConfirm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.LbMessage = new Label();
            this.BtnYes = new Button();
            this.BtnAll = new Button();
            this.BtnNo = new Button();
            this.BtnCancel = new Button();
            this.SuspendLayout();
            // 
            // LbMessage
            // 
            this.LbMessage.AutoSize = true;
            this.LbMessage.Location = new Point(12, 15);
            this.LbMessage.Name = "LbMessage";
            this.LbMessage.Text = "選択されている文字列を置換しますか？";
            // 
            // BtnYes
            // 
            this.BtnYes.DialogResult = DialogResult.Yes;
            this.BtnYes.Location = new Point(12, 48);
            this.BtnYes.Name = "BtnYes";
            this.BtnYes.Size = new Size(90, 27);
            this.BtnYes.TabIndex = 0;
            this.BtnYes.Text = "はい(&Y)";
            // 
            // BtnAll
            // 
            this.BtnAll.DialogResult = DialogResult.OK;
            this.BtnAll.Location = new Point(108, 48);
            this.BtnAll.Name = "BtnAll";
            this.BtnAll.Size = new Size(110, 27);
            this.BtnAll.TabIndex = 1;
            this.BtnAll.Text = "すべて置換(&A)";
            // 
            // BtnNo
            // 
            this.BtnNo.DialogResult = DialogResult.No;
            this.BtnNo.Location = new Point(224, 48);
            this.BtnNo.Name = "BtnNo";
            this.BtnNo.Size = new Size(90, 27);
            this.BtnNo.TabIndex = 2;
            this.BtnNo.Text = "いいえ(&N)";
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Location = new Point(320, 48);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(90, 27);
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.Text = "キャンセル";
            // 
            // FormReplaceConfirm
            // 
            this.AcceptButton = this.BtnYes;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new Size(422, 87);
            this.Controls.Add(this.LbMessage);
            this.Controls.Add(this.BtnYes);
            this.Controls.Add(this.BtnAll);
            this.Controls.Add(this.BtnNo);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReplaceConfirm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "置換の確認";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
