namespace GoDriveOCR
{
    partial class FormConfig
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
            this.Tab = new System.Windows.Forms.TabControl();
            this.TabMain = new System.Windows.Forms.TabPage();
            this.CbConfirmFileDel = new System.Windows.Forms.CheckBox();
            this.CbInsertFileName = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.BtnOpenTempFolder = new System.Windows.Forms.Button();
            this.TbTempFolder = new System.Windows.Forms.TextBox();
            this.CbTempFolderEnable = new System.Windows.Forms.CheckBox();
            this.CbPdfOpenMode = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.CbDefaultOCRLanguage = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.CbAutoReplace = new System.Windows.Forms.CheckBox();
            this.CbGrayScale = new System.Windows.Forms.CheckBox();
            this.CbRestoration = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.NuOCRRectNums = new System.Windows.Forms.NumericUpDown();
            this.CbOCRRectCR = new System.Windows.Forms.CheckBox();
            this.CbConnectionMessage = new System.Windows.Forms.CheckBox();
            this.CbConfirmFileModify = new System.Windows.Forms.CheckBox();
            this.TabEditor = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.PnBackgroundColor = new System.Windows.Forms.Panel();
            this.BtnBackgroundColor = new System.Windows.Forms.Button();
            this.CbShowEOL = new System.Windows.Forms.CheckBox();
            this.LbFontName = new System.Windows.Forms.Label();
            this.BtnTextColor = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.BtnFont = new System.Windows.Forms.Button();
            this.TabGoogle = new System.Windows.Forms.TabPage();
            this.LbGoogleFolderID = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.BtnCheck = new System.Windows.Forms.Button();
            this.LbJSONStatus = new System.Windows.Forms.Label();
            this.TbFolderName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.CdTextColor = new System.Windows.Forms.ColorDialog();
            this.FontDialogText = new System.Windows.Forms.FontDialog();
            this.PnBottom = new System.Windows.Forms.Panel();
            this.BtnSave = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.CdBackgroundColor = new System.Windows.Forms.ColorDialog();
            this.FolderBrowserDg = new System.Windows.Forms.FolderBrowserDialog();
            this.Tab.SuspendLayout();
            this.TabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NuOCRRectNums)).BeginInit();
            this.TabEditor.SuspendLayout();
            this.TabGoogle.SuspendLayout();
            this.PnBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tab
            // 
            this.Tab.Controls.Add(this.TabMain);
            this.Tab.Controls.Add(this.TabEditor);
            this.Tab.Controls.Add(this.TabGoogle);
            this.Tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab.Location = new System.Drawing.Point(0, 0);
            this.Tab.Name = "Tab";
            this.Tab.SelectedIndex = 0;
            this.Tab.Size = new System.Drawing.Size(501, 381);
            this.Tab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.Tab.TabIndex = 0;
            // 
            // TabMain
            // 
            this.TabMain.Controls.Add(this.CbConfirmFileDel);
            this.TabMain.Controls.Add(this.CbInsertFileName);
            this.TabMain.Controls.Add(this.label9);
            this.TabMain.Controls.Add(this.BtnOpenTempFolder);
            this.TabMain.Controls.Add(this.TbTempFolder);
            this.TabMain.Controls.Add(this.CbTempFolderEnable);
            this.TabMain.Controls.Add(this.CbPdfOpenMode);
            this.TabMain.Controls.Add(this.label6);
            this.TabMain.Controls.Add(this.CbDefaultOCRLanguage);
            this.TabMain.Controls.Add(this.label7);
            this.TabMain.Controls.Add(this.CbAutoReplace);
            this.TabMain.Controls.Add(this.CbGrayScale);
            this.TabMain.Controls.Add(this.CbRestoration);
            this.TabMain.Controls.Add(this.label5);
            this.TabMain.Controls.Add(this.NuOCRRectNums);
            this.TabMain.Controls.Add(this.CbOCRRectCR);
            this.TabMain.Controls.Add(this.CbConnectionMessage);
            this.TabMain.Controls.Add(this.CbConfirmFileModify);
            this.TabMain.Location = new System.Drawing.Point(4, 26);
            this.TabMain.Name = "TabMain";
            this.TabMain.Padding = new System.Windows.Forms.Padding(3);
            this.TabMain.Size = new System.Drawing.Size(493, 351);
            this.TabMain.TabIndex = 3;
            this.TabMain.Text = "基本設定";
            this.TabMain.UseVisualStyleBackColor = true;
            // 
            // CbConfirmFileDel
            // 
            this.CbConfirmFileDel.AutoSize = true;
            this.CbConfirmFileDel.Location = new System.Drawing.Point(17, 120);
            this.CbConfirmFileDel.Name = "CbConfirmFileDel";
            this.CbConfirmFileDel.Size = new System.Drawing.Size(249, 21);
            this.CbConfirmFileDel.TabIndex = 4;
            this.CbConfirmFileDel.Text = "ファイル削除の確認メッセージを表示する(&D)";
            this.CbConfirmFileDel.UseVisualStyleBackColor = true;
            this.CbConfirmFileDel.CheckedChanged += new System.EventHandler(this.ChangedHandler);
            // 
            // CbInsertFileName
            // 
            this.CbInsertFileName.AutoSize = true;
            this.CbInsertFileName.Location = new System.Drawing.Point(17, 94);
            this.CbInsertFileName.Name = "CbInsertFileName";
            this.CbInsertFileName.Size = new System.Drawing.Size(305, 21);
            this.CbInsertFileName.TabIndex = 3;
            this.CbInsertFileName.Text = "クリップボードにコピーする際に、ファイル名を挿入する(&C)";
            this.CbInsertFileName.UseVisualStyleBackColor = true;
            this.CbInsertFileName.CheckedChanged += new System.EventHandler(this.ChangedHandler);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(185, 290);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(131, 17);
            this.label9.TabIndex = 15;
            this.label9.Text = "※次回起動時より有効";
            // 
            // BtnOpenTempFolder
            // 
            this.BtnOpenTempFolder.Location = new System.Drawing.Point(342, 308);
            this.BtnOpenTempFolder.Name = "BtnOpenTempFolder";
            this.BtnOpenTempFolder.Size = new System.Drawing.Size(108, 30);
            this.BtnOpenTempFolder.TabIndex = 17;
            this.BtnOpenTempFolder.Text = "フォルダ選択(&M)";
            this.BtnOpenTempFolder.UseVisualStyleBackColor = true;
            this.BtnOpenTempFolder.Click += new System.EventHandler(this.BtnOpenTempFolder_Click);
            // 
            // TbTempFolder
            // 
            this.TbTempFolder.Location = new System.Drawing.Point(36, 311);
            this.TbTempFolder.Name = "TbTempFolder";
            this.TbTempFolder.ReadOnly = true;
            this.TbTempFolder.Size = new System.Drawing.Size(300, 25);
            this.TbTempFolder.TabIndex = 16;
            this.TbTempFolder.TextChanged += new System.EventHandler(this.ChangedHandler);
            this.TbTempFolder.Leave += new System.EventHandler(this.TbTempFolder_Leave);
            // 
            // CbTempFolderEnable
            // 
            this.CbTempFolderEnable.AutoSize = true;
            this.CbTempFolderEnable.Location = new System.Drawing.Point(17, 287);
            this.CbTempFolderEnable.Name = "CbTempFolderEnable";
            this.CbTempFolderEnable.Size = new System.Drawing.Size(164, 21);
            this.CbTempFolderEnable.TabIndex = 14;
            this.CbTempFolderEnable.Text = "作業フォルダを指定する(&T)";
            this.CbTempFolderEnable.UseVisualStyleBackColor = true;
            this.CbTempFolderEnable.CheckedChanged += new System.EventHandler(this.CbTempFolderEnable_CheckedChanged);
            // 
            // CbPdfOpenMode
            // 
            this.CbPdfOpenMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbPdfOpenMode.FormattingEnabled = true;
            this.CbPdfOpenMode.Location = new System.Drawing.Point(109, 225);
            this.CbPdfOpenMode.Name = "CbPdfOpenMode";
            this.CbPdfOpenMode.Size = new System.Drawing.Size(175, 25);
            this.CbPdfOpenMode.TabIndex = 11;
            this.CbPdfOpenMode.SelectionChangeCommitted += new System.EventHandler(this.ChangedHandler);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 228);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 17);
            this.label6.TabIndex = 10;
            this.label6.Text = "PDFの動作(&P)";
            // 
            // CbDefaultOCRLanguage
            // 
            this.CbDefaultOCRLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbDefaultOCRLanguage.FormattingEnabled = true;
            this.CbDefaultOCRLanguage.Location = new System.Drawing.Point(147, 256);
            this.CbDefaultOCRLanguage.Name = "CbDefaultOCRLanguage";
            this.CbDefaultOCRLanguage.Size = new System.Drawing.Size(103, 25);
            this.CbDefaultOCRLanguage.TabIndex = 13;
            this.CbDefaultOCRLanguage.SelectionChangeCommitted += new System.EventHandler(this.ChangedHandler);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 259);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(122, 17);
            this.label7.TabIndex = 12;
            this.label7.Text = "デフォルト認識言語(&L)";
            // 
            // CbAutoReplace
            // 
            this.CbAutoReplace.AutoSize = true;
            this.CbAutoReplace.Location = new System.Drawing.Point(17, 68);
            this.CbAutoReplace.Name = "CbAutoReplace";
            this.CbAutoReplace.Size = new System.Drawing.Size(260, 21);
            this.CbAutoReplace.TabIndex = 2;
            this.CbAutoReplace.Text = "OCR実行後に、自動的に一括置換を行う(&R)";
            this.CbAutoReplace.UseVisualStyleBackColor = true;
            this.CbAutoReplace.CheckedChanged += new System.EventHandler(this.ChangedHandler);
            // 
            // CbGrayScale
            // 
            this.CbGrayScale.AutoSize = true;
            this.CbGrayScale.Location = new System.Drawing.Point(17, 16);
            this.CbGrayScale.Name = "CbGrayScale";
            this.CbGrayScale.Size = new System.Drawing.Size(245, 21);
            this.CbGrayScale.TabIndex = 0;
            this.CbGrayScale.Text = "グレースケールに変換して画像を読みこむ(&G)";
            this.CbGrayScale.UseVisualStyleBackColor = true;
            this.CbGrayScale.CheckedChanged += new System.EventHandler(this.ChangedHandler);
            // 
            // CbRestoration
            // 
            this.CbRestoration.AutoSize = true;
            this.CbRestoration.Location = new System.Drawing.Point(17, 146);
            this.CbRestoration.Name = "CbRestoration";
            this.CbRestoration.Size = new System.Drawing.Size(207, 21);
            this.CbRestoration.TabIndex = 5;
            this.CbRestoration.Text = "前回の状態を復元して起動する(&E)";
            this.CbRestoration.UseVisualStyleBackColor = true;
            this.CbRestoration.CheckedChanged += new System.EventHandler(this.CbRestoration_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(342, 199);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 17);
            this.label5.TabIndex = 8;
            this.label5.Text = "改行数(&U)";
            // 
            // NuOCRRectNums
            // 
            this.NuOCRRectNums.Location = new System.Drawing.Point(412, 197);
            this.NuOCRRectNums.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NuOCRRectNums.Name = "NuOCRRectNums";
            this.NuOCRRectNums.Size = new System.Drawing.Size(53, 25);
            this.NuOCRRectNums.TabIndex = 9;
            this.NuOCRRectNums.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NuOCRRectNums.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NuOCRRectNums.ValueChanged += new System.EventHandler(this.ChangedHandler);
            // 
            // CbOCRRectCR
            // 
            this.CbOCRRectCR.AutoSize = true;
            this.CbOCRRectCR.Location = new System.Drawing.Point(17, 198);
            this.CbOCRRectCR.Name = "CbOCRRectCR";
            this.CbOCRRectCR.Size = new System.Drawing.Size(319, 21);
            this.CbOCRRectCR.TabIndex = 7;
            this.CbOCRRectCR.Text = "認識範囲選択した場合に、範囲毎に改行を挿入する(&N)";
            this.CbOCRRectCR.UseVisualStyleBackColor = true;
            this.CbOCRRectCR.CheckedChanged += new System.EventHandler(this.CbOCRRectCR_CheckedChanged);
            // 
            // CbConnectionMessage
            // 
            this.CbConnectionMessage.AutoSize = true;
            this.CbConnectionMessage.Location = new System.Drawing.Point(17, 42);
            this.CbConnectionMessage.Name = "CbConnectionMessage";
            this.CbConnectionMessage.Size = new System.Drawing.Size(389, 21);
            this.CbConnectionMessage.TabIndex = 1;
            this.CbConnectionMessage.Text = "起動時に、インターネットに接続されていなければメッセージを表示する(&I)";
            this.CbConnectionMessage.UseVisualStyleBackColor = true;
            this.CbConnectionMessage.CheckedChanged += new System.EventHandler(this.ChangedHandler);
            // 
            // CbConfirmFileModify
            // 
            this.CbConfirmFileModify.AutoSize = true;
            this.CbConfirmFileModify.Location = new System.Drawing.Point(17, 172);
            this.CbConfirmFileModify.Name = "CbConfirmFileModify";
            this.CbConfirmFileModify.Size = new System.Drawing.Size(267, 21);
            this.CbConfirmFileModify.TabIndex = 6;
            this.CbConfirmFileModify.Text = "終了時に、更新確認のメッセージを表示する(&F)";
            this.CbConfirmFileModify.UseVisualStyleBackColor = true;
            this.CbConfirmFileModify.CheckedChanged += new System.EventHandler(this.ChangedHandler);
            // 
            // TabEditor
            // 
            this.TabEditor.Controls.Add(this.label8);
            this.TabEditor.Controls.Add(this.PnBackgroundColor);
            this.TabEditor.Controls.Add(this.BtnBackgroundColor);
            this.TabEditor.Controls.Add(this.CbShowEOL);
            this.TabEditor.Controls.Add(this.LbFontName);
            this.TabEditor.Controls.Add(this.BtnTextColor);
            this.TabEditor.Controls.Add(this.label3);
            this.TabEditor.Controls.Add(this.BtnFont);
            this.TabEditor.Location = new System.Drawing.Point(4, 26);
            this.TabEditor.Name = "TabEditor";
            this.TabEditor.Padding = new System.Windows.Forms.Padding(3);
            this.TabEditor.Size = new System.Drawing.Size(493, 351);
            this.TabEditor.TabIndex = 1;
            this.TabEditor.Text = "表示設定";
            this.TabEditor.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 160);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 17);
            this.label8.TabIndex = 5;
            this.label8.Text = "背景色";
            // 
            // PnBackgroundColor
            // 
            this.PnBackgroundColor.BackColor = System.Drawing.Color.White;
            this.PnBackgroundColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PnBackgroundColor.Location = new System.Drawing.Point(68, 154);
            this.PnBackgroundColor.Name = "PnBackgroundColor";
            this.PnBackgroundColor.Size = new System.Drawing.Size(67, 30);
            this.PnBackgroundColor.TabIndex = 6;
            // 
            // BtnBackgroundColor
            // 
            this.BtnBackgroundColor.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.BtnBackgroundColor.Location = new System.Drawing.Point(144, 154);
            this.BtnBackgroundColor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnBackgroundColor.Name = "BtnBackgroundColor";
            this.BtnBackgroundColor.Size = new System.Drawing.Size(120, 30);
            this.BtnBackgroundColor.TabIndex = 7;
            this.BtnBackgroundColor.Text = "背景色の設定(&B)";
            this.BtnBackgroundColor.UseVisualStyleBackColor = true;
            this.BtnBackgroundColor.Click += new System.EventHandler(this.BtnBackgroundColor_Click);
            // 
            // CbShowEOL
            // 
            this.CbShowEOL.AutoSize = true;
            this.CbShowEOL.Location = new System.Drawing.Point(18, 125);
            this.CbShowEOL.Name = "CbShowEOL";
            this.CbShowEOL.Size = new System.Drawing.Size(132, 21);
            this.CbShowEOL.TabIndex = 4;
            this.CbShowEOL.Text = "改行マークを表示(&E)";
            this.CbShowEOL.UseVisualStyleBackColor = true;
            this.CbShowEOL.CheckedChanged += new System.EventHandler(this.ChangedHandler);
            // 
            // LbFontName
            // 
            this.LbFontName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LbFontName.Location = new System.Drawing.Point(18, 34);
            this.LbFontName.Name = "LbFontName";
            this.LbFontName.Size = new System.Drawing.Size(450, 50);
            this.LbFontName.TabIndex = 1;
            this.LbFontName.Text = "label6";
            this.LbFontName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LbFontName.FontChanged += new System.EventHandler(this.ChangedHandler);
            this.LbFontName.ForeColorChanged += new System.EventHandler(this.ChangedHandler);
            // 
            // BtnTextColor
            // 
            this.BtnTextColor.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.BtnTextColor.Location = new System.Drawing.Point(144, 88);
            this.BtnTextColor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnTextColor.Name = "BtnTextColor";
            this.BtnTextColor.Size = new System.Drawing.Size(120, 30);
            this.BtnTextColor.TabIndex = 3;
            this.BtnTextColor.Text = "文字色設定(&T)";
            this.BtnTextColor.UseVisualStyleBackColor = true;
            this.BtnTextColor.Click += new System.EventHandler(this.BtnTextColor_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(123, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "認識結果表示フォント";
            // 
            // BtnFont
            // 
            this.BtnFont.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.BtnFont.Location = new System.Drawing.Point(18, 88);
            this.BtnFont.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnFont.Name = "BtnFont";
            this.BtnFont.Size = new System.Drawing.Size(120, 30);
            this.BtnFont.TabIndex = 2;
            this.BtnFont.Text = "フォント設定(&F)";
            this.BtnFont.UseVisualStyleBackColor = true;
            this.BtnFont.Click += new System.EventHandler(this.BtnFont_Click);
            // 
            // TabGoogle
            // 
            this.TabGoogle.Controls.Add(this.LbGoogleFolderID);
            this.TabGoogle.Controls.Add(this.label4);
            this.TabGoogle.Controls.Add(this.BtnCheck);
            this.TabGoogle.Controls.Add(this.LbJSONStatus);
            this.TabGoogle.Controls.Add(this.TbFolderName);
            this.TabGoogle.Controls.Add(this.label2);
            this.TabGoogle.Controls.Add(this.label1);
            this.TabGoogle.Location = new System.Drawing.Point(4, 26);
            this.TabGoogle.Name = "TabGoogle";
            this.TabGoogle.Padding = new System.Windows.Forms.Padding(3);
            this.TabGoogle.Size = new System.Drawing.Size(493, 351);
            this.TabGoogle.TabIndex = 0;
            this.TabGoogle.Text = "Googleドライブ設定";
            this.TabGoogle.UseVisualStyleBackColor = true;
            // 
            // LbGoogleFolderID
            // 
            this.LbGoogleFolderID.BackColor = System.Drawing.Color.White;
            this.LbGoogleFolderID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LbGoogleFolderID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LbGoogleFolderID.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.LbGoogleFolderID.Location = new System.Drawing.Point(14, 119);
            this.LbGoogleFolderID.Name = "LbGoogleFolderID";
            this.LbGoogleFolderID.Padding = new System.Windows.Forms.Padding(2);
            this.LbGoogleFolderID.Size = new System.Drawing.Size(458, 26);
            this.LbGoogleFolderID.TabIndex = 2;
            this.LbGoogleFolderID.Text = "Google Drive Folder ID";
            this.LbGoogleFolderID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(139, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "GoogleドライブフォルダID";
            // 
            // BtnCheck
            // 
            this.BtnCheck.Location = new System.Drawing.Point(183, 160);
            this.BtnCheck.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnCheck.Name = "BtnCheck";
            this.BtnCheck.Size = new System.Drawing.Size(130, 33);
            this.BtnCheck.TabIndex = 3;
            this.BtnCheck.Text = "動作確認(&K)";
            this.BtnCheck.UseVisualStyleBackColor = true;
            this.BtnCheck.Click += new System.EventHandler(this.BtnCheck_Click);
            // 
            // LbJSONStatus
            // 
            this.LbJSONStatus.AllowDrop = true;
            this.LbJSONStatus.AutoSize = true;
            this.LbJSONStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LbJSONStatus.Location = new System.Drawing.Point(121, 13);
            this.LbJSONStatus.Name = "LbJSONStatus";
            this.LbJSONStatus.Padding = new System.Windows.Forms.Padding(5);
            this.LbJSONStatus.Size = new System.Drawing.Size(77, 29);
            this.LbJSONStatus.TabIndex = 0;
            this.LbJSONStatus.Text = "JSON Key";
            this.LbJSONStatus.DragDrop += new System.Windows.Forms.DragEventHandler(this.LbJSONStatus_DragDrop);
            this.LbJSONStatus.DragEnter += new System.Windows.Forms.DragEventHandler(this.LbJSONStatus_DragEnter);
            // 
            // TbFolderName
            // 
            this.TbFolderName.Location = new System.Drawing.Point(16, 71);
            this.TbFolderName.Name = "TbFolderName";
            this.TbFolderName.Size = new System.Drawing.Size(456, 25);
            this.TbFolderName.TabIndex = 1;
            this.TbFolderName.TextChanged += new System.EventHandler(this.ChangedHandler);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "JSON Keyファイル";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Googleドライブフォルダ名";
            // 
            // PnBottom
            // 
            this.PnBottom.Controls.Add(this.BtnSave);
            this.PnBottom.Controls.Add(this.BtnCancel);
            this.PnBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PnBottom.Location = new System.Drawing.Point(0, 381);
            this.PnBottom.Name = "PnBottom";
            this.PnBottom.Size = new System.Drawing.Size(501, 55);
            this.PnBottom.TabIndex = 5;
            // 
            // BtnSave
            // 
            this.BtnSave.Location = new System.Drawing.Point(253, 12);
            this.BtnSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(130, 33);
            this.BtnSave.TabIndex = 1;
            this.BtnSave.Text = "保存(&S)";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(117, 12);
            this.BtnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(130, 33);
            this.BtnCancel.TabIndex = 0;
            this.BtnCancel.Text = "キャンセル(&C)";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // CdBackgroundColor
            // 
            this.CdBackgroundColor.Color = System.Drawing.Color.White;
            this.CdBackgroundColor.SolidColorOnly = true;
            // 
            // FormConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(501, 436);
            this.Controls.Add(this.Tab);
            this.Controls.Add(this.PnBottom);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "各種設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfig_FormClosing);
            this.Tab.ResumeLayout(false);
            this.TabMain.ResumeLayout(false);
            this.TabMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NuOCRRectNums)).EndInit();
            this.TabEditor.ResumeLayout(false);
            this.TabEditor.PerformLayout();
            this.TabGoogle.ResumeLayout(false);
            this.TabGoogle.PerformLayout();
            this.PnBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl Tab;
        private System.Windows.Forms.TabPage TabGoogle;
        private System.Windows.Forms.TextBox TbFolderName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage TabEditor;
        private System.Windows.Forms.Label LbFontName;
        private System.Windows.Forms.Button BtnTextColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button BtnFont;
        private System.Windows.Forms.ColorDialog CdTextColor;
        private System.Windows.Forms.FontDialog FontDialogText;
        private System.Windows.Forms.Panel PnBottom;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Label LbJSONStatus;
        private System.Windows.Forms.Button BtnCheck;
        private System.Windows.Forms.Label LbGoogleFolderID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage TabMain;
        private System.Windows.Forms.CheckBox CbConfirmFileModify;
        private System.Windows.Forms.CheckBox CbConnectionMessage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown NuOCRRectNums;
        private System.Windows.Forms.CheckBox CbOCRRectCR;
        private System.Windows.Forms.CheckBox CbRestoration;
        private System.Windows.Forms.CheckBox CbGrayScale;
        private System.Windows.Forms.CheckBox CbAutoReplace;
        private System.Windows.Forms.ColorDialog CdBackgroundColor;
        private System.Windows.Forms.ComboBox CbDefaultOCRLanguage;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox CbShowEOL;
        private System.Windows.Forms.ComboBox CbPdfOpenMode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button BtnOpenTempFolder;
        private System.Windows.Forms.TextBox TbTempFolder;
        private System.Windows.Forms.CheckBox CbTempFolderEnable;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDg;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox CbConfirmFileDel;
        private System.Windows.Forms.CheckBox CbInsertFileName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel PnBackgroundColor;
        private System.Windows.Forms.Button BtnBackgroundColor;
    }
}
