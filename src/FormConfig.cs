/*
 * Settings dialog that copies values from a shared AppSettings object into its controls, tracks
 * edits, and writes them back only when Save is pressed. The Save button doubles as the "unsaved
 * changes" flag: most control change events switch it on, saving switches it off, and closing asks
 * for confirmation while it is on. The Google tab also accepts a dropped JSON key file, copies it
 * into the config folder, and resolves the Drive folder ID. A test button runs a short OCR round
 * trip (create image, upload, download, delete, compare text) to check that the whole setup works.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GoDriveOCR
{
    public partial class FormConfig : Form
    {
        /// <summary>
        /// Shared with the caller and edited in place, so saved values are visible to the caller
        /// after the dialog closes.
        /// </summary>
        private AppSettings AppConfig;

        public FormConfig(AppSettings _AppConfig,int tabIndex)
        {
            this.AppConfig = _AppConfig;
            // Must run before InitialProc, which assumes every control already exists and its
            // change handlers are wired.
            InitializeComponent();
            InitialProc();
            // Set last so the tab requested by the caller is the one shown, whatever InitialProc
            // did to the tab control.
            Tab.SelectedIndex = tabIndex;
        }


        /// <summary>
        /// Loads the current settings into the controls and works out the Google status. Many
        /// assignments below fire change handlers wired in InitializeComponent and so switch Save
        /// on, which is why it is switched off again at the end.
        /// </summary>
        private void InitialProc()
        {
            // Stored on the shared settings because the JSON drop handler refuses to work while
            // offline.
            AppConfig.OnlineState = Func.IsConnectedToNet();

            LbFontName.Text = AppConfig.TextInfo.Font.Name;
            LbFontName.Font = AppConfig.TextInfo.Font;
            LbFontName.ForeColor = ColorTranslator.FromHtml(AppConfig.TextInfo.Color);
            FontDialogText.Font = AppConfig.TextInfo.Font;
            CdTextColor.Color = ColorTranslator.FromHtml(AppConfig.TextInfo.Color);

            TbFolderName.Text = AppConfig.GoogleFolderName;
            LbGoogleFolderID.Text = AppConfig.GoogleFolderID;
            // Sizes and aligns the folder-ID label with the folder-name text box above it, keeping
            // its own vertical position.
            LbGoogleFolderID.Height = TbFolderName.Height;
            LbGoogleFolderID.Width = TbFolderName.Width;
            LbGoogleFolderID.Location = new Point(TbFolderName.Location.X,LbGoogleFolderID.Location.Y);

            if (File.Exists(AppConfig.JSON_KeyfileName))
            {
                LbJSONStatus.Text = "設定済";
                LbJSONStatus.ForeColor = Color.Black;
                // Folder-ID lookup needs both a key file and a connection, and the test button is
                // enabled only when an ID passes Func.CheckGoogleFolderID.
                if (AppConfig.OnlineState)  //ネットに繋がっているかどうか
                {
                    AppConfig.GoogleFolderID = OCR.GetFileID(AppConfig.GoogleFolderName, AppConfig);
                    if (!Func.CheckGoogleFolderID(AppConfig.GoogleFolderID))
                    {
                        LbGoogleFolderID.Text = "";
                        BtnCheck.Enabled = false;
                    }
                    else
                    {
                        LbGoogleFolderID.Text = AppConfig.GoogleFolderID;
                        BtnCheck.Enabled = true;
                    }
                }
                else    //ネットに繋がっていなければ
                {
                    LbGoogleFolderID.Text = "オフライン";
                    LbGoogleFolderID.ForeColor = Color.Red;
                    BtnCheck.Enabled = false;
                }
            }
            else
            {
                // With no key file present, the current settings are saved, the user is asked to
                // drop a key, and testing is blocked.
                AppConfig.Save();
                LbJSONStatus.Text = "ここにJSONキーファイルをドラッグ＆ドロップしてください。";
                LbJSONStatus.ForeColor = Color.Red;
                BtnCheck.Enabled = false;
            }

            CbAutoReplace.Checked = AppConfig.AutoReplace;
            CbGrayScale.Checked = AppConfig.GrayScale;
            CbConfirmFileModify.Checked = AppConfig.CheckModify;
            CbConnectionMessage.Checked = AppConfig.UnconnectedWarningMessage;
            CbOCRRectCR.Checked = AppConfig.OCRRectCR;
            // The control's minimum is 1 and its maximum is the default of 100, so the stored
            // count must be in that range or this assignment throws.
            NuOCRRectNums.Value = AppConfig.OCRRectCRNums;
            // The count is editable only while per-region line breaks are turned on, matching
            // CbOCRRectCR_CheckedChanged.
            NuOCRRectNums.Enabled = CbOCRRectCR.Checked;
            CbRestoration.Checked = AppConfig.Restoration;
            CbShowEOL.Checked = AppConfig.ShowEOL;

            OCRLangaugeList ocrLanguageList = new OCRLangaugeList();
            CbDefaultOCRLanguage.DisplayMember = "Name";
            CbDefaultOCRLanguage.ValueMember = "ISO_639_1_code";
            // DisplayMember and ValueMember are set before DataSource, so SelectedValue matches
            // and returns the ISO_639_1_code property of each list item.
            CbDefaultOCRLanguage.DataSource = ocrLanguageList.List;
            CbDefaultOCRLanguage.SelectedValue = AppConfig.DefaultOCRLanguage;



            CbInsertFileName.Checked = AppConfig.InsertFileName;
            CbConfirmFileDel.Checked = AppConfig.ConfirmFileDel;



            PdfOpneModeList pdfOpenModeList = new PdfOpneModeList();
            CbPdfOpenMode.DisplayMember = "Text";
            CbPdfOpenMode.ValueMember = "Action";
            CbPdfOpenMode.DataSource = pdfOpenModeList.List;
            CbPdfOpenMode.SelectedValue = AppConfig.PdfMode;

            // One chained assignment: the saved flag sets the checkbox and both folder controls
            // together.
            BtnOpenTempFolder.Enabled = TbTempFolder.Enabled = CbTempFolderEnable.Checked = AppConfig.TempFolderEnabled;
            // With no folder saved, the text box shows the user's Documents folder, and that path
            // is what Save will store.
            if (string.IsNullOrEmpty(AppConfig.SelectedTempFolder))
            {
                TbTempFolder.Text = TempResource.GetUserDocumentsFolder();
            }
            else
            {
                TbTempFolder.Text = AppConfig.SelectedTempFolder;
            }

            PnBackgroundColor.BackColor = ColorTranslator.FromHtml(AppConfig.BackgroundColor);



            //強引だけど、計算して設定する
            Tab.ItemSize = new Size(Tab.Width / Tab.TabCount - 2, 30);


            // Resets the dirty flag after the loads above have set it, so a freshly opened dialog
            // closes without a prompt.
            BtnSave.Enabled = false;
        }

        /// <summary>
        /// Any exception from the font dialog is reported as a TrueType-only error, and the label
        /// keeps its previous font.
        /// </summary>
        private void BtnFont_Click(object sender, EventArgs e)
        {
            try
            {
                FontDialogText.ShowDialog();
                // The label is updated whatever button closed the dialog, and its FontChanged
                // event marks the settings as changed.
                LbFontName.Text = FontDialogText.Font.Name;
                LbFontName.Font = FontDialogText.Font;
            }
            catch
            {
                Func.MessageBoxEx("TrueTypeフォントのみ設定出来ます。", "フォントエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnTextColor_Click(object sender, EventArgs e)
        {
            // Starts from the pending colour, so cancelling keeps the colour picked before.
            CdTextColor.Color = LbFontName.ForeColor;
            CdTextColor.ShowDialog();
            LbFontName.ForeColor = CdTextColor.Color;
        }

        private void BtnBackgroundColor_Click(object sender, EventArgs e)
        {
            // Starts from the colour currently shown, so cancelling leaves it unchanged.
            CdBackgroundColor.Color = PnBackgroundColor.BackColor;
            CdBackgroundColor.ShowDialog();
            PnBackgroundColor.BackColor = CdBackgroundColor.Color;
        }


        private void FormConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save still enabled means there are unsaved edits; answering No cancels the close and
            // keeps the dialog open.
            if (BtnSave.Enabled)
            {
                if (Func.MessageBoxEx("保存せずに終了しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) e.Cancel = true;
            }
        }



        /// <summary>
        /// Copies every control back into the shared settings and saves them to disk.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            AppConfig.AutoReplace = CbAutoReplace.Checked;
            AppConfig.GrayScale = CbGrayScale.Checked;
            AppConfig.GoogleFolderName = TbFolderName.Text;
            AppConfig.CheckModify = CbConfirmFileModify.Checked;
            AppConfig.UnconnectedWarningMessage = CbConnectionMessage.Checked;
            AppConfig.OCRRectCR = CbOCRRectCR.Checked;
            AppConfig.OCRRectCRNums = (int)NuOCRRectNums.Value;
            AppConfig.Restoration = CbRestoration.Checked;
            AppConfig.GrayScale = CbGrayScale.Checked;
            // Both casts depend on the ValueMember bindings set up in InitialProc; with nothing
            // selected, the string cast gives null.
            AppConfig.DefaultOCRLanguage = (string)CbDefaultOCRLanguage.SelectedValue;
            AppConfig.TextInfo.Font = LbFontName.Font;
            AppConfig.TextInfo.Color = ColorTranslator.ToHtml(LbFontName.ForeColor);
            AppConfig.BackgroundColor = ColorTranslator.ToHtml(PnBackgroundColor.BackColor);
            AppConfig.ShowEOL = CbShowEOL.Checked;
            AppConfig.PdfMode = (PdfOpenAction)CbPdfOpenMode.SelectedValue;
            AppConfig.TempFolderEnabled = CbTempFolderEnable.Checked;
            AppConfig.SelectedTempFolder = TbTempFolder.Text;
            AppConfig.InsertFileName = CbInsertFileName.Checked;
            AppConfig.ConfirmFileDel = CbConfirmFileDel.Checked;
            AppConfig.Save();
            // Cleared before setting DialogResult, which closes the form, so FormClosing does not
            // ask about unsaved changes.
            BtnSave.Enabled = false;
            DialogResult = DialogResult.OK;
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Closing this way still goes through FormClosing, so unsaved edits prompt before the
            // dialog goes away.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shared by most controls: any edit marks the settings as unsaved by enabling Save.
        /// </summary>
        private void ChangedHandler(object sender, EventArgs e)
        {

            BtnSave.Enabled = true;
        }

        private void BtnOpenTempFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDg.Description = "作業フォルダ選択";
            if (FolderBrowserDg.ShowDialog() == DialogResult.OK)
            {
                TbTempFolder.Text = FolderBrowserDg.SelectedPath;
            }
        }

        private void LbJSONStatus_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; any other data shows the no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void LbJSONStatus_DragDrop(object sender, DragEventArgs e)
        {
            // Refused while offline, because the folder-ID lookup below needs a connection.
            if (!AppConfig.OnlineState)
            {
                Func.MessageBoxEx("オフラインでは設定できません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            // Only the first file is used when several are dropped, and a file without a .json
            // extension (in any letter case) is ignored without a message.
            string jsonFile = files[0];

            string ext = Path.GetExtension(jsonFile).ToLower();

            if (ext == ".json")
            {
                string dest = Path.Combine(AppSettings.ConfigFolder, FileNames.JsonFile);
                // An existing key is overwritten only after the user confirms.
                if (File.Exists(dest))
                {
                    if (Func.MessageBoxEx("すでに設定されています。\r\n\r\n置き換えますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }

                File.Copy(jsonFile, dest, true);
                AppConfig.JSON_KeyfileName = dest;
                LbJSONStatus.Text = "設定済";
                LbJSONStatus.ForeColor = Color.Black;

                // The new key makes a folder-ID lookup possible, so the lookup is redone and the
                // test button follows its result.
                AppConfig.GoogleFolderID = OCR.GetFileID(AppConfig.GoogleFolderName,AppConfig);
                if(!Func.CheckGoogleFolderID(AppConfig.GoogleFolderID))
                {
                    LbGoogleFolderID.Text = "";
                    BtnCheck.Enabled = false;
                }
                else
                {
                    LbGoogleFolderID.Text = AppConfig.GoogleFolderID;
                    BtnCheck.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs a three-step OCR round trip with a progress dialog, keeping this form disabled
        /// until it finishes. The result counts as a success only if the recognised text equals
        /// Const.TestText exactly.
        /// </summary>
        private async void BtnCheck_Click(object sender, EventArgs e)
        {
            FormProgressDialog FmProgress = new FormProgressDialog(this);
            FmProgress.ProgressBar.Minimum = 0;
            FmProgress.ProgressBar.Maximum = 3;
            FmProgress.Show(this);
            this.Enabled = false;
            string filename = Path.Combine(AppConfig.TempFolder, FileNames.TestImageFile);
            // If the test image cannot be written, the progress dialog is closed and the form
            // re-enabled before returning.
            if (!OCR.CreateTestImage(filename))
            {
                FmProgress.Dispose();
                Func.MessageBoxEx("テスト画像の保存に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Enabled = true;
                return;
            }

            FmProgress.Text = "OCR実行中（動作確認）";
            FmProgress.LbCount.Text = "";
            FmProgress.LbMessage.Text = "認識実行中... ";
            Func.SetProgressBarValue(FmProgress.ProgressBar, 1);
            // The bar is moved before each step, so it shows 1, 2 and 3 as upload, download and
            // remote delete begin.
            await OCR.Upload(filename, AppConfig, "ja");
            Func.SetProgressBarValue(FmProgress.ProgressBar, 2);
            await OCR.Download(filename, AppConfig);
            Func.SetProgressBarValue(FmProgress.ProgressBar, 3);
            // The Drive copy is removed before the result is read; the local test image is deleted
            // after the message.
            await OCR.DeleteGoogleDriveFile(filename, AppConfig);

            if (OCR.ReadResult(filename,AppConfig) == Const.TestText)
            {
                Func.MessageBoxEx("認識成功しました。", "動作確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Func.MessageBoxEx("認識失敗しました。", "動作確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            FmProgress.Dispose();
            File.Delete(filename);
            this.Enabled = true;
        }

        /// <summary>
        /// Has its own handler instead of ChangedHandler because it also enables or disables the
        /// line-break count.
        /// </summary>
        private void CbOCRRectCR_CheckedChanged(object sender, EventArgs e)
        {
            NuOCRRectNums.Enabled = CbOCRRectCR.Checked;
            BtnSave.Enabled = true;
        }

        private void CbRestoration_CheckedChanged(object sender, EventArgs e)
        {
            BtnSave.Enabled = true;
            // While restore-on-start is on, the exit confirmation option is greyed out, but its
            // checked value is kept and still saved.
            CbConfirmFileModify.Enabled = !CbRestoration.Checked;
        }

        private void CbTempFolderEnable_CheckedChanged(object sender, EventArgs e)
        {
            // The folder text box and browse button are usable only while a custom work folder is
            // enabled.
            TbTempFolder.Enabled = BtnOpenTempFolder.Enabled = CbTempFolderEnable.Checked;
            BtnSave.Enabled = true;
        }

        private void TbTempFolder_Leave(object sender, EventArgs e)
        {
            // Runs when focus leaves a path that does not exist: the user can create the folder,
            // or the text goes back to the last saved folder.
            if (!Directory.Exists(TbTempFolder.Text))
            {
                if (Func.MessageBoxEx(TbTempFolder.Text + " は存在しません。\r\n作成してよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        Directory.CreateDirectory(TbTempFolder.Text);
                    }
                    catch
                    {
                        Func.MessageBoxEx("フォルダを作成することができませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // Focus returns to the text box whether or not the folder was created.
                        TbTempFolder.Focus();
                    }
                }
                else
                {
                    TbTempFolder.Text = AppConfig.SelectedTempFolder;
                }
            }
        }
    }
}
