/*
 * Modeless replace dialog that takes its starting values from a SearchInfo and writes the chosen
 * options back into that same object. Each Replace click validates the input, updates both
 * histories and the combo boxes, then raises ReplaceEvent with Closed false, and the handler does
 * the replacing. Closing by Close or by Dispose raises ReplaceEvent once more with Closed true.
 * ClosedNotified stops a second close notice.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GoDriveOCR
{
    /// <summary>
    /// 置換ダイアログ（モードレス）。置換のたびにSearchInfoを設定してReplaceEventを発生させ、
    /// 閉じる時はClosedを立てて一度だけ発生させる。
    /// </summary>
    public class FormReplace : Form
    {
        public delegate void ReplaceEventHandler(SearchEventArgs e);
        public event ReplaceEventHandler ReplaceEvent;

        /// <summary>
        /// The handler receives this same SInfo as SeachInfo every time, so it sees the options
        /// written just before the event.
        /// </summary>
        private SearchInfo SInfo;
        private bool ClosedNotified = false;

        private Label LbSearchText;
        private ComboBox CbSearchText;
        private Label LbReplaceText;
        private ComboBox CbReplaceText;
        private CheckBox CbMatchCase;
        private CheckBox CbRegularExpression;
        private CheckBox CbConfirm;
        private GroupBox GbStartPosition;
        private RadioButton RbCurrentToButtom;
        private RadioButton RbCurrentToTop;
        private RadioButton RbTopToButtom;
        private Button BtnReplace;
        private Button BtnClose;

        public FormReplace(SearchInfo searchInfo)
        {
            this.SInfo = searchInfo;
            InitializeComponent();

            this.SetHistory();
            this.CbSearchText.Text = this.SInfo.SearchText;
            this.CbReplaceText.Text = this.SInfo.ReplaceText;
            // The box shows case matching while the stored flag is the opposite, so the value is
            // inverted both here and when saving.
            this.CbMatchCase.Checked = !this.SInfo.IgnoreCase;
            this.CbRegularExpression.Checked = this.SInfo.RegularExpression;
            this.CbConfirm.Checked = this.SInfo.Confirm;
            switch (this.SInfo.ReplaceStartPos)
            {
                case SearchInfo.ReplaceStartPositionMode.CurrentToTop:
                    this.RbCurrentToTop.Checked = true;
                    break;
                case SearchInfo.ReplaceStartPositionMode.TopToButtom:
                    this.RbTopToButtom.Checked = true;
                    break;
                // Any other value, including CurrentToButtom, selects this option, so exactly one
                // radio button starts checked.
                default:
                    this.RbCurrentToButtom.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// 履歴をコンボボックスの候補にする。
        /// </summary>
        private void SetHistory()
        {
            // The boxes are cleared first so repeated calls after each replace do not duplicate
            // entries; a null history leaves a box with no choices.
            this.CbSearchText.Items.Clear();
            if (this.SInfo.SearchTextHistory != null)
            {
                this.CbSearchText.Items.AddRange(this.SInfo.SearchTextHistory.ToArray());
            }
            this.CbReplaceText.Items.Clear();
            if (this.SInfo.ReplaceTextHistory != null)
            {
                this.CbReplaceText.Items.AddRange(this.SInfo.ReplaceTextHistory.ToArray());
            }
        }

        private void BtnReplace_Click(object sender, EventArgs e)
        {
            string text = this.CbSearchText.Text;
            string repText = this.CbReplaceText.Text;
            // An empty search text does nothing: no history change and no event.
            if (text.Length == 0) return;
            if (this.CbRegularExpression.Checked)
            {
                try
                {
                    // Built only as a test: a bad pattern or escape throws ArgumentException,
                    // which stops here before the history or SInfo changes.
                    new Regex(text);
                    Regex.Unescape(repText);
                }
                catch (ArgumentException ex)
                {
                    Func.MessageBoxEx("正規表現が正しくありません。\r\n" + ex.Message, "置換", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // 履歴の先頭に入れる
            SearchInfo.AddHistory(this.SInfo.SearchTextHistory, text);
            SearchInfo.AddHistory(this.SInfo.ReplaceTextHistory, repText);
            this.SetHistory();
            // Set again after the item lists are rebuilt so the boxes keep showing the texts just
            // used.
            this.CbSearchText.Text = text;
            this.CbReplaceText.Text = repText;

            this.SInfo.SearchText = text;
            this.SInfo.ReplaceText = repText;
            this.SInfo.IgnoreCase = !this.CbMatchCase.Checked;
            this.SInfo.RegularExpression = this.CbRegularExpression.Checked;
            this.SInfo.Confirm = this.CbConfirm.Checked;
            if (this.RbCurrentToTop.Checked)
            {
                this.SInfo.ReplaceStartPos = SearchInfo.ReplaceStartPositionMode.CurrentToTop;
            }
            else if (this.RbTopToButtom.Checked)
            {
                this.SInfo.ReplaceStartPos = SearchInfo.ReplaceStartPositionMode.TopToButtom;
            }
            else
            {
                this.SInfo.ReplaceStartPos = SearchInfo.ReplaceStartPositionMode.CurrentToButtom;
            }
            // Closed false tells the handler that this event is a replace request, not the close
            // notice.
            this.SInfo.Closed = false;
            this.ReplaceEvent?.Invoke(new SearchEventArgs() { SeachInfo = this.SInfo });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // モードレスではCenterParentが効かないので、呼び出し元の中央に置く
            if (this.Owner != null)
            {
                // Example: owner Top 50, Height 600 and dialog Height 213 give Top 50 + 387 / 2 =
                // 243 with integer division.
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
            // Closing runs OnFormClosed and a later Dispose calls this again; without the flag the
            // handler would get two close notices.
            if (this.ClosedNotified) return;
            this.ClosedNotified = true;
            this.SInfo.Closed = true;
            this.ReplaceEvent?.Invoke(new SearchEventArgs() { SeachInfo = this.SInfo });
        }

        protected override void Dispose(bool disposing)
        {
            // Only when disposing is true, so the finalizer path never raises the event.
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
            this.LbReplaceText = new Label();
            this.CbReplaceText = new ComboBox();
            this.CbMatchCase = new CheckBox();
            this.CbRegularExpression = new CheckBox();
            this.CbConfirm = new CheckBox();
            this.GbStartPosition = new GroupBox();
            this.RbCurrentToButtom = new RadioButton();
            this.RbCurrentToTop = new RadioButton();
            this.RbTopToButtom = new RadioButton();
            this.BtnReplace = new Button();
            this.BtnClose = new Button();
            this.GbStartPosition.SuspendLayout();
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
            this.CbSearchText.Location = new Point(140, 12);
            this.CbSearchText.Name = "CbSearchText";
            this.CbSearchText.Size = new Size(250, 23);
            this.CbSearchText.TabIndex = 0;
            // 
            // LbReplaceText
            // 
            this.LbReplaceText.AutoSize = true;
            this.LbReplaceText.Location = new Point(12, 47);
            this.LbReplaceText.Name = "LbReplaceText";
            this.LbReplaceText.Text = "置換後の文字列(&P):";
            // 
            // CbReplaceText
            // 
            this.CbReplaceText.Location = new Point(140, 44);
            this.CbReplaceText.Name = "CbReplaceText";
            this.CbReplaceText.Size = new Size(250, 23);
            this.CbReplaceText.TabIndex = 1;
            // 
            // CbMatchCase
            // 
            this.CbMatchCase.AutoSize = true;
            this.CbMatchCase.Location = new Point(12, 82);
            this.CbMatchCase.Name = "CbMatchCase";
            this.CbMatchCase.TabIndex = 2;
            this.CbMatchCase.Text = "大文字と小文字を区別する(&C)";
            // 
            // CbRegularExpression
            // 
            this.CbRegularExpression.AutoSize = true;
            this.CbRegularExpression.Location = new Point(12, 108);
            this.CbRegularExpression.Name = "CbRegularExpression";
            this.CbRegularExpression.TabIndex = 3;
            this.CbRegularExpression.Text = "正規表現(&E)";
            // 
            // CbConfirm
            // 
            this.CbConfirm.AutoSize = true;
            this.CbConfirm.Location = new Point(12, 134);
            this.CbConfirm.Name = "CbConfirm";
            this.CbConfirm.TabIndex = 4;
            this.CbConfirm.Text = "置換前に確認する(&K)";
            // 
            // GbStartPosition
            // 
            this.GbStartPosition.Controls.Add(this.RbCurrentToButtom);
            this.GbStartPosition.Controls.Add(this.RbCurrentToTop);
            this.GbStartPosition.Controls.Add(this.RbTopToButtom);
            this.GbStartPosition.Location = new Point(230, 76);
            this.GbStartPosition.Name = "GbStartPosition";
            this.GbStartPosition.Size = new Size(160, 86);
            this.GbStartPosition.TabIndex = 5;
            this.GbStartPosition.TabStop = false;
            this.GbStartPosition.Text = "置換する範囲";
            // 
            // RbCurrentToButtom
            // 
            this.RbCurrentToButtom.AutoSize = true;
            this.RbCurrentToButtom.Location = new Point(10, 20);
            this.RbCurrentToButtom.Name = "RbCurrentToButtom";
            this.RbCurrentToButtom.Text = "カーソル位置から下へ";
            // 
            // RbCurrentToTop
            // 
            this.RbCurrentToTop.AutoSize = true;
            this.RbCurrentToTop.Location = new Point(10, 41);
            this.RbCurrentToTop.Name = "RbCurrentToTop";
            this.RbCurrentToTop.Text = "カーソル位置から上へ";
            // 
            // RbTopToButtom
            // 
            this.RbTopToButtom.AutoSize = true;
            this.RbTopToButtom.Location = new Point(10, 62);
            this.RbTopToButtom.Name = "RbTopToButtom";
            this.RbTopToButtom.Text = "先頭から最後まで";
            // 
            // BtnReplace
            // 
            this.BtnReplace.Location = new Point(405, 10);
            this.BtnReplace.Name = "BtnReplace";
            this.BtnReplace.Size = new Size(100, 27);
            this.BtnReplace.TabIndex = 6;
            this.BtnReplace.Text = "置換(&R)";
            this.BtnReplace.Click += new EventHandler(this.BtnReplace_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new Point(405, 44);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new Size(100, 27);
            this.BtnClose.TabIndex = 7;
            this.BtnClose.Text = "閉じる";
            this.BtnClose.Click += new EventHandler(this.BtnClose_Click);
            // 
            // FormReplace
            // 
            this.AcceptButton = this.BtnReplace;
            this.CancelButton = this.BtnClose;
            this.ClientSize = new Size(517, 174);
            this.Controls.Add(this.LbSearchText);
            this.Controls.Add(this.CbSearchText);
            this.Controls.Add(this.LbReplaceText);
            this.Controls.Add(this.CbReplaceText);
            this.Controls.Add(this.CbMatchCase);
            this.Controls.Add(this.CbRegularExpression);
            this.Controls.Add(this.CbConfirm);
            this.Controls.Add(this.GbStartPosition);
            this.Controls.Add(this.BtnReplace);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReplace";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "置換";
            this.GbStartPosition.ResumeLayout(false);
            this.GbStartPosition.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
