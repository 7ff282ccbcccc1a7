/*
 * Modeless find dialog that shares a SearchInfo with its caller. The constructor fills the fields
 * from it. Each Find Next click validates the text, updates the history list, writes the options
 * back and raises SearchEvent with Closed false. Closing by Close or Dispose raises SearchEvent
 * once with Closed true, guarded by ClosedNotified, so the handler tells a search request from the
 * end of the dialog by that flag.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GoDriveOCR
{
    /// <summary>
    /// 検索ダイアログ（モードレス）。次を検索のたびにSearchInfoを設定してSearchEventを発生させ、
    /// 閉じる時はClosedを立てて一度だけ発生させる。
    /// </summary>
    public class FormSearch : Form
    {
        public delegate void SearchEventHandler(SearchEventArgs e);
        public event SearchEventHandler SearchEvent;

        private SearchInfo SInfo;
        private bool ClosedNotified = false;

        private Label LbSearchText;
        private ComboBox CbSearchText;
        private CheckBox CbMatchCase;
        private CheckBox CbRegularExpression;
        private GroupBox GbDirection;
        private RadioButton RbUp;
        private RadioButton RbDown;
        private Button BtnFindNext;
        private Button BtnClose;

        public FormSearch(SearchInfo searchInfo)
        {
            this.SInfo = searchInfo;
            InitializeComponent();

            if (this.SInfo.SearchTextHistory != null)
            {
                this.CbSearchText.Items.AddRange(this.SInfo.SearchTextHistory.ToArray());
            }
            this.CbSearchText.Text = this.SInfo.SearchText;
            this.CbMatchCase.Checked = !this.SInfo.IgnoreCase;
            this.CbRegularExpression.Checked = this.SInfo.RegularExpression;
            // Distination true means searching down; both buttons are set so that one is always
            // checked.
            this.RbDown.Checked = this.SInfo.Distination;
            this.RbUp.Checked = !this.SInfo.Distination;
        }

        private void BtnFindNext_Click(object sender, EventArgs e)
        {
            string text = this.CbSearchText.Text;
            // Empty text is ignored, with no event.
            if (text.Length == 0) return;
            if (this.CbRegularExpression.Checked)
            {
                try
                {
                    // Only checks that the pattern compiles; an ArgumentException shows the error
                    // and returns before any state changes.
                    new Regex(text);
                }
                catch (ArgumentException ex)
                {
                    Func.MessageBoxEx("正規表現が正しくありません。\r\n" + ex.Message, "検索", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // 履歴の先頭に入れる
            SearchInfo.AddHistory(this.SInfo.SearchTextHistory, text);
            // The combo box is rebuilt only when a history list exists, and Text is set again
            // because the items were just cleared.
            if (this.SInfo.SearchTextHistory != null)
            {
                this.CbSearchText.Items.Clear();
                this.CbSearchText.Items.AddRange(this.SInfo.SearchTextHistory.ToArray());
                this.CbSearchText.Text = text;
            }

            this.SInfo.SearchText = text;
            this.SInfo.IgnoreCase = !this.CbMatchCase.Checked;
            this.SInfo.RegularExpression = this.CbRegularExpression.Checked;
            // A checked RbDown stores true, the same meaning the constructor reads back.
            this.SInfo.Distination = this.RbDown.Checked;
            this.SInfo.Closed = false;
            this.SearchEvent?.Invoke(new SearchEventArgs() { SeachInfo = this.SInfo });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // モードレスではCenterParentが効かないので、呼び出し元の中央に置く
            if (this.Owner != null)
            {
                // Runs only when the form was shown with an owner; without one, the Manual start
                // position leaves the default location.
                this.Location = new Point(this.Owner.Left + (this.Owner.Width - this.Width) / 2, this.Owner.Top + (this.Owner.Height - this.Height) / 2);
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            this.NotifyClosed();
        }

        /// <summary>
        /// 閉じたことを呼び出し元に知らせる（Close()でもDispose()でも一度だけ）。
        /// </summary>
        private void NotifyClosed()
        {
            // Guards against a second notice, since closing runs OnFormClosed and Dispose both
            // call this.
            if (this.ClosedNotified) return;
            this.ClosedNotified = true;
            this.SInfo.Closed = true;
            this.SearchEvent?.Invoke(new SearchEventArgs() { SeachInfo = this.SInfo });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.NotifyClosed();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LbSearchText = new Label();
            this.CbSearchText = new ComboBox();
            this.CbMatchCase = new CheckBox();
            this.CbRegularExpression = new CheckBox();
            this.GbDirection = new GroupBox();
            this.RbUp = new RadioButton();
            this.RbDown = new RadioButton();
            this.BtnFindNext = new Button();
            this.BtnClose = new Button();
            this.GbDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // LbSearchText
            // 
            this.LbSearchText.AutoSize = true;
            this.LbSearchText.Location = new Point(12, 15);
            this.LbSearchText.Name = "LbSearchText";
            this.LbSearchText.Text = "検索する文字列(&N):";
            // 
            // CbSearchText
            // 
            this.CbSearchText.Location = new Point(130, 12);
            this.CbSearchText.Name = "CbSearchText";
            this.CbSearchText.Size = new Size(230, 23);
            this.CbSearchText.TabIndex = 0;
            // 
            // CbMatchCase
            // 
            this.CbMatchCase.AutoSize = true;
            this.CbMatchCase.Location = new Point(12, 50);
            this.CbMatchCase.Name = "CbMatchCase";
            this.CbMatchCase.TabIndex = 1;
            this.CbMatchCase.Text = "大文字と小文字を区別する(&C)";
            // 
            // CbRegularExpression
            // 
            this.CbRegularExpression.AutoSize = true;
            this.CbRegularExpression.Location = new Point(12, 78);
            this.CbRegularExpression.Name = "CbRegularExpression";
            this.CbRegularExpression.TabIndex = 2;
            this.CbRegularExpression.Text = "正規表現(&E)";
            // 
            // GbDirection
            // 
            this.GbDirection.Controls.Add(this.RbUp);
            this.GbDirection.Controls.Add(this.RbDown);
            this.GbDirection.Location = new Point(220, 44);
            this.GbDirection.Name = "GbDirection";
            this.GbDirection.Size = new Size(140, 56);
            this.GbDirection.TabIndex = 3;
            this.GbDirection.TabStop = false;
            this.GbDirection.Text = "検索する方向";
            // 
            // RbUp
            // 
            this.RbUp.Location = new Point(10, 22);
            this.RbUp.Size = new Size(60, 24);
            this.RbUp.Name = "RbUp";
            this.RbUp.Text = "上へ(&U)";
            // 
            // RbDown
            // 
            this.RbDown.Location = new Point(72, 22);
            this.RbDown.Size = new Size(60, 24);
            this.RbDown.Name = "RbDown";
            this.RbDown.Text = "下へ(&D)";
            // 
            // BtnFindNext
            // 
            this.BtnFindNext.Location = new Point(375, 10);
            this.BtnFindNext.Name = "BtnFindNext";
            this.BtnFindNext.Size = new Size(100, 27);
            this.BtnFindNext.TabIndex = 4;
            this.BtnFindNext.Text = "次を検索(&F)";
            this.BtnFindNext.Click += new EventHandler(this.BtnFindNext_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new Point(375, 44);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new Size(100, 27);
            this.BtnClose.TabIndex = 5;
            this.BtnClose.Text = "閉じる";
            this.BtnClose.Click += new EventHandler(this.BtnClose_Click);
            // 
            // FormSearch
            // 
            this.AcceptButton = this.BtnFindNext;
            this.CancelButton = this.BtnClose;
            this.ClientSize = new Size(487, 112);
            this.Controls.Add(this.LbSearchText);
            this.Controls.Add(this.CbSearchText);
            this.Controls.Add(this.CbMatchCase);
            this.Controls.Add(this.CbRegularExpression);
            this.Controls.Add(this.GbDirection);
            this.Controls.Add(this.BtnFindNext);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSearch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "検索";
            this.GbDirection.ResumeLayout(false);
            this.GbDirection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
