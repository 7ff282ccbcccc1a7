/*
 * Modal editor for the bulk replace list. The constructor copies RepList into the grid and may add
 * a row from the last search, and OnShown starts editing that row's replace cell. Only the OK
 * handler writes the grid back to RepList and saves, so Cancel leaves the list untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GoDriveOCR
{
    /// <summary>
    /// 一括置換の設定（モーダル）。AppSettings.RepListを上の行から順に編集し、OKで設定ファイルに保存する。
    /// </summary>
    public class FormReplaceSettings : Form
    {
        private AppSettings AppConfig;
        /// <summary>
        /// Index of the row added from SearchInfo, or -1 when no row was added.
        /// </summary>
        private int PrefillRow = -1;

        private Label LbMessage;
        private DataGridView DgRepList;
        private DataGridViewTextBoxColumn ClSearchText;
        private DataGridViewTextBoxColumn ClReplaceText;
        private Button BtnOK;
        private Button BtnCancel;

        public FormReplaceSettings(AppSettings appConfig, SearchInfo searchInfo)
        {
            this.AppConfig = appConfig;
            InitializeComponent();

            foreach (ReplaceItem item in this.AppConfig.RepList)
            {
                this.DgRepList.Rows.Add(item.SearchText, item.ReplaceText);
            }
            // 直前に検索・置換した文字列がまだ登録されていなければ、新しい行に入れておく
            if (searchInfo != null && !string.IsNullOrEmpty(searchInfo.SearchText)
                && !this.AppConfig.RepList.Exists(x => x.SearchText == searchInfo.SearchText))
            {
                // The existence check uses ordinal ==, so a text that differs only in case from a
                // listed entry still gets a new row; Rows.Add returns that row's index.
                this.PrefillRow = this.DgRepList.Rows.Add(searchInfo.SearchText, searchInfo.ReplaceText);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // 入れておいた行の置換文字列を入力できるようにする
            if (this.PrefillRow >= 0)
            {
                this.DgRepList.Focus();
                this.DgRepList.CurrentCell = this.DgRepList.Rows[this.PrefillRow].Cells[1];
                this.DgRepList.BeginEdit(true);
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited so that its text is counted.
            this.DgRepList.EndEdit();
            // 検索文字列が空の行は捨てる
            this.AppConfig.RepList.Clear();
            foreach (DataGridViewRow row in this.DgRepList.Rows)
            {
                // The grid's blank entry row is skipped, and an empty or missing search text drops
                // the row; a missing replace text becomes an empty string.
                if (row.IsNewRow) continue;
                string search = row.Cells[0].Value as string;
                if (string.IsNullOrEmpty(search)) continue;
                this.AppConfig.RepList.Add(new ReplaceItem() { SearchText = search, ReplaceText = (row.Cells[1].Value as string) ?? "" });
            }
            this.AppConfig.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.LbMessage = new Label();
            this.DgRepList = new DataGridView();
            this.ClSearchText = new DataGridViewTextBoxColumn();
            this.ClReplaceText = new DataGridViewTextBoxColumn();
            this.BtnOK = new Button();
            this.BtnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.DgRepList)).BeginInit();
            this.SuspendLayout();
            // 
            // LbMessage
            // 
            this.LbMessage.AutoSize = true;
            this.LbMessage.Location = new Point(12, 9);
            this.LbMessage.Name = "LbMessage";
            this.LbMessage.Text = "上の行から順に置換します。行を削除するには行頭を選んでDeleteキーを押します。";
            // 
            // ClSearchText
            // 
            this.ClSearchText.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ClSearchText.HeaderText = "検索文字列";
            this.ClSearchText.Name = "ClSearchText";
            this.ClSearchText.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ClReplaceText
            // 
            this.ClReplaceText.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ClReplaceText.HeaderText = "置換文字列";
            this.ClReplaceText.Name = "ClReplaceText";
            this.ClReplaceText.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // DgRepList
            // 
            this.DgRepList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.DgRepList.Columns.AddRange(new DataGridViewColumn[] { this.ClSearchText, this.ClReplaceText });
            this.DgRepList.Location = new Point(12, 32);
            this.DgRepList.Name = "DgRepList";
            this.DgRepList.RowTemplate.Height = 24;
            this.DgRepList.Size = new Size(500, 300);
            this.DgRepList.TabIndex = 0;
            // 
            // BtnOK
            // 
            this.BtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnOK.Location = new Point(326, 342);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new Size(90, 27);
            this.BtnOK.TabIndex = 1;
            this.BtnOK.Text = "OK";
            this.BtnOK.Click += new EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Location = new Point(422, 342);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(90, 27);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "キャンセル";
            // 
            // FormReplaceSettings
            // 
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new Size(524, 381);
            this.Controls.Add(this.LbMessage);
            this.Controls.Add(this.DgRepList);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.BtnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 250);
            this.Name = "FormReplaceSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "一括置換の設定";
            ((System.ComponentModel.ISupportInitialize)(this.DgRepList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
