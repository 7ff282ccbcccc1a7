/*
 * Provides one editing window for an image or a PDF together with its OCR text. For images,
 * Bmp_Src holds the working pixels, and PicImage shows them at a zoom step taken from Percent. Two
 * transparent layers sit above the picture: one for OCR regions and one for live selection
 * drawing. Mouse, key and menu handlers branch on RectModeInfo and on the SellRect/MoveRect
 * geometry to select, cut, paste, move, resize, trim, rotate, erase and define OCR regions. Up to
 * five undo snapshots are kept, and most handlers end by calling SetButtonAccessibility. OCR sends
 * a file out and writes the formatted result into TbResult; PDFs are shown in WebView2 with
 * editing hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Timers;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace GoDriveOCR
{
    /// <summary>
    /// Window with three stacked picture boxes for images, a WebView2 for PDFs, and a text panel
    /// for the OCR result. All edit state lives in the private fields below, and handlers share
    /// that state rather than passing it around.
    /// </summary>
    public class FormImageViewer : Form
    {
        /// <summary>
        /// Working image at source resolution. Every edit (cut, erase, trim, rotate, paste, undo)
        /// writes into it, and DrawImage scales it onto the display bitmap. Rotate, trim and undo
        /// replace it with a new Bitmap, so any Graphics made from the old one is rebuilt
        /// afterwards.
        /// </summary>
        private Bitmap Bmp_Src;
        /// <summary>
        /// Eraser stamp in source pixels, filled with the configured background colour.
        /// CreateEraser rebuilds it whenever the tip or the zoom-driven mode changes, and Erase
        /// draws it into Bmp_Src.
        /// </summary>
        private Bitmap Bmp_Eraser;
        /// <summary>
        /// Floating piece being moved or pasted. CopyToBuffer fills it from the selection and
        /// ImagePaste from the clipboard. DrawMovingImage draws it scaled to MoveRect until
        /// FixMovingImage stamps it into Bmp_Src.
        /// </summary>
        private Bitmap Bmp_Rect;
        /// <summary>
        /// Unscaled copy of the floating piece. It is the source for every resize step and for the
        /// Shift aspect ratio in DrawRect, so repeated resizes never start from an already rescaled
        /// image.
        /// </summary>
        private Bitmap Bmp_Rect_Resize;
        /// <summary>
        /// Transparent overlay the size of PicImage. DrawOCRRect redraws every OCR region onto it
        /// and assigns it to PicImageOCRRect.
        /// </summary>
        private Bitmap Bmp_OCRRect;
        /// <summary>
        /// Snapshots of Bmp_Src, oldest first, capped at five by CreateUndo. A non-empty list also
        /// marks the image as edited: ExecuteOCR and FormClosing write the image back to the file
        /// only then.
        /// </summary>
        private List<Bitmap> Bmp_Undo;

        /// <summary>
        /// Graphics on PicImage.Image, the zoomed display bitmap. It is disposed and recreated each
        /// time that bitmap is replaced.
        /// </summary>
        private Graphics Graph;
        /// <summary>
        /// Graphics whose target depends on the mode: Bmp_OCRRect after DrawOCRRect, and Bmp_Src in
        /// eraser mode and inside FixMovingImage.
        /// </summary>
        private Graphics Graph_Rect;

        /// <summary>
        /// Current mode, sub-step, right-drag state and the active and previous OCR region numbers.
        /// The mouse, key and menu handlers all branch on these values.
        /// </summary>
        private RectModeInfo RectModeInfo;
        /// <summary>
        /// Display-pixel position where a right-button drag started. While dragging, PicImage_Move
        /// pans the picture by the cursor's distance from this point.
        /// </summary>
        private PointF OldPoint;
        /// <summary>
        /// Icon handle of the last cursor SetMouseCursor made. Cursor does not own it, so it is
        /// destroyed when the next one replaces it.
        /// </summary>
        private IntPtr CursorIcon;

        /// <summary>
        /// Index into Percent for the current zoom. Percent[PercentIndex]/100 is the scale that
        /// every display/source coordinate conversion uses.
        /// </summary>
        private int PercentIndex;
        /// <summary>
        /// Zoom index held before the last wheel or Ctrl+arrow step.
        /// </summary>
        private int PrePercentIndex;

        /// <summary>
        /// Selection rectangle in display pixels, with Scale equal to the current zoom. While a
        /// handle is dragged, X/Y hold the fixed corner opposite that handle. Its s-prefixed
        /// members are what the code uses as Bmp_Src pixel coordinates for cropping, cutting and
        /// copying.
        /// </summary>
        private RectInfo SellRect;
        /// <summary>
        /// Geometry of the floating piece. X/Y hold the grab point's offset inside the piece and
        /// are zeroed once it is placed; Width/Height are its displayed size.
        /// </summary>
        private RectInfo MoveRect;

        /// <summary>
        /// Raises Elapsed every 10 seconds during a replace-all run without confirmation, so the
        /// user can be asked whether to stop.
        /// </summary>
        private System.Timers.Timer ReplaceTimer;
        /// <summary>
        /// Search window. It is non-null while open and set back to null when SearchText receives a
        /// SearchInfo with Closed set.
        /// </summary>
        private FormSearch FmSearch;
        /// <summary>
        /// Replace window. It is reset in the same way by ReplaceText when Closed is set.
        /// </summary>
        private FormReplace FmReplace;
        /// <summary>
        /// Per-match confirmation dialog, created anew for each replace run and disposed at its
        /// end.
        /// </summary>
        private FormReplaceConfirm FmConfirm;

        /// <summary>
        /// Eraser tip edge in source pixels, indexed by CbEraser.SelectedIndex. Entries 0 to 2 are
        /// round tips and 3 to 5 square ones, matching the order in which CreateEraserImage fills
        /// the combo.
        /// </summary>
        private int[] EreserSizes = new int[] { 10, 50, 80, 10, 50, 80 };
        /// <summary>
        /// Zoom steps in percent, smallest first. The order matters because the wheel and
        /// Ctrl+arrows move one index at a time, and ImageFitSize scans from the end.
        /// </summary>
        private int[] Percent = new int[] { 20, 30, 50, 60, 70, 80, 90, 100, 120, 140, 160, 180, 200, 240, 300, 400 };

        /// <summary>
        /// Description of the file being edited: its name, the PDF flag, the OCR language, the OCR
        /// regions and the result text, which is written back on close.
        /// </summary>
        private ImageInfo Ii;
        /// <summary>
        /// Shared settings. Colours, font, panel width, window position, search history and OCR
        /// options are read from it, and some are written back on close.
        /// </summary>
        private AppSettings AppConfig;
        /// <summary>
        /// Search and replace state shared with the search, replace and settings windows, seeded
        /// with the stored history lists.
        /// </summary>
        private SearchInfo SInfo;
        /// <summary>
        /// Disabled control whose tooltip PnHeader_MouseMove is currently showing, or null when
        /// none is shown.
        /// </summary>
        private Control _currentToolTipControl = null;
        /// <summary>
        /// Set by ReplaceTimer_Tick when the user chooses to stop. ReplaceText checks it after each
        /// replacement.
        /// </summary>
        private bool ReplaceStop;

        /// <summary>
        /// Container for designer components such as the tooltip and context menus; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Keeps the shared image info and settings, builds the designer controls, then configures
        /// them. InitialProc runs after InitializeComponent because it reads and rewires those
        /// controls.
        /// </summary>
        public FormImageViewer(ImageInfo _ii, AppSettings _AppConfig)
        {
            this.Ii = _ii;
            this.AppConfig = _AppConfig;
            InitializeComponent();
            InitialProc();
        }

        /// <summary>
        /// Splits setup by file kind. PDFs get only the WebView. Images get the three stacked
        /// picture boxes, mouse and key wiring, and the zoom menu. Both then get the text panel,
        /// language menus, batch-replace state, window position and search history. The image
        /// pixels are not loaded here but in the Shown handler.
        /// </summary>
        private void InitialProc()
        {
            // Lets the form see key presses before the focused child control does.
            this.KeyPreview = true;
            this.RectModeInfo = new RectModeInfo();
            // Starting selection: empty, at scale 1, with the pointer outside any rectangle.
            this.SellRect = new RectInfo(0, 0, 0, 0, 1, 0, RectState.OutOfRect);
            // A missing region list is created, so later code can use Ii.OCRRectList without null
            // checks.
            if (this.Ii.OCRRectList == null)
            {
                this.Ii.OCRRectList = new OCRRectList();
            }

            if (this.Ii.Pdf)
            {
                //PicImageの位置と合わせる必要がある
                this.PicImage.Visible = false;
                // The picture layers are hidden and the WebView fills the panel. The position,
                // zoom and size labels and all image-edit buttons are hidden, since they do not
                // apply to a PDF.
                this.PicImageRect.Visible = false;
                this.PicImageOCRRect.Visible = false;
                this.PdfViewer.Visible = true;
                this.PdfViewer.Dock = DockStyle.Fill;
                this.TsPos.Visible = this.TsZoomSize.Visible = this.TsSize.Visible = false;
                this.TsFileName.BorderSides = ToolStripStatusLabelBorderSides.None;
                this.BtnChangeRectMode.Visible = false;
                this.ShowButtons(false);
                this.TsMessage.Text = "PDF表示モード";
            }
            else
            {
                this.PicImage.Visible = true;
                this.PdfViewer.Visible = false;
                // The undo list exists only for images; the PDF paths never touch it.
                this.Bmp_Undo = new List<Bitmap>();
                
                // The layers are chained as transparent children, each at (0,0): PicImageRect over
                // PicImageOCRRect over PicImage. Their coordinates therefore line up, and WinForms
                // transparency shows each parent through its child.
                this.PicImageRect.BackColor = Color.Transparent;
                this.PicImageRect.Parent = this.PicImageOCRRect;
                this.PicImageRect.Location = new Point(0, 0);

                this.PicImageOCRRect.BackColor = Color.Transparent;
                this.PicImageOCRRect.Parent = PicImage;
                this.PicImageOCRRect.Location = new Point(0, 0);

                // Keeps both overlays the same size as the picture whenever a zoom change resizes
                // PicImage.
                this.PicImage.Resize += new EventHandler(this.PicImage_Resize);

                // Mouse events come both from the top overlay, which covers the picture, and from
                // the scrolling panel around it. GetAccuratePos tells the two senders apart by
                // name and type.
                this.PicImageRect.MouseDown += new MouseEventHandler(this.PicImage_MouseDown);
                this.PicImageRect.MouseUp += new MouseEventHandler(this.PicImage_MouseUp);
                this.PicImageRect.MouseMove += new MouseEventHandler(this.PicImage_MouseMove);
                this.PicImageRect.MouseEnter += new EventHandler(this.Image_MouseEnter);
                this.PicImageRect.MouseLeave += new EventHandler(this.Image_MouseLeave);

                // Events from the panel handle drags that start or continue outside the picture's
                // area.
                this.PnPictureBox.MouseDown += new MouseEventHandler(this.PicImage_MouseDown);
                this.PnPictureBox.MouseUp += new MouseEventHandler(this.PicImage_MouseUp);
                this.PnPictureBox.MouseMove += new MouseEventHandler(this.PicImage_MouseMove);
                this.PnPictureBox.MouseWheel += new MouseEventHandler(this.PicImage_MouseWheel);
                this.PnPictureBox.MouseEnter += new EventHandler(this.Image_MouseEnter);
                this.PnPictureBox.MouseLeave += new EventHandler(this.Image_MouseLeave);
                this.PnPictureBox.Scroll += new ScrollEventHandler(this.PnPictureBox_Scroll);

                // PreviewKeyDown is wired on every layer, so Delete and the Ctrl shortcuts reach
                // PicImage_KeyDown whichever layer has focus.
                this.PicImage.PreviewKeyDown += PicImage_KeyDown;
                this.PicImageOCRRect.PreviewKeyDown += PicImage_KeyDown;
                this.PicImageRect.PreviewKeyDown += PicImage_KeyDown;
                this.PnPictureBox.PreviewKeyDown += PicImage_KeyDown;

                // Form-level buffered painting, so the picture area is repainted in one pass.
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

                // Adds one zoom menu item per step, labelled like "120％". TsZoomSize_Click parses
                // the number back out of that label.
                foreach (int Size in this.Percent)
                {
                    ToolStripMenuItem tsmiItem = new ToolStripMenuItem();
                    tsmiItem.Text = Size.ToString() + "％";
                    tsmiItem.Click += new EventHandler(this.TsZoomSize_Click);
                    this.TsZoomSize.DropDownItems.Add(tsmiItem);
                }
            }
            // Restored for both kinds of file, along with the file name shown in the status bar.
            this.TbResult.Text = this.Ii.Text;
            this.PnResult.BackColor = Color.DarkGray;
            this.TsFileName.Text = Path.GetFileName(this.Ii.EditFileName);
            this.TsPos.Text = "X: 0, Y:0";
            this.TsProgressBar.Visible = false;
            // Each language gets one item in the settings menu and a twin in the status-bar
            // drop-down. Both lists are filled in the same order, so the index returned for one
            // addresses the same language in the other.
            foreach (OCRLanguage Lang in new OCRLangaugeList().List)
            {
                ToolStripMenuItem MenuItem = CreateMenuItem(Lang);

                var Index =this.TsOCRLanguage.DropDownItems.Add(MenuItem);
                this.TsLanguage.DropDownItems.Add(CreateMenuItem(Lang));
                // Pre-checks the language stored in Ii in both menus and shows its name on the
                // status bar.
                if(Lang.ISO_639_1_code == this.Ii.OCRLanguage)
                {
                    ((ToolStripMenuItem)this.TsOCRLanguage.DropDownItems[Index]).Checked = true;
                    ((ToolStripMenuItem)this.TsLanguage.DropDownItems[Index]).Checked = true;
                    this.TsLanguage.Text = Lang.Name;
                }
            }

            // TsBatchReplace_Click toggles the check, so the box is first set to the opposite of
            // AutoReplace. The call then flips it to AutoReplace and updates the status label.
            this.TsBatchReplace.Checked = !this.AppConfig.AutoReplace;
            this.TsBatchReplace_Click(null, null);

            this.MinimumSize = new Size(950, 200);
            // Restores the saved window position. The text panel's width, font, colour and
            // end-of-line marks are then taken from the settings.
            Func.RestoreWindowPos(this, AppConfig);

            this.PnResult.Width = this.AppConfig.TextInfo.Width;

            this.TbResult.Font = this.AppConfig.TextInfo.Font;
            // The colour setting is an HTML colour string such as "#000000" or "Black".
            this.TbResult.ForeColor = ColorTranslator.FromHtml(this.AppConfig.TextInfo.Color);
            this.TbResult.ShowEOL = this.AppConfig.ShowEOL;

            // The Edit menu starts out showing the OCR-region menu; BtnChangeRectMode_Click swaps
            // it with the mode.
            this.MsEdit.DropDown = this.CmStripOCRRect;

            // Search and replace share one SearchInfo, seeded with the stored search and replace
            // histories.
            this.SInfo = new SearchInfo();
            this.SInfo.SearchTextHistory = this.AppConfig.SearchHistory;
            this.SInfo.ReplaceTextHistory = this.AppConfig.ReplaceHistory;
            this.TsShowEOL.Checked = this.AppConfig.ShowEOL;
            // Sets buttons and status text for the starting mode.
            this.SetButtonAccessibility();
        }

        /// <summary>
        /// Creates a WebView2 environment with its user data under the temp folder and attaches it
        /// to the viewer. Settings, scripts and the PDF itself are applied in the completion
        /// handler.
        /// </summary>
        private async void InitializePdfViewer()
        {
            // WebView2の初期化
            this.PdfViewer.CreationProperties = new CoreWebView2CreationProperties();
            // Subscribed before EnsureCoreWebView2Async, so the completion event is not missed.
            this.PdfViewer.CoreWebView2InitializationCompleted += PdfViewer_CoreWebView2InitializationCompleted;

            // WebView2 user data goes into a webview2cache folder in the user's temp directory.
            string userDataFolder = Path.Combine(Path.GetTempPath(), "webview2cache");
            var env = await CoreWebView2Environment.CreateAsync(null, userDataFolder, null);
            await this.PdfViewer.EnsureCoreWebView2Async(env);
        }

        // WebView2の初期化が完了したら呼ばれるメソッド
        private async void PdfViewer_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // WebView2の設定を変更して、不要な要素を非表示にする
            CoreWebView2Settings settings = this.PdfViewer.CoreWebView2.Settings;
            settings.AreDefaultContextMenusEnabled = false;//コンテキストメニューの非表示
            settings.IsStatusBarEnabled = false;//ステータスバーの非表示
            settings.AreDevToolsEnabled = false;//開発ツールの非表示
            settings.AreBrowserAcceleratorKeysEnabled = false;//ブラウザのアクセラレータキーを無効化
            // Hides the PDF toolbar buttons for saving, printing, rotation, page layout, full
            // screen and further settings.
            settings.HiddenPdfToolbarItems =
            (
                CoreWebView2PdfToolbarItems.Save |
                CoreWebView2PdfToolbarItems.Print |
                CoreWebView2PdfToolbarItems.SaveAs |
                CoreWebView2PdfToolbarItems.Rotate |
                CoreWebView2PdfToolbarItems.PageLayout |
                CoreWebView2PdfToolbarItems.FullScreen |
                CoreWebView2PdfToolbarItems.MoreSettings
            );

            // マウスの出入りを通知するスクリプトを追加
            await this.PdfViewer.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(@"
                document.addEventListener('mouseover', function(event) {
                    window.chrome.webview.postMessage('MouseOver');
                });

                document.addEventListener('mouseout', function(event) {
                    window.chrome.webview.postMessage('MouseOut');
                });
            ");
            // The injected script posts "MouseOver" and "MouseOut". The handler below turns them
            // into the border colour, as Image_MouseEnter and Image_MouseLeave do for images.
            this.PdfViewer.CoreWebView2.WebMessageReceived += this.CoreWebView2_WebMessageReceived;

            // PDF Viewerにファイルを設定
            this.PdfViewer.Source = new System.Uri(this.Ii.EditFileName);
        }

        // WebMessageReceivedイベントハンドラ
        private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            string message = e.TryGetWebMessageAsString();
            // Only the two script messages have an effect; any other text leaves the border as it
            // is.
            if (message == "MouseOver")
            {
                PnClosingLine.BackColor = Color.Blue;
            }
            else if (message == "MouseOut")
            {
                PnClosingLine.BackColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// Each item keeps its ISO 639-1 code in Tag, which OCRLanguageItem_Click copies into
        /// Ii.OCRLanguage.
        /// </summary>
        private ToolStripMenuItem CreateMenuItem(OCRLanguage Lang)
        {
            ToolStripMenuItem MenuItem = new ToolStripMenuItem(Lang.Name);
            MenuItem.Tag = Lang.ISO_639_1_code;// これがISO-639-1 codeを保持するための行です
            MenuItem.Click += new EventHandler(this.OCRLanguageItem_Click);

            return MenuItem;
        }

        /// <summary>
        /// Items in both menus are matched by display text, so checking a language in one menu also
        /// checks its twin in the other. Two languages with the same name would both be checked.
        /// </summary>
        private void OCRLanguageItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem SelectedItem = (ToolStripMenuItem)sender;
            foreach (ToolStripMenuItem item in this.TsOCRLanguage.DropDownItems)
            {
                if(item.Text == SelectedItem.Text)
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }
            }

            foreach (ToolStripMenuItem item in this.TsLanguage.DropDownItems)
            {
                if (item.Text == SelectedItem.Text)
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }
            }
            SelectedItem.Checked = true;
            this.TsLanguage.Text = SelectedItem.Text;
            // The chosen code is stored in the shared image info and is passed to OCR.Upload on
            // the next run.
            this.Ii.OCRLanguage = (string)SelectedItem.Tag;
        }

        /// <summary>
        /// The sender's text is the item label, for example "120％". Stripping the full-width
        /// percent sign gives 120, which GetPercentIndex maps to index 8.
        /// </summary>
        private void TsZoomSize_Click(object sender, EventArgs e)
        {
            string str = sender.ToString();
            this.TsZoomSize.Text = str;
            this.PercentIndex = GetPercentIndex(int.Parse(str.Replace("％", "")));
            this.PicImage_Zoom(false);
        }

        /// <summary>
        /// Linear search for an exact entry in Percent. A value not in the list yields 0, the
        /// smallest zoom.
        /// </summary>
        private int GetPercentIndex(int percent)
        {
            int ret = 0;
            foreach (int size in Percent)
            {
                if (size == percent)
                {
                    return ret;
                }
                ret++;
            }
            return 0;
        }

        /// <summary>
        /// Installs the custom strip renderer, makes tooltips appear at once, and registers the
        /// button tips. For PDFs it then either starts the WebView or, when no runtime is found,
        /// replaces the view with a message and an install button.
        /// </summary>
        private void FormImageViewer_Load(object sender, EventArgs e)
        {
            // ToolStripManager.Renderer is process-wide, so it affects every tool strip in the
            // application, not just this form.
            ToolStripManager.Renderer = new CustomRenderer();

            this.TbResult.SelectionStart = 0;            

            // Zero delays make tooltips appear and reappear immediately.
            this.ToTips.InitialDelay = 0;
            this.ToTips.ReshowDelay = 0;
            this.ToTips.SetToolTip(this.BtnTextCopy, "結果をクリップボードにコピーします。");
            this.ToTips.SetToolTip(this.BtnReplaceAll, "一括置換を実行します。");
            this.ToTips.SetToolTip(this.BtnPaste, "クリップボードのデータを貼り付けます。");
            this.ToTips.SetToolTip(this.BtnSettings, "一括置換の設定を行います。");
            this.ToTips.SetToolTip(this.BtnReplace, "文字置換を行います。");
            this.ToTips.SetToolTip(this.BtnFind, "文字検索を行います。");
            this.ToTips.SetToolTip(this.BtnCut, "指定範囲を切り取ります。");
            this.ToTips.SetToolTip(this.BtnCopy, "指定範囲をクリップボードにコピーします。");
            this.ToTips.SetToolTip(this.BtnEraser, "消しゴムモードにします。");
            this.ToTips.SetToolTip(this.BtnExecute, "OCR認識を実行します。");
            this.ToTips.SetToolTip(this.BtnRLeft, "画像を左に９０度回転します。");
            this.ToTips.SetToolTip(this.BtnRRight, "画像を右に９０度回転します。");
            this.ToTips.SetToolTip(this.BtnRotate, "手動傾き補正モードにします。");
            this.ToTips.SetToolTip(this.BtnSel, "範囲選択モードにします。");
            this.ToTips.SetToolTip(this.BtnTrim, "指定された範囲でトリミングします。");
            this.ToTips.SetToolTip(this.BtnUndo, "１つ前の状態に戻します。");
            this.ToTips.SetToolTip(this.BtnChangeRectMode, "編集モードにします。");
            this.ToTips.SetToolTip(this.CbEraser, "消しゴムツールのサイズを選択します。");
            this.TsZoomSize.ToolTipText = "表示倍率を変更します。";

            if (this.Ii.Pdf)
            {
                // WebView2の初期化を行う
                if(Func.IsWebView2Installed() != null)
                {
                    this.InitializePdfViewer();
                }
                else
                {
                    // PictureBoxを非表示にする
                    this.PdfViewer.Visible = this.PicImage.Visible = this.PicImageRect.Visible = this.PicImageOCRRect.Visible = false;
                    // Zero size, so the hidden picture box takes no room beside the message.
                    this.PicImage.Width = this.PicImage.Height = 0;

                    // Labelとボタンを作成して、Panelに表示する
                    Label label = new Label();
                    label.AutoSize = true;
                    label.Text = "WebView2ランタイムがインストールされていないため、表示できません。";
                    label.Location = new Point(10, 10);
                    label.ForeColor = Color.Red;

                    Button BtnWebView2Inst = new Button
                    {
                        Text = "ランタイムをインストール",
                        Size = new Size(200, 33),
                        Location = new Point(10, 40),
                        FlatStyle = FlatStyle.System,
                        BackColor = SystemColors.Control,
                        ForeColor = Color.Black,
                    };

                    // The message and the button are placed in the picture panel, where the PDF
                    // would have appeared.
                    this.PnPictureBox.Controls.Add(BtnWebView2Inst);
                    this.PnPictureBox.Controls.Add(label);

                    // ボタンのクリックイベントを追加
                    BtnWebView2Inst.Click += new EventHandler(this.BtnWebView2Inst_Click);
                    BtnWebView2Inst.BringToFront();
                    BtnWebView2Inst.Enabled = true;
                }
            }
        }
        /// <summary>
        /// WebView2インストーラー起動
        /// </summary>
        private void BtnWebView2Inst_Click(object sender, EventArgs e)
        {
            // 現在のディレクトリとインストーラーのファイル名を結合
            string installerPath = Path.Combine(Directory.GetCurrentDirectory(), "MicrosoftEdgeWebview2Setup.exe");

            // プロセス開始情報を設定
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = installerPath,
            };

            // プロセスを開始
            Process process = Process.Start(startInfo);
            // Blocks the UI thread until the installer process exits, then closes this viewer.
            process.WaitForExit();
            this.Close();
        }

        /// <summary>
        /// Loads the file, applies EXIF orientation, and sets up the display bitmap, its Graphics
        /// and the OCR overlay at source size. ImageFitSize then picks the zoom and rebuilds the
        /// display at that size. Only images pass the check.
        /// </summary>
        private void InitialImage(string fileName)
        {
            if (!this.Ii.Pdf)
            {
                //OSの言語によってはBitmap.FromFileで開いた画像をnew Bitmapして渡すとエラーになるのでStreamを使用する。
                using (var fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // The decoded image is copied into a new Bitmap inside the using block, so
                    // Bmp_Src does not depend on the stream after it closes.
                    Bitmap BmpTemp = ImagePross.RotateImageAccordingToExif(Image.FromStream(fs));
                    this.Bmp_Src = new Bitmap(BmpTemp);
                }
                // The display bitmap starts at 100%; PicImage_Zoom later replaces it with one at
                // the chosen zoom.
                this.PicImage.Image = new Bitmap(this.Bmp_Src.Width, this.Bmp_Src.Height);
                this.PicImage.SizeMode = PictureBoxSizeMode.Normal;
                this.PicImage.Width = this.Bmp_Src.Width;
                this.PicImage.Height = this.Bmp_Src.Height;

                this.Graph = Graphics.FromImage(this.PicImage.Image);
                // Nearest-neighbour with a half-pixel offset keeps enlarged pixels square and on
                // the grid that GetAccuratePos snaps to.
                this.Graph.InterpolationMode = InterpolationMode.NearestNeighbor;
                this.Graph.PixelOffsetMode = PixelOffsetMode.Half;

                // OCR overlay the size of the picture, cleared to transparent so the image shows
                // through.
                this.Bmp_OCRRect = new Bitmap(this.PicImage.Width, this.PicImage.Height);
                this.Graph_Rect = Graphics.FromImage(this.Bmp_OCRRect);
                this.Graph_Rect.Clear(Color.Transparent);
                this.Graph_Rect.InterpolationMode = InterpolationMode.NearestNeighbor;
                this.Graph_Rect.PixelOffsetMode = PixelOffsetMode.Half;

                // The eraser list is built before the zoom is chosen.
                SetEraserIcons();
                ImageFitSize();
                this.DrawImage();
            }
        }

        /// <summary>
        /// Makes the list owner-drawn so CbEraser_DrawItem can show the tip images. Setting
        /// SelectedIndex to 0 raises SelectedIndexChanged, which builds the first eraser stamp and
        /// cursor.
        /// </summary>
        private void SetEraserIcons()
        {
            CbEraser.DropDownStyle = ComboBoxStyle.DropDownList;
            CbEraser.DrawMode = DrawMode.OwnerDrawFixed;
            CbEraser.ItemHeight = 20;//アイテムの高さ
            CreateEraserImage();

            CbEraser.SelectedIndex = 0;
        }

        /// <summary>
        /// The fill order defines the index meaning shared with EreserSizes: three round icons,
        /// then three square ones, at 6, 12 and 18 pixels.
        /// </summary>
        private void CreateEraserImage()
        {
            CbEraser.Items.Add(CreateCircleEraserImage(6));
            CbEraser.Items.Add(CreateCircleEraserImage(12));
            CbEraser.Items.Add(CreateCircleEraserImage(18));
            CbEraser.Items.Add(CreateSquareEraserImage(6));
            CbEraser.Items.Add(CreateSquareEraserImage(12));
            CbEraser.Items.Add(CreateSquareEraserImage(18));
        }

        /// <summary>
        /// Black filled circle in a size×size bitmap. The ellipse spans size-1, so its edge stays
        /// inside the bitmap. The combo keeps the returned image as its item.
        /// </summary>
        private Image CreateCircleEraserImage(int size)
        {
            Bitmap bmp = new Bitmap(size, size);
            Graphics g = Graphics.FromImage(bmp);
            g.FillEllipse(Brushes.Black, 0, 0, size - 1, size - 1);
            g.DrawImage(bmp, 0, 0, size, size);
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Black square icon for the combo; the existing inline note covers its one-pixel inset.
        /// </summary>
        private Image CreateSquareEraserImage(int size)
        {
            Bitmap bmp = new Bitmap(size, size);
            Graphics g = Graphics.FromImage(bmp);
            g.FillRectangle(Brushes.Black, 1, 1, size - 1, size - 1);//四角の場合は１ピクセル内側にする
            g.DrawImage(bmp, 0, 0, size, size);
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Centres the tip icon in the item bounds. Index -1, which the control uses when no item
        /// is being drawn, falls back to the first icon.
        /// </summary>
        private void CbEraser_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            ComboBox cb = (ComboBox)sender;
            Image img;
            if (e.Index > -1)
            {
                img = (Image)cb.Items[e.Index];
            }
            else
            {
                img = (Image)cb.Items[0];
            }

            // Example: in a 51-pixel-wide item, a 12-pixel icon starts at x = (51 - 12) / 2 = 19.
            int x = (e.Bounds.Width - img.Width) / 2;
            int y = (e.Bounds.Height - img.Width) / 2 + e.Bounds.Y;
            e.Graphics.DrawImage(img, x, y, img.Width, img.Height);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Chooses the largest zoom step at which the whole picture fits the panel in both
        /// directions, scanning from 400% down. If no step fits, index stays 0 (20%). Example: a
        /// 2000×1000 image in a 715×441 panel fails at 50% (1000 &gt; 715) and fits at 30%
        /// (600×300), giving index 1.
        /// </summary>
        private void ImageFitSize()
        {
            int index = 0;
            if (this.PicImage.Width >= this.PicImage.Height)
            {
                for (int i = (this.Percent.Length - 1); i >= 0; i--)
                {
                    if ((this.PicImage.Width * this.Percent[i] / 100f <= this.PnPictureBox.Width) &&
                        (this.PicImage.Height * this.Percent[i] / 100f <= this.PnPictureBox.Height))
                    {
                        index = i;
                        break;
                    }
                }
            }
            else
            {
                for (int i = (this.Percent.Length - 1); i >= 0; i--)
                {
                    if ((this.PicImage.Height * this.Percent[i] / 100f <= this.PnPictureBox.Height) &&
                        (this.PicImage.Width * this.Percent[i] / 100f <= this.PnPictureBox.Width))
                    {
                        index = i;
                        break;
                    }
                }
            }
            if (index < 0)
            {
                index = 0;
            }
            // The drop-down shows the chosen step, e.g. "30％".
            this.TsZoomSize.Text = this.Percent[index].ToString() + "％";
            this.PercentIndex = GetPercentIndex(Percent[index]);
            // The selection is reset at the new scale, because a kept rectangle would still be in
            // the old zoom's pixels.
            SellRect = new RectInfo(0, 0, 0, 0, Percent[this.PercentIndex] / 100f, 0, RectState.OutOfRect);
            this.PicImage_Zoom(false);
        }

        /// <summary>
        /// Scales Bmp_Src onto the display bitmap at the current zoom and refreshes the picture and
        /// its panel; the overlays are not redrawn here. Example: a 1000×800 source at 60% is drawn
        /// at 600×480.
        /// </summary>
        private void DrawImage()
        {
            float Scale = this.Percent[this.PercentIndex] / 100f;
            this.Graph.DrawImage(this.Bmp_Src,
                                 0,
                                 0,
                                 this.Bmp_Src.Width * Scale,
                                 this.Bmp_Src.Height * Scale);
            this.PicImage.Refresh();
            this.PnPictureBox.Refresh();
            // The size label always shows source pixels, not the zoomed size.
            this.TsSize.Text = this.Bmp_Src.Width.ToString() + "×" + this.Bmp_Src.Height.ToString();
        }

        /// <summary>
        /// Computes where PicImage should sit inside the panel. A picture narrower or shorter than
        /// the panel is centred on that axis. A larger one keeps its offset, clamped so it never
        /// starts right of or below the panel origin and never leaves a gap at the far side.
        /// Example: a 1000-wide picture at X -400 in a 700-wide panel moves to -300, so its right
        /// edge meets the panel's.
        /// </summary>
        private Point GetImageLocation()
        {
            int X = this.PicImage.Location.X;
            int Y = this.PicImage.Location.Y;
            if (X >= 0)
            {
                X = 0;
            }
            else if (X + this.PicImage.Width <= this.PnPictureBox.ClientSize.Width)
            {
                X = this.PnPictureBox.ClientSize.Width - this.PicImage.Width;
            }

            if (Y >= 0)
            {
                Y = 0;
            }
            else if (Y + this.PicImage.Height <= this.PnPictureBox.ClientSize.Height)
            {
                Y = this.PnPictureBox.ClientSize.Height - this.PicImage.Height;
            }

            if (this.PicImage.Width <= this.PnPictureBox.ClientSize.Width)
            {
                X = (this.PnPictureBox.ClientSize.Width - this.PicImage.Width) / 2;
            }
            if (this.PicImage.Height <= this.PnPictureBox.ClientSize.Height)
            {
                Y = (this.PnPictureBox.ClientSize.Height - this.PicImage.Height) / 2;
            }

            return new Point(X, Y);
        }

        /// <summary>
        /// Re-places the picture after the window changes size. It is skipped before an image is
        /// loaded or while the picture has no size.
        /// </summary>
        private void FormImageViewer_Resize(object sender, EventArgs e)
        {
            if (PicImage.Width <= 0 || PicImage.Height <= 0)
            {
                return;
            }
            PicImage.Location = GetImageLocation();
        }

        /// <summary>
        /// Rotates Bmp_Src about its centre by 180° minus the given angle converted to degrees. The
        /// canvas keeps the same size and is filled with the background colour, so corners turned
        /// outside are cut off and uncovered areas take that colour. π gives 0° and only rebuilds
        /// the bitmaps; the tilt tool passes an Atan2 angle.
        /// </summary>
        public void Rotate(double radian)
        {
            double dAngle = 180.00 * radian / System.Math.PI;
            dAngle = (180.00 - dAngle);

            Bitmap dBmp = new Bitmap(Bmp_Src.Width, Bmp_Src.Height);
            Graphics grp = Graphics.FromImage(dBmp);
            //回転後の画像の背景色を設定する
            grp.Clear(ColorTranslator.FromHtml(this.AppConfig.BackgroundColor));
            //回転中心を画像の中心にする
            int cx = Bmp_Src.Width / 2;
            int cy = Bmp_Src.Height / 2;
            // The matrix is built as translate to origin, rotate, translate back, each step
            // appended, so points turn about the centre. For 1000×600 that centre is (500,300).
            grp.TranslateTransform(-cx, -cy);
            grp.RotateTransform((float)dAngle, System.Drawing.Drawing2D.MatrixOrder.Append);
            grp.TranslateTransform(cx, cy, System.Drawing.Drawing2D.MatrixOrder.Append);

            //Bmp_Srcに回転したイメージを描く
            grp.InterpolationMode = InterpolationMode.NearestNeighbor;
            grp.PixelOffsetMode = PixelOffsetMode.Half;
            // DrawImageUnscaled draws at the bitmap's own resolution through the transform set
            // above.
            grp.DrawImageUnscaled(Bmp_Src, 0, 0);
            grp.Dispose();

            // The old source is disposed, and a copy of the rotated canvas becomes the new source.
            Bmp_Src.Dispose();
            Bmp_Src = new Bitmap(dBmp);
            dBmp.Dispose();
            // In eraser mode Graph_Rect has to target the new Bmp_Src; otherwise erasing would
            // draw into the disposed old one.
            if (CbEraser.Enabled)
            {
                Graph_Rect = Graphics.FromImage(Bmp_Src);
            }
            Graph.Dispose();
            // PicImage shows Bmp_Src directly only until PicImage_Zoom below gives it a fresh
            // display bitmap.
            PicImage.Image = Bmp_Src;
            Graph = Graphics.FromImage(PicImage.Image);
            Graph.InterpolationMode = InterpolationMode.NearestNeighbor;
            Graph.PixelOffsetMode = PixelOffsetMode.Half;

            this.PicImage_Zoom(false);
        }

        /// <summary>
        /// Applies Percent[PercentIndex]. It updates the scale of both rectangles and all OCR
        /// regions, resizes PicImage, and gives it a new blank display bitmap and Graphics. It then
        /// re-places the picture and redraws what the current mode shows.
        /// </summary>
        private void PicImage_Zoom(bool mode)
        {
            SellRect.Scale = this.Percent[this.PercentIndex] / 100f;
            if (MoveRect != null)
            {
                MoveRect.Scale = SellRect.Scale;
            }            
            // Example: a 1200×900 source at 80% makes a 960×720 picture; the cast drops any
            // fraction.
            PicImage.Width = (int)(Bmp_Src.Width * SellRect.Scale);
            PicImage.Height = (int)(Bmp_Src.Height * SellRect.Scale);

            //行列で拡大縮小するくらいならnew Bitmap
            this.PicImage.Image = new Bitmap((int)(Bmp_Src.Width * SellRect.Scale),
                                            (int)(Bmp_Src.Height * SellRect.Scale));
            Graph.Dispose();
            Graph = Graphics.FromImage(PicImage.Image);
            // Below 100% bilinear filtering smooths the downscale; at 100% or more
            // nearest-neighbour keeps pixels sharp.
            if (SellRect.Scale < 1)
            {
                this.Graph.InterpolationMode = InterpolationMode.HighQualityBilinear;
            }
            else
            {
                Graph.InterpolationMode = InterpolationMode.NearestNeighbor;
            }
            this.Graph.PixelOffsetMode = PixelOffsetMode.Half;

            if (!mode)
            {
                this.PicImage.Location = GetImageLocation();
            }
            else
            {
                this.PicImage.Location = GetImageLocation();
            }
            // OCR regions carry their own scale and are switched to the new one.
            this.Ii.OCRRectList.SetZoomPos(SellRect.Scale);
            // Each mode redraws its own layer: the floating piece over the image, the eraser stamp
            // and cursor whose size follows the zoom, the OCR overlay, or the selection outline.
            switch (this.RectModeInfo.RectMode)
            {
                case RectMode.MoveRect:
                    SellRect.SetZoomPos();
                    MoveRect.SetZoomPos();
                    DrawImage();
                    DrawMovingImage(SellRect.X, SellRect.Y, false);
                    break;
                case RectMode.Eraser:
                    CreateEraser();
                    SetMouseCursor();
                    DrawImage();
                    break;
                case RectMode.OCRRect:
                case RectMode.OCRRectOrder:
                    DrawOCRRect();
                    DrawImage();
                    break;
                case RectMode.Edit:
                    DrawImage();
                    // Only a non-empty selection is redrawn after the image.
                    if (SellRect.oWidth > 0 && SellRect.oHeight > 0)
                    {
                        SellRect.SetZoomPos();
                        DrawRectangle(this.SellRect, RectType.SellRect);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Scrolls the panel so the picture moves by (x - dx, y - dy). The move is clamped so the
        /// picture never passes its left or top edge and never leaves a gap at its right or bottom
        /// edge. An axis on which the picture fits the panel is left unchanged. Example: (0,0,5,0)
        /// with the picture at X -100 targets -105, so the view scrolls 5 pixels right.
        /// </summary>
        private void PicImage_Move(int x, int y, float dx, float dy)
        {
            float X = x - dx + this.PicImage.Location.X;
            float Y = y - dy + this.PicImage.Location.Y;
            if (X >= 0)
            {
                X = 0;
            }
            else if (X + PicImage.Width <= this.PnPictureBox.ClientSize.Width)
            {
                X = this.PnPictureBox.ClientSize.Width - PicImage.Width;
            }

            if (Y >= 0)
            {
                Y = 0;
            }
            else if (Y + PicImage.Height <= this.PnPictureBox.ClientSize.Height)
            {
                Y = this.PnPictureBox.ClientSize.Height - PicImage.Height;
            }

            if (PicImage.Width <= this.PnPictureBox.ClientSize.Width)
            {
                X = this.PicImage.Location.X;
            }
            if (PicImage.Height <= PnPictureBox.ClientSize.Height)
            {
                Y = this.PicImage.Location.Y;
            }

            // Setting AutoScrollPosition to the negated target moves the picture to that location.
            this.PnPictureBox.AutoScrollPosition = new Point(-(int)X, -(int)Y);
            this.PnPictureBox.Refresh();
        }

        /// <summary>
        /// Tilt-tool preview. It clears the top overlay, marks the first point and the cursor with
        /// red squares, and joins them with a red line. Everything is drawn straight onto the
        /// control, so the next Refresh erases it.
        /// </summary>
        private void DrawLine(Point e)
        {
            this.PicImageRect.Refresh();
            DrawPointMarker(SellRect.X, SellRect.Y);
            DrawPointMarker(e.X, e.Y);
            Pen p1 = new Pen(Color.Red, 1);
            p1.DashStyle = DashStyle.Solid;
            Graphics clsGrp = this.PicImageRect.CreateGraphics();
            clsGrp.DrawLine(p1, e.X, e.Y, SellRect.X, SellRect.Y);
            clsGrp.Dispose();
            p1.Dispose();
        }

        /// <summary>
        /// Snaps a display coordinate down to a source-pixel boundary, then clamps it into the
        /// picture. Example at 150%: x = 10 gives 10 / 1.5 = 6 source pixels, i.e. 9 display
        /// pixels.
        /// </summary>
        private Point GetAccuratePos(int eX, int eY, object sender)
        {
            int T;
            Point tmp = new Point();
            T = (int)(eX / SellRect.Scale);
            tmp.X = (int)(T * SellRect.Scale);
            T = (int)(eY / SellRect.Scale);
            tmp.Y = (int)(T * SellRect.Scale);

            // Only events from the scrolling panel need the picture's location subtracted; the
            // overlay's coordinates already start at the picture's corner.
            if (sender != null && sender.GetType().Equals(typeof(Panel)) && ((Panel)sender).Name == "PnPictureBox")
            {
                // A point left of the picture sticks to 0, and one beyond its right edge sticks to
                // the picture width; the same is done vertically.
                if (tmp.X <= this.PicImage.Location.X)
                {
                    tmp.X = 0;
                }
                else if (tmp.X >= this.PicImage.Location.X + this.PicImage.Width)
                {
                    tmp.X = this.PicImage.Width;
                }
                else
                {
                    tmp.X = tmp.X - this.PicImage.Location.X;
                }
                if (tmp.Y <= this.PicImage.Location.Y)
                {
                    tmp.Y = 0;
                }
                else if (tmp.Y >= this.PicImage.Location.Y + this.PicImage.Height)
                {
                    tmp.Y = this.PicImage.Height;
                }
                else
                {
                    tmp.Y = tmp.Y - this.PicImage.Location.Y;
                }
            }
            else
            {
                // For overlay coordinates, negative values become 0 and values past the far edge
                // become the picture's width or height.
                if (tmp.X < 0)
                {
                    tmp.X = 0;
                }
                else if (tmp.X >= this.PicImage.Width)
                {
                    tmp.X = this.PicImage.Width;
                }
                if (tmp.Y < 0)
                {
                    tmp.Y = 0;
                }
                else if (tmp.Y >= this.PicImage.Height)
                {
                    tmp.Y = this.PicImage.Height;
                }
            }
            return tmp;
        }

        /// <summary>
        /// Redraws the floating image at the new size. Bmp_Rect is restored from the unscaled
        /// Bmp_Rect_Resize each step, so repeated resizes never rescale an already scaled copy.
        /// DrawMovingImage and FixMovingImage scale it themselves, so the scaled copy drawn here
        /// is released at once. Zero or negative sizes are ignored.
        /// </summary>
        private void RectResize(RectInfo rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            Bitmap BmpResize = new Bitmap(rect.Width, rect.Height);
            Graphics grp = Graphics.FromImage(BmpResize);
            grp.InterpolationMode = InterpolationMode.NearestNeighbor;
            grp.PixelOffsetMode = PixelOffsetMode.Half;
            grp.DrawImage(this.Bmp_Rect_Resize,
                         0,
                         0,
                         rect.Width,
                         rect.Height);
            grp.Dispose();
            BmpResize.Dispose();
            this.Bmp_Rect.Dispose();
            this.Bmp_Rect = new Bitmap(this.Bmp_Rect_Resize);

            //0,0で開始しないと画像がズレていく
            MoveRect = new RectInfo(0,
                                    0,
                                    rect.Width,
                                    rect.Height,
                                    SellRect.Scale,
                                    0,
                                    SellRect.State);
            this.DrawMovingImage(rect.X, rect.Y, false);
        }

        /// <summary>
        /// Draws the rectangle being dragged from the anchor in SellRect to point e. The anchor
        /// stays fixed. For a free drag, width and height are the distances from the anchor, and
        /// the top-left takes the smaller coordinate on each axis. Edge handles change one
        /// dimension only. In Resize mode the result goes to RectResize, otherwise it is outlined,
        /// and the status bar shows position and size in source pixels.
        /// </summary>
        private void DrawRect(Point e, int RectNo, RectType mode)
        {
            int W, H;
            // Shift keeps the floating piece's proportions, and only while the piece is being
            // resized.
            bool ResizeMode = (ModifierKeys & Keys.Shift) == Keys.Shift && this.RectModeInfo.RectMode == RectMode.Resize;
            switch(this.SellRect.State)
            {
                // Inside: a whole OCR region is being dragged, and removing the grab offset kept
                // in MoveRect makes e its new top-left.
                case RectState.Inside:
                    e.X -= MoveRect.X;
                    e.Y -= MoveRect.Y;
                    break;
                case RectState.Left:
                case RectState.Right:
                    // Side handles change only the width, and Y stays at the anchor. Example:
                    // anchor X 200 and cursor 150 give width 50 with the left edge at 150.
                    SellRect.oWidth = SellRect.Width = Math.Abs(e.X - SellRect.X);
                    e.X = (e.X < this.SellRect.X) ? e.X : this.SellRect.X;
                    e.Y = this.SellRect.Y;
                    break;
                case RectState.Top:
                case RectState.Bottom:
                    // Top or bottom handles change only the height, and X stays at the anchor.
                    SellRect.oHeight = SellRect.Height = Math.Abs(e.Y - SellRect.Y);
                    e.X = SellRect.X;
                    e.Y = (e.Y < this.SellRect.Y) ? e.Y : this.SellRect.Y;
                    break;
                default:
                    // Corner handle or new rectangle. Example: anchor (100,80) and cursor (40,120)
                    // give 60×40 at (40,80).
                    SellRect.oWidth = SellRect.Width = Math.Abs(e.X - SellRect.X);
                    SellRect.oHeight = SellRect.Height = Math.Abs(e.Y - SellRect.Y);
                    e.X = (e.X < this.SellRect.X) ? e.X : this.SellRect.X;
                    e.Y = (e.Y < this.SellRect.Y) ? e.Y : this.SellRect.Y;
                    break;
            }

            W = this.SellRect.Width;
            H = this.SellRect.Height;

            if(ResizeMode)
            {
                switch (this.SellRect.State)
                {
                    case RectState.Top:
                    case RectState.Bottom:
                    case RectState.TopRight:
                        // Proportional resize from the unscaled piece. For a 200×100 piece and a
                        // height of 50, the width becomes 200 × 50 / 100 = 100.
                        W = (int)(this.Bmp_Rect_Resize.Width * ((float)H / this.Bmp_Rect_Resize.Height));
                        break;
                    case RectState.Left:
                    case RectState.Right:
                    case RectState.BottomRight:
                        H = (int)(this.Bmp_Rect_Resize.Height * ((float)W / this.Bmp_Rect_Resize.Width));
                        break;
                    case RectState.TopLeft:
                        W = (int)(this.Bmp_Rect_Resize.Width * ((float)H / this.Bmp_Rect_Resize.Height));
                        // For the top-left and bottom-left corners the right edge stays put, so
                        // the left edge moves by the change in width.
                        e.X = e.X + this.SellRect.Width - W;
                        break;
                    case RectState.BottomLeft:
                        H = (int)(this.Bmp_Rect_Resize.Height * ((float)W / this.Bmp_Rect_Resize.Width));
                        e.X = e.X + this.SellRect.Width - W;
                        break;
                }
            }

            // Clears the layer about to be drawn on, wiping the previous outline.
            if(mode == RectType.OCRRectBackground)
            {
                this.PicImageOCRRect.Refresh();
            }
            else
            {
                this.PicImageRect.Refresh();
            }

            if (this.RectModeInfo.RectMode == RectMode.Resize)
            {
                RectResize(new RectInfo(e.X, e.Y, W, H, SellRect.Scale, RectNo, SellRect.State));
            }
            else
            {
                DrawRectangle(new RectInfo(e.X, e.Y, W, H, SellRect.Scale, RectNo, SellRect.State), mode);
            }
            // Example at 200%: display X 300 shows as X:150.
            this.TsPos.Text = "X:" + ((int)(e.X / SellRect.Scale)).ToString() + ", Y:" + ((int)(e.Y / SellRect.Scale)).ToString();
            if (W > 0 && H > 0)
            {
                this.TsPos.Text += " W:" + ((int)(W / SellRect.Scale)).ToString() + " H:" + ((int)(H / SellRect.Scale)).ToString();
            }
        }

        /// <summary>
        /// Outlines one rectangle. OCR regions also get a numbered 16-pixel badge at the corner,
        /// and the active region or the selection gets eight handles. Nothing is drawn for empty
        /// rectangles or in tilt or eraser mode. Background regions are drawn onto Graph_Rect, the
        /// kept overlay bitmap; everything else is painted directly on the top overlay and vanishes
        /// at its next Refresh.
        /// </summary>
        private void DrawRectangle(RectInfo rect, RectType mode)
        {
            if (rect.Width > 0 && rect.Height > 0 &&
                this.RectModeInfo.RectMode != RectMode.Tilte &&
                this.RectModeInfo.RectMode != RectMode.Eraser)
            {
                Pen p1;
                // Selection: thin dotted blue. Region being edited in OCR mode: red. Regions drawn
                // in other modes, such as order mode: blue.
                if (mode == RectType.SellRect)
                {
                    p1 = new Pen(Color.Blue, 1);
                    p1.DashStyle = DashStyle.Dot;
                }
                else if (this.RectModeInfo.RectMode == RectMode.OCRRect)
                {
                    p1 = new Pen(Color.Red, 2);
                    p1.DashStyle = DashStyle.Solid;
                }
                else
                {
                    p1 = new Pen(Color.Blue, 2);
                    p1.DashStyle = DashStyle.Solid;
                }
                Graphics clsGrp;
                if (mode == RectType.OCRRectBackground)
                {
                    // Graph_Rect is shared and outlives this call, so it is not disposed at the
                    // end.
                    clsGrp = this.Graph_Rect;
                }
                else
                {
                    clsGrp = this.PicImageRect.CreateGraphics();
                }

                // A dragged OCR region is pushed back inside the picture, leaving a one-pixel
                // margin on the far side. Example: a 100-wide region at X 450 in a 500-wide
                // picture moves to X 399.
                if (mode == RectType.OCRRect)
                {
                    if(rect.X < 0)
                    {
                        rect.X = 0;
                    }
                    else if(rect.X + rect.Width > this.PicImage.Width)
                    {
                        rect.X = this.PicImage.Width - rect.Width - 1;
                    }

                    if(rect.Y < 0)
                    {
                        rect.Y = 0;
                    }
                    else if(rect.Y + rect.Height > this.PicImage.Height)
                    {

                        rect.Y = this.PicImage.Height - rect.Height - 1;
                    }
                }
                clsGrp.DrawRectangle(p1, rect.X, rect.Y, rect.Width, rect.Height);

                // Badge colour: red while regions are being edited. In order mode, blue for
                // regions numbered above PreActiveRectNo (not yet renumbered) and black for those
                // already placed.
                if (mode == RectType.OCRRect || mode == RectType.OCRRectBackground)
                {
                    if (this.RectModeInfo.RectMode == RectMode.OCRRect)
                    {
                        clsGrp.FillRectangle(Brushes.Red, rect.X + 2, rect.Y + 2, 16, 16);
                        clsGrp.DrawRectangle(p1, rect.X, rect.Y, 20, 20);
                    }
                    else if (rect.RectNo > this.RectModeInfo.PreActiveRectNo)
                    {
                        clsGrp.FillRectangle(Brushes.Blue, rect.X + 2, rect.Y + 2, 16, 16);
                        clsGrp.DrawRectangle(p1, rect.X, rect.Y, 20, 20);

                    }
                    else
                    {
                        clsGrp.FillRectangle(Brushes.Black, rect.X + 2, rect.Y + 2, 16, 16);
                        clsGrp.DrawRectangle(p1, rect.X, rect.Y, 20, 20);
                    }

                    // Two-digit numbers start 3 pixels further left so they fit inside the badge;
                    // number 0 draws no text.
                    Font font = new Font("ＭＳ ゴシック", 10);
                    if (rect.RectNo > 9)
                    {
                        clsGrp.DrawString(rect.RectNo.ToString(), font, Brushes.White, rect.X + 2, rect.Y + 4);
                    }
                    else if (rect.RectNo > 0)
                    {
                        clsGrp.DrawString(rect.RectNo.ToString(), font, Brushes.White, rect.X + 5, rect.Y + 4);

                    }
                    font.Dispose();
                }

                // Handles are drawn only for the active region or for the selection, the latter
                // with a solid 2-pixel pen.
                if (rect.RectNo == this.RectModeInfo.ActiveRectNo || mode == RectType.SellRect)
                {
                    if (mode == RectType.SellRect)
                    {
                        p1 = new Pen(Color.Blue, 2);
                        p1.DashStyle = DashStyle.Solid;
                    }
                    DrawRectMarker(clsGrp, p1, rect.X, rect.Y, rect.Width, rect.Height);
                }
                if (mode != RectType.OCRRectBackground)
                {
                    clsGrp.Dispose();
                }
                p1.Dispose();
            }
        }

        /// <summary>
        /// Draws eight 3-pixel handles at the corners and edge midpoints, each shifted one pixel up
        /// and left to sit over the outline. Example: for a 100×60 rectangle at (10,10), the
        /// right-middle handle is at (109,39).
        /// </summary>
        private void DrawRectMarker(Graphics grp, Pen pBox, int x, int y, int width, int height)
        {
            int box = 3;
            int offset = 1;
            //左上                                          
            grp.DrawRectangle(pBox, x - offset, y - offset, box, box);
            //右上
            grp.DrawRectangle(pBox, x + width - offset, y - offset, box, box);
            //上
            grp.DrawRectangle(pBox, x + width / 2 - offset, y - offset, box, box);

            //左下
            grp.DrawRectangle(pBox, x - offset, y + height - offset, box, box );
            //右下
            grp.DrawRectangle(pBox, x + width - offset, y + height - offset, box, box );
            //下
            grp.DrawRectangle(pBox, x + width / 2 - offset, y + height - offset, box, box );
            
            //左
            grp.DrawRectangle(pBox, x - offset, y + height / 2 - offset, box, box);
            //右
            grp.DrawRectangle(pBox, x + width - offset, y + height / 2 - offset, box, box);
        }

        /// <summary>
        /// Pushes a copy of Bmp_Src. When five snapshots already exist, the oldest is disposed and
        /// dropped first, so at most five steps are kept. Every caller here calls it before the
        /// image changes.
        /// </summary>
        private void CreateUndo()
        {
            if (Bmp_Undo.Count > 4)
            {
                Bmp_Undo[0].Dispose();
                Bmp_Undo.RemoveAt(0);
            }
            Bmp_Undo.Add((Bitmap)Bmp_Src.Clone());
            this.SetButtonAccessibility();
        }

        /// <summary>
        /// Pops the newest snapshot into Bmp_Src and redraws it at the current zoom; an empty list
        /// does nothing. The snapshot is copied before it is disposed and removed.
        /// </summary>
        private void Undo()
        {
            if (Bmp_Undo.Count == 0)
            {
                return;
            }

            int Index = Bmp_Undo.Count - 1;

            if (Bmp_Undo[Index] != null)
            {
                Bmp_Src.Dispose();
                Bmp_Src = new Bitmap(Bmp_Undo[Index]);
                PicImage.Image = new Bitmap(Bmp_Undo[Index].Width, Bmp_Undo[Index].Height);
                PicImage.Image = Bmp_Src;

                PicImage_Zoom(false);
                DrawImage();
                Bmp_Undo[Index].Dispose();
                Bmp_Undo.RemoveAt(Index);
                // Eraser mode draws through Graph_Rect, so it is pointed at the restored Bmp_Src.
                if (CbEraser.Enabled)
                {
                    Graph_Rect = Graphics.FromImage(Bmp_Src);
                }
            }
            this.SetButtonAccessibility();
        }

        /// <summary>
        /// Empties the selection and the floating rectangle, keeping the zoom scale and the
        /// selection's region number. PDFs have no rectangles to clear.
        /// </summary>
        private void ClearRect()
        {
            if (!this.Ii.Pdf)
            {
                this.SellRect = new RectInfo(0, 0, 0, 0, this.SellRect.Scale, this.SellRect.RectNo, RectState.OutOfRect);
                this.MoveRect = new RectInfo(0, 0, 0, 0, this.SellRect.Scale, 0, RectState.OutOfRect);
            }
            this.SetButtonAccessibility();
        }

        /// <summary>
        /// Crops Bmp_Src to the selection. Existing OCR regions would no longer match the image, so
        /// the user is asked first and, on OK, all regions are removed; Cancel leaves everything
        /// unchanged. The zoom is then refitted to the smaller image.
        /// </summary>
        private void ImageTrimming()
        {
            if (SellRect.Width > 0 && SellRect.Height > 0)
            {
                if (Ii.OCRRectList.List.Count > 0)
                {
                    if (Func.MessageBoxEx("設定されている認識範囲がクリアされますが、よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        return;
                    }
                    Ii.OCRRectList.RemoveAll();
                }
                // The snapshot is taken before any pixel changes, so Undo restores the uncropped
                // image.
                CreateUndo();
                Bitmap Bmp = new Bitmap(SellRect.sWidth, SellRect.sHeight);
                Graphics grp = Graphics.FromImage(Bmp);
                // sX/sY/sWidth/sHeight give the selection in source pixels and serve as the crop
                // area.
                Rectangle srcRect = new Rectangle(SellRect.sX, SellRect.sY, SellRect.sWidth, SellRect.sHeight);
                Rectangle destRect = new Rectangle(0, 0, SellRect.sWidth, SellRect.sHeight);
                grp.DrawImage(this.Bmp_Src, destRect, srcRect, GraphicsUnit.Pixel);
                Bmp_Src.Dispose();
                Bmp_Src = new Bitmap(Bmp);
                Bmp.Dispose();
                grp.Dispose();
                // Graph still targets the old display bitmap, so it is rebuilt for the new image.
                Graph.Dispose();
                this.PicImage.Image = Bmp_Src;
                this.PicImage.Size = Bmp_Src.Size;
                this.Graph = Graphics.FromImage(this.PicImage.Image);
                this.Graph.InterpolationMode = InterpolationMode.NearestNeighbor;
                this.Graph.PixelOffsetMode = PixelOffsetMode.Half;
                this.PicImage.Location = this.GetImageLocation();
                ImageFitSize();
                PicImage_Zoom(false);
                ClearRect();
            }
        }

        /// <summary>
        /// Runs only in edit mode with a selection. It saves an undo step, copies the area into
        /// Bmp_Rect (and to the clipboard when asked), then fills that area of Bmp_Src with the
        /// background colour. With clipboard false it is also the first step of moving the
        /// selection, which is then kept for the move.
        /// </summary>
        private void ImageCut(bool clipboard)
        {
            if (SellRect.Width > 0 && SellRect.Height > 0 && this.RectModeInfo.RectMode == RectMode.Edit)
            {
                CreateUndo();
                CopyToBuffer(SellRect.sX, SellRect.sY, SellRect.sWidth, SellRect.sHeight, clipboard);
                Bitmap BmpTemp = new Bitmap(SellRect.sWidth, SellRect.sHeight);

                Graphics grpTemp = Graphics.FromImage(BmpTemp);

                // The temporary bitmap holds only the background colour, so drawing it at the
                // selection blanks that area of the source.
                grpTemp.Clear(ColorTranslator.FromHtml(this.AppConfig.BackgroundColor));
                grpTemp.DrawImage(BmpTemp, 0, 0, SellRect.sWidth, SellRect.sHeight);
                Graphics grp = Graphics.FromImage(this.Bmp_Src);
                grp.DrawImage(BmpTemp, SellRect.sX, SellRect.sY);

                this.DrawImage();
                grpTemp.Dispose();
                grp.Dispose();
                BmpTemp.Dispose();
                if (clipboard)
                {
                    this.ClearRect();
                    this.SetButtonAccessibility();
                }
            }
        }

        /// <summary>
        /// Replaces Bmp_Rect with the given source-pixel area of Bmp_Src and, when asked, puts it
        /// on the clipboard. Later move and resize steps read Bmp_Rect.
        /// </summary>
        private void CopyToBuffer(int x, int y, int width, int height, bool clipboard)
        {
            if (Bmp_Rect != null)
            {
                Bmp_Rect.Dispose();
            }
            Bmp_Rect = new Bitmap(width, height);
            Graphics clsGrp = Graphics.FromImage(Bmp_Rect);
            Rectangle srcRect = new Rectangle(x, y, width, height);
            Rectangle destRect = new Rectangle(0, 0, width, height);
            clsGrp.DrawImage(Bmp_Src, destRect, srcRect, GraphicsUnit.Pixel);
            if (clipboard)
            {
                Clipboard.SetImage(Bmp_Rect);
                this.SetButtonAccessibility();
            }
            clsGrp.Dispose();
        }

        /// <summary>
        /// Builds the eraser stamp for the selected tip: a square or circle of EreserSizes pixels
        /// in the configured background colour. Any selection is cleared first.
        /// </summary>
        private void CreateEraser()
        {
            this.ClearRect();
            if (Bmp_Eraser != null)
            {
                this.Bmp_Eraser.Dispose();
            }
            // Example: index 1 gives a 50×50 stamp; indexes above 2 are the square tips.
            var size = EreserSizes[this.CbEraser.SelectedIndex];
            Bmp_Eraser = new Bitmap(size, size);

            Graphics grp = Graphics.FromImage(Bmp_Eraser);
            grp.SmoothingMode = SmoothingMode.HighSpeed;
            //バックグラウンド色はEditor側で持つようにする
            SolidBrush solidBrush = new SolidBrush(ColorTranslator.FromHtml(AppConfig.BackgroundColor));

            // 四角か、円か
            if (CbEraser.SelectedIndex > 2)
            {
                grp.FillRectangle(solidBrush, 0, 0, size - 1, size - 1);
            }
            else
            {
                grp.FillEllipse(solidBrush, 0, 0, size - 1, size - 1);
            }
            grp.DrawImage(Bmp_Eraser,
                         0,
                         0,
                         Bmp_Eraser.Width,
                         Bmp_Eraser.Height);
            grp.Dispose();
        }

        /// <summary>
        /// Stamps the eraser into Bmp_Src through Graph_Rect, centred on the cursor's source pixel,
        /// then redraws. Example at 200% with a 10-pixel tip: the half size is 10 display pixels.
        /// e.X 25 snaps to source 12, i.e. display 24; minus 10 gives 14, i.e. source X 7, so the
        /// stamp covers source 7 to 17.
        /// </summary>
        private void Erase(MouseEventArgs e)
        {
            float EraserHalfSize = EreserSizes[this.CbEraser.SelectedIndex] / 2f * this.SellRect.Scale;
            int X = (int)(e.X / SellRect.Scale);
            X = (int)(X * SellRect.Scale - EraserHalfSize);
            int Y = (int)(e.Y / this.SellRect.Scale);
            Y = (int)(Y * SellRect.Scale - EraserHalfSize);

            Graph_Rect.DrawImage(this.Bmp_Eraser, X / this.SellRect.Scale, Y / this.SellRect.Scale, Bmp_Eraser.Width, Bmp_Eraser.Height);
            this.DrawImage();
        }

        /// <summary>
        /// Runs one OCR round. After a connection check against the configured folder ID and a
        /// confirmation to discard existing text, it picks the file to send. It then awaits upload,
        /// download and deletion of the remote copy, stepping the progress bar from 1 to 4, and
        /// puts the formatted result into TbResult. The execute controls are disabled and
        /// OCRExecute is set for the whole run; FormClosing checks it.
        /// </summary>
        private async void ExecuteOCR()
        {
            if (!Func.ConnectionCheck(AppConfig.GoogleFolderID))
            {
                return;
            }

            // Asks before discarding existing text; Cancel returns before anything changes.
            if (this.TbResult.Text != "" && Func.MessageBoxEx("認識結果をクリアしてもよろしいですか？", "認識実行",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            this.ClearRect();
            this.RectModeInfo.OCRExecute = true;
            this.TbResult.Text = "";
            this.TbResult.Enabled = false;
            this.BtnExecute.Enabled = this.TsExcute.Enabled = false;
            this.TsProgressBar.Visible = true;

            this.TsProgressBar.Minimum = 0;
            this.TsProgressBar.Maximum = 4;

            string OCRFileName;
            // PDF: the file is sent as it is.
            if (this.Ii.Pdf)
            {
                OCRFileName = this.Ii.EditFileName;
            }
            else if (this.Ii.OCRRectList.List.Count == 0)
            {
                // No regions: the edited file itself is sent. It is rewritten first only if the
                // image was changed, i.e. the undo list is non-empty, in the format
                // Func.GetImageFormat picks for its name.
                OCRFileName = this.Ii.EditFileName;
                if (this.Bmp_Undo.Count > 0)
                {
                    this.Bmp_Src.Save(OCRFileName, Func.GetImageFormat(OCRFileName));
                }
            }
            else
            {
                // With regions, OCR.CreateOCRImage builds a separate image from them under a
                // "_temp" name beside the file (scan.png becomes scan_temp.png), which is deleted
                // after the result is read.
                OCRFileName = Path.Combine(Path.GetDirectoryName(this.Ii.EditFileName), Path.GetFileNameWithoutExtension(this.Ii.EditFileName) + "_temp" + Path.GetExtension(this.Ii.EditFileName));
                OCR.CreateOCRImage(this.Bmp_Src, this.Ii.OCRRectList.List, OCRFileName, this.AppConfig.OCRRectCR, false);
            }
            Func.SetProgressBarValue(TsProgressBar.ProgressBar, 1);
            await OCR.Upload(OCRFileName, this.AppConfig, this.Ii.OCRLanguage);
            Func.SetProgressBarValue(TsProgressBar.ProgressBar, 2);
            await OCR.Download(OCRFileName, this.AppConfig);
            Func.SetProgressBarValue(TsProgressBar.ProgressBar, 3);
            await OCR.DeleteGoogleDriveFile(OCRFileName, this.AppConfig);
            Func.SetProgressBarValue(TsProgressBar.ProgressBar, 4);
            string strResult = OCR.ReadResult(OCRFileName, this.AppConfig);
            // The batch-replace check decides whether the replace list is applied to the result.
            this.TbResult.Text = OCR.FairResult(strResult, this.AppConfig, this.TsBatchReplace.Checked);
            this.TbResult.SelectionStart = 0;
            this.TbResult.SelectionLength = 0;
            this.TbResult.Enabled = true;
            this.TsProgressBar.Visible = false;
            this.BtnExecute.Enabled = this.TsExcute.Enabled = true;
            this.RectModeInfo.OCRExecute = false;
            // Only the temporary region image is deleted; the edited file stays.
            if (!this.Ii.Pdf && this.Ii.OCRRectList.List.Count > 0)
            {
                File.Delete(OCRFileName);
            }
        }

        /// <summary>
        /// Draws a 10×10 red square centred on the point, directly on the top overlay.
        /// </summary>
        private void DrawPointMarker(int x, int y)
        {
            Graphics clsGrp = this.PicImageRect.CreateGraphics();
            clsGrp.FillRectangle(Brushes.Red, x - 5, y - 5, 10, 10);
            clsGrp.Dispose();
        }

        /// <summary>
        /// Left button acts by mode: the eraser stamps, the floating piece is grabbed, resized or
        /// placed, a selection or OCR region is started, moved or resized, and the tilt tool
        /// collects two points and rotates on a third click. Right button steps the tilt tool back
        /// or starts a pan. Coordinates are snapped to source pixels first.
        /// </summary>
        private void PicImage_MouseDown(object sender, MouseEventArgs e)
        {
            Point apos = this.GetAccuratePos(e.X, e.Y, sender);
            switch (e.Button)
            {
                case MouseButtons.Left:
                    OCRRect orect;
                    switch (this.RectModeInfo.RectMode)
                    {
                        case RectMode.Eraser:
                            // One undo step per press; the drag that follows erases into the same
                            // step.
                            CreateUndo();
                            Erase(e);
                            break;
                        case RectMode.MoveRect:
                            // Keeps the piece's rectangle before any change, so the anchors below
                            // use its original edges.
                            orect = new OCRRect(SellRect);
                            RectState State = SellRect.CheckRectRange(apos.X, apos.Y);
                            SellRect.State = State;
                            switch (State)
                            {
                                case RectState.Inside:
                                    // Inside: the grab offset is kept, so the piece moves with the
                                    // cursor without jumping.
                                    MoveRect = new RectInfo(apos.X - SellRect.X, apos.Y - SellRect.Y, SellRect.Width, SellRect.Height, SellRect.Scale, 0, SellRect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                                // Right, bottom or bottom-right handle: the top-left stays the
                                // anchor and the piece is resized from it.
                                case RectState.Right:
                                case RectState.Bottom:
                                case RectState.BottomRight:
                                    this.RectModeInfo.RectMode = RectMode.Resize;
                                    SellRect = new RectInfo(orect.Rect.X, orect.Rect.Y, orect.Rect.Width, orect.Rect.Height, orect.Rect.Scale, orect.Rect.RectNo, orect.Rect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                                case RectState.Top:
                                case RectState.TopRight:
                                    this.RectModeInfo.RectMode = RectMode.Resize;
                                    // Top or top-right handle: the anchor moves to the bottom
                                    // edge. Example: a 100×50 piece at (20,30) is anchored at
                                    // (20,80).
                                    SellRect = new RectInfo(orect.Rect.X, orect.Rect.Y + orect.Rect.Height, orect.Rect.Width, orect.Rect.Height, orect.Rect.Scale, orect.Rect.RectNo, orect.Rect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                                case RectState.TopLeft:
                                    this.RectModeInfo.RectMode = RectMode.Resize;
                                    // Top-left handle: the anchor is the opposite, bottom-right
                                    // corner.
                                    SellRect = new RectInfo(orect.Rect.X + orect.Rect.Width, orect.Rect.Y + orect.Rect.Height, orect.Rect.Width, orect.Rect.Height, orect.Rect.Scale, orect.Rect.RectNo, orect.Rect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                                case RectState.Left:
                                case RectState.BottomLeft:
                                    this.RectModeInfo.RectMode = RectMode.Resize;
                                    // Left or bottom-left handle: the anchor is the right edge on
                                    // the top line.
                                    SellRect = new RectInfo(orect.Rect.X + orect.Rect.Width, orect.Rect.Y, orect.Rect.Width, orect.Rect.Height, orect.Rect.Scale, orect.Rect.RectNo, orect.Rect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                                // Clicking outside stamps the piece into the image and returns to
                                // plain editing.
                                case RectState.OutOfRect:
                                    this.RectModeInfo.RectMode = RectMode.Edit;
                                    this.RectModeInfo.SubMode = SubMode.State0;
                                    this.FixMovingImage();
                                    this.ClearRect();
                                    break;
                            }
                            break;
                        case RectMode.Edit:
                        case RectMode.OCRRect:
                            // In OCR mode the hit test runs over all regions and returns the one
                            // under the cursor; in edit mode only the single selection is tested.
                            if(this.RectModeInfo.RectMode == RectMode.OCRRect)
                            {
                                orect = this.Ii.OCRRectList.CheckRectRange(apos.X, apos.Y, this.RectModeInfo.RectMode);
                                this.SellRect.State = orect.Rect.State;
                            }
                            else
                            {
                                orect = new OCRRect(SellRect);
                                orect.Rect.RectNo = this.RectModeInfo.ActiveRectNo;
                                this.SellRect.State = SellRect.CheckRectRange(apos.X, apos.Y);
                            }
                            switch (this.SellRect.State)
                            {
                                // Inside an OCR region, that region becomes active and
                                // PreActiveRectNo records it. SubMode.State2 marks a whole-region
                                // move, which MouseUp completes.
                                case RectState.Inside:
                                    if (this.RectModeInfo.RectMode == RectMode.OCRRect)
                                    {
                                        this.RectModeInfo.ActiveRectNo = orect.Rect.RectNo;
                                        this.DrawOCRRect();
                                        this.RectModeInfo.SubMode = SubMode.State0;
                                        this.RectModeInfo.PreActiveRectNo = this.RectModeInfo.ActiveRectNo;
                                        SellRect = new RectInfo(orect.Rect.X, orect.Rect.Y, orect.Rect.Width, orect.Rect.Height, orect.Rect.Scale, orect.Rect.RectNo, orect.Rect.State);
                                        MoveRect = new RectInfo(apos.X - this.SellRect.X, apos.Y - this.SellRect.Y, SellRect.Width, SellRect.Height, SellRect.Scale, 0, SellRect.State);
                                        this.RectModeInfo.SubMode = SubMode.State2;
                                    }
                                    else
                                    {
                                        // Inside the selection in edit mode, the area is cut
                                        // without touching the clipboard, kept unscaled for
                                        // resizing, and starts floating under the cursor in move
                                        // mode.
                                        MoveRect = new RectInfo(apos.X - this.SellRect.X, apos.Y - this.SellRect.Y, SellRect.Width, SellRect.Height, SellRect.Scale, 0, SellRect.State);
                                        this.ImageCut(false);
                                        if (this.Bmp_Rect_Resize != null)
                                        {
                                            this.Bmp_Rect_Resize.Dispose();
                                        }
                                        this.Bmp_Rect_Resize = new Bitmap(this.Bmp_Rect);
                                        this.DrawMovingImage(apos.X, apos.Y, false);
                                        this.RectModeInfo.RectMode = RectMode.MoveRect;
                                        this.PicImageRect.Cursor = Cursors.SizeAll;
                                        this.RectModeInfo.SubMode = SubMode.State1;
                                    }
                                    break;
                                // Outside any rectangle, a new one starts at the cursor. In OCR
                                // mode it takes the next number, list count + 1, and the previous
                                // active number is kept to fall back to if the new rectangle turns
                                // out too small.
                                case RectState.OutOfRect:
                                    this.PicImageRect.Refresh();
                                    if (this.RectModeInfo.RectMode == RectMode.OCRRect)
                                    {
                                        this.RectModeInfo.PreActiveRectNo = this.RectModeInfo.ActiveRectNo;
                                        this.RectModeInfo.ActiveRectNo = this.Ii.OCRRectList.List.Count + 1;
                                    }
                                    SellRect = new RectInfo(apos.X, apos.Y, 0, 0, this.SellRect.Scale, this.RectModeInfo.ActiveRectNo, this.SellRect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                                // Handles set the anchor the same way as for the floating piece
                                // above.
                                case RectState.Right:
                                case RectState.Bottom:
                                case RectState.BottomRight:
                                    SellRect = new RectInfo(orect.Rect.X, orect.Rect.Y, orect.Rect.Width, orect.Rect.Height, orect.Rect.Scale, orect.Rect.RectNo, orect.Rect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                                case RectState.Top:
                                case RectState.TopRight:
                                    SellRect = new RectInfo(orect.Rect.X, orect.Rect.Y + orect.Rect.Height, orect.Rect.Width, orect.Rect.Height, orect.Rect.Scale, orect.Rect.RectNo, orect.Rect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                                case RectState.TopLeft:
                                    SellRect = new RectInfo(orect.Rect.X + orect.Rect.Width, orect.Rect.Y + orect.Rect.Height, orect.Rect.Width, orect.Rect.Height, orect.Rect.Scale, orect.Rect.RectNo, orect.Rect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                                case RectState.Left:
                                case RectState.BottomLeft:
                                    SellRect = new RectInfo(orect.Rect.X + orect.Rect.Width, orect.Rect.Y, orect.Rect.Width, orect.Rect.Height, orect.Rect.Scale, orect.Rect.RectNo, orect.Rect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                            }
                            // The active region is passed to Proseeding with true, and DrawOCRRect
                            // leaves out regions whose Proceeding flag is set. The region is then
                            // drawn live on the top layer instead.
                            if(this.RectModeInfo.RectMode == RectMode.OCRRect)
                            {
                                this.Ii.OCRRectList.Proseeding(this.RectModeInfo.ActiveRectNo, true);
                                this.DrawOCRRect();

                                this.DrawRect(GetAccuratePos(e.X, e.Y, sender), this.RectModeInfo.ActiveRectNo, RectType.OCRRect);
                            }
                            this.SetButtonAccessibility();
                            break;
                        // Tilt tool: the first click stores the start point, the second stores the
                        // end point, and the third applies the rotation.
                        case RectMode.Tilte:
                            switch (this.RectModeInfo.SubMode)
                            {
                                case SubMode.State0:
                                    SellRect = new RectInfo(apos.X, apos.Y, 0, 0, this.SellRect.Scale, 0, this.SellRect.State);
                                    this.RectModeInfo.SubMode = SubMode.State1;
                                    break;
                                case SubMode.State1:
                                    // Width and Height carry the second point's coordinates here,
                                    // not a size.
                                    SellRect = new RectInfo(this.SellRect.X, this.SellRect.Y, apos.X, apos.Y, this.SellRect.Scale, 0, this.SellRect.State);
                                    this.RectModeInfo.SubMode = SubMode.State2;
                                    break;
                                case SubMode.State2:
                                    double dX;
                                    double dY;

                                    // Example: points (100,200) and (300,210) give dX -200 and dY
                                    // -10, so Atan2 is about -3.09 rad (-177.1°). Rotate then
                                    // turns by 180 - (-177.1) = 357.1°, which is about 2.9°
                                    // anticlockwise and levels the line.
                                    dX = SellRect.X - SellRect.Width;
                                    dY = SellRect.Y - SellRect.Height;

                                    double dAngle = Math.Atan2(dY, dX);
                                    // The undo step is taken before the mode reset and the
                                    // rotation.
                                    this.CreateUndo();
                                    this.RectModeInfo.RectMode = RectMode.Edit;
                                    this.ClearRect();
                                    this.Rotate(dAngle);
                                    this.RectModeInfo.RectMode = RectMode.Edit;
                                    this.RectModeInfo.SubMode = SubMode.State0;
                                    this.SetMouseCursor();
                                    this.TsZoomSize.Enabled = true;
                                    // If the eraser was active before, it is re-selected, which
                                    // points Graph_Rect at the rotated image.
                                    if (this.CbEraser.Enabled) this.BtnEraser_Click(null, null);
                                    break;
                            }
                            this.SetButtonAccessibility();
                            break;
                    }
                    break;
                case MouseButtons.Right:
                    // In tilt mode a right click steps back one stage. At the first stage it
                    // leaves the tool, and Move = State3 makes CmStrip_Opening cancel the menu
                    // that this click would open.
                    if (this.RectModeInfo.RectMode == RectMode.Tilte)
                    {
                        switch (this.RectModeInfo.SubMode)
                        {
                            case SubMode.State0:
                                this.RectModeInfo.RectMode = RectMode.Edit;
                                this.RectModeInfo.Move = SubMode.State3;
                                this.TsZoomSize.Enabled = true;
                                SellRect.Width = SellRect.Height = 0;
                                SetMouseCursor();
                                break;
                            case SubMode.State1:
                                this.RectModeInfo.SubMode = SubMode.State0;
                                break;
                            case SubMode.State2:
                                this.RectModeInfo.SubMode = SubMode.State1;
                                break;
                            case SubMode.State3:
                                this.RectModeInfo.SubMode = SubMode.State2;
                                break;
                        }
                        this.PicImageRect.Refresh();
                        this.SetButtonAccessibility();

                    }
                    else
                    {
                        // Otherwise a pan starts: the grab point is kept, and Move = State1 until
                        // the first drag movement.
                        PicImageRect.Cursor = Cursors.SizeAll;
                        OldPoint.X = apos.X;
                        OldPoint.Y = apos.Y;
                        this.RectModeInfo.Move = SubMode.State1;
                    }
                    this.SetButtonAccessibility();
                    break;
            }
        }

        /// <summary>
        /// Updates the position readout, then branches. The tilt tool previews its line. A left
        /// drag grows the selection or region, erases, or moves the floating piece, scrolling the
        /// view when the cursor nears a panel edge. A right drag pans. With no button, the cursor
        /// shape shows which handle is under the pointer.
        /// </summary>
        private void PicImage_MouseMove(object sender, MouseEventArgs e)
        {
            Point ImgPos = GetAccuratePos(e.X, e.Y, sender);
            // The readout is in source pixels.
            this.TsPos.Text = "X:" + ((int)(ImgPos.X / SellRect.Scale)).ToString() + ", Y:" + ((int)(ImgPos.Y / SellRect.Scale)).ToString();
            if (this.RectModeInfo.RectMode == RectMode.Edit || this.RectModeInfo.RectMode == RectMode.MoveRect)
            {
                if(this.SellRect.Width > 0 && this.SellRect.Height > 0)
                    this.TsPos.Text += " W:" + SellRect.sWidth.ToString() + " H:" + SellRect.sHeight.ToString();
            }
            if(this.RectModeInfo.RectMode == RectMode.Tilte)
            {
                switch(this.RectModeInfo.SubMode)
                {
                    case SubMode.State1:
                        this.DrawLine(ImgPos);
                        break;
                }
                return;
            }
            Point tmpPoint;
            int T;
            if (e.Button == MouseButtons.Left)
            {
                // Cursor position in form coordinates, used only by the edge tests that scroll the
                // view.
                tmpPoint = this.PointToClient(Cursor.Position);
                tmpPoint = this.GetAccuratePos(tmpPoint.X, tmpPoint.Y, sender);
                switch (this.RectModeInfo.RectMode)
                {
                    case RectMode.Edit:
                    case RectMode.OCRRect:
                    case RectMode.Resize:
                        if (this.RectModeInfo.SubMode != SubMode.State0)
                        {
                            switch (this.RectModeInfo.RectMode)
                            {
                                case RectMode.Edit:
                                    SellRect.RectNo = this.RectModeInfo.ActiveRectNo;
                                    this.DrawRect(ImgPos, RectModeInfo.ActiveRectNo, RectType.SellRect);
                                    break;
                                case RectMode.OCRRect:
                                    this.DrawRect(ImgPos, RectModeInfo.ActiveRectNo, RectType.OCRRect);
                                    break;
                                case RectMode.Resize:
                                    SellRect.RectNo = this.RectModeInfo.ActiveRectNo;
                                    DrawRect(ImgPos, RectModeInfo.ActiveRectNo, RectType.SellRect);
                                    break;
                            }

                            // While the cursor is past the panel's right, left, bottom or top
                            // edge, the view scrolls 5 pixels. The vertical tests add the header
                            // and menu heights to convert to form coordinates.
                            if (tmpPoint.X > this.PnPictureBox.Width)
                            {
                                PicImage_Move(0, 0, 5, 0);
                            }
                            if (tmpPoint.X < this.PnPictureBox.Location.X)
                            {
                                PicImage_Move(0, 0, -5, 0);
                            }
                            if (tmpPoint.Y > this.PnPictureBox.Height + this.PnPictureBox.Location.Y + this.PnHeader.Height + MStrip.Height)
                            {
                                PicImage_Move(0, 0, 0, 5);
                            }
                            if (tmpPoint.Y < this.PnPictureBox.Location.Y + this.PnHeader.Height + MStrip.Height)
                            {
                                PicImage_Move(0, 0, 0, -5);
                            }
                        }
                        break;
                    case RectMode.Eraser:
                        Erase(e);
                        // Half the tip in display pixels, so scrolling starts when the tip, not
                        // the cursor, reaches an edge. Example: an 80-pixel tip at 50% gives 20.
                        T = (int)(EreserSizes[this.CbEraser.SelectedIndex] / 2f * this.Percent[PercentIndex] / 100f);
                        if (tmpPoint.X + T > this.PnPictureBox.Width)
                        {
                            PicImage_Move(0, 0, 5, 0);
                        }
                        if (tmpPoint.X - T < this.PnPictureBox.Location.X)
                        {
                            PicImage_Move(0, 0, -5, 0);
                        }
                        if (tmpPoint.Y + T > this.PnPictureBox.ClientSize.Height + this.PnPictureBox.Location.Y + this.PnHeader.Height + MStrip.Height)
                        {
                            PicImage_Move(0, 0, 0, 5);
                        }
                        if (tmpPoint.Y - T < this.PnPictureBox.Location.Y + this.PnHeader.Height + MStrip.Height)
                        {
                            PicImage_Move(0, 0, 0, -5);
                        }
                        break;
                    case RectMode.MoveRect:
                        PicImageRect.Cursor = Cursors.SizeAll;
                        DrawMovingImage(ImgPos.X, ImgPos.Y, false);
                        // For a piece smaller than the view, this scrolls just enough to keep it
                        // fully visible; T is the overhang in pixels.
                        if (this.MoveRect.Width < this.PnPictureBox.ClientSize.Width)
                        {
                            if (tmpPoint.X - MoveRect.X + MoveRect.Width > this.PnPictureBox.ClientSize.Width)
                            {
                                T = tmpPoint.X - MoveRect.X + MoveRect.Width - this.PnPictureBox.ClientSize.Width;
                                this.PicImage_Move(0, 0, T, 0);
                            }
                            if (tmpPoint.X - MoveRect.X < this.PnPictureBox.Location.X)
                            {
                                T = this.PnPictureBox.Location.X - tmpPoint.X + MoveRect.X;
                                this.PicImage_Move(0, 0, -T, 0);
                            }
                        }
                        if (this.MoveRect.Height < this.PnPictureBox.ClientSize.Height)
                        {
                            if (tmpPoint.Y - MoveRect.Y + MoveRect.Height > this.PnPictureBox.ClientSize.Height + this.PnPictureBox.Location.Y + this.PnHeader.Height + MStrip.Height)
                            {
                                T = tmpPoint.Y - MoveRect.Y + MoveRect.Height - (this.PnPictureBox.ClientSize.Height + this.PnPictureBox.Location.Y + this.PnHeader.Height + MStrip.Height);
                                this.PicImage_Move(0, 0, 0, T);
                            }
                            if (tmpPoint.Y - MoveRect.Y < this.PnPictureBox.Location.Y + this.PnHeader.Height + MStrip.Height)
                            {
                                T = this.PnPictureBox.Location.Y + this.PnHeader.Height + MStrip.Height - tmpPoint.Y + MoveRect.Y;
                                this.PicImage_Move(0, 0, 0, -T);
                            }
                        }
                        break;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Pan: the picture moves by the cursor's distance from the grab point, and the
                // selection or region outline is redrawn on the overlay. Move = State2 records
                // that a drag happened; both context-menu handlers cancel opening while it is set.
                if (this.RectModeInfo.Move == SubMode.State1 || this.RectModeInfo.Move == SubMode.State2)
                {
                    Point point = this.PointToClient(Cursor.Position);
                    point = this.GetAccuratePos(point.X, point.Y, sender);
                    point.X = point.X + (int)(-PicImage.Location.X / SellRect.Scale);
                    point.Y = point.Y + (int)(-PicImage.Location.Y / SellRect.Scale);
                    this.SetMouseCursor();
                    PicImage_Move(ImgPos.X, ImgPos.Y, this.OldPoint.X, this.OldPoint.Y);
                    if (this.RectModeInfo.RectMode == RectMode.Edit ||
                        this.RectModeInfo.RectMode == RectMode.MoveRect ||
                        this.RectModeInfo.RectMode == RectMode.Resize)
                    {
                        DrawRectangle(this.SellRect, RectType.SellRect);
                    }
                    else if (this.RectModeInfo.RectMode == RectMode.OCRRect)
                    {
                        DrawRectangle(this.SellRect, RectType.OCRRect);
                    }
                    this.RectModeInfo.Move = SubMode.State2;
                }
            }
            else
            {
                // No button: picks the cursor shape for the handle under the pointer, but only
                // over the active rectangle; elsewhere the cursor is a cross.
                switch (this.RectModeInfo.RectMode)
                {
                    case RectMode.Edit:
                    case RectMode.OCRRect:
                    case RectMode.MoveRect:
                        OCRRect orect;
                        RectState rectState;
                        if (this.RectModeInfo.RectMode == RectMode.OCRRect)
                        {
                            orect  = this.Ii.OCRRectList.CheckRectRange(ImgPos.X, ImgPos.Y, this.RectModeInfo.RectMode);
                            rectState = orect.Rect.State;
                        }
                        else
                        {
                            orect = new OCRRect(SellRect);
                            orect.Rect.RectNo = this.RectModeInfo.ActiveRectNo;
                            rectState = SellRect.CheckRectRange(ImgPos.X, ImgPos.Y);
                        }
                        if(orect.Rect.RectNo == this.RectModeInfo.ActiveRectNo)
                        {
                            switch (rectState)
                            {
                                case RectState.Inside:
                                    PicImageRect.Cursor = Cursors.SizeAll;
                                    break;
                                case RectState.Left:
                                    PicImageRect.Cursor = Cursors.SizeWE;
                                    break;
                                case RectState.Right:
                                    PicImageRect.Cursor = Cursors.SizeWE;
                                    break;
                                case RectState.Top:
                                    PicImageRect.Cursor = Cursors.SizeNS;
                                    break;
                                case RectState.Bottom:
                                    PicImageRect.Cursor = Cursors.SizeNS;
                                    break;
                                case RectState.TopLeft:
                                    PicImageRect.Cursor = Cursors.SizeNWSE;
                                    break;
                                case RectState.TopRight:
                                    PicImageRect.Cursor = Cursors.SizeNESW;
                                    break;
                                case RectState.BottomLeft:
                                    PicImageRect.Cursor = Cursors.SizeNESW;
                                    break;
                                case RectState.BottomRight:
                                    PicImageRect.Cursor = Cursors.SizeNWSE;
                                    break;
                                default:
                                    PicImageRect.Cursor = Cursors.Cross;
                                    break;
                            }
                        }
                        else
                        {
                            PicImageRect.Cursor = Cursors.Cross;
                        }
                        break;
                    case RectMode.Eraser:
                        break;
                    default:
                        this.PicImageRect.Cursor = Cursors.Cross;
                        break;
                }
            }
        }

        /// <summary>
        /// Completes the left-button action. It places a moved piece, renumbers a region in order
        /// mode, or commits a drawn or resized selection or OCR region when it is larger than
        /// Const.RectMinSize source pixels each way; smaller ones are dropped. Any pan ends here.
        /// </summary>
        private void PicImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point apos = this.GetAccuratePos(e.X, e.Y, sender);
                OCRRect orect;
                switch (this.RectModeInfo.RectMode)
                {
                    case RectMode.Tilte:
                        break;
                    case RectMode.MoveRect:
                        // The piece is placed at the cursor, and the grab offset is cleared so
                        // later redraws use X/Y directly.
                        SellRect = new RectInfo(apos.X, apos.Y, SellRect.Width, SellRect.Height, SellRect.Scale, 0, SellRect.State);
                        DrawMovingImage(apos.X, apos.Y, false);
                        MoveRect.X = MoveRect.Y = 0;
                        break;
                    case RectMode.OCRRectOrder:
                        orect = this.Ii.OCRRectList.CheckRectRange(apos.X, apos.Y, this.RectModeInfo.RectMode);
                        // Order mode: clicking a region not yet renumbered gives it the next
                        // number. Once every region has a new number, the tool returns to
                        // OCR-region mode. Example with 3 regions: clicks give 1, 2 and 3, and
                        // after the third, PreActiveRectNo 3 ≥ 3 ends the tool.
                        if(orect.Rect.State == RectState.Inside && orect.Rect.RectNo >= this.RectModeInfo.PreActiveRectNo + 1)
                        {
                            this.Ii.OCRRectList.ChangeRectNo(orect.Rect.RectNo, ++this.RectModeInfo.PreActiveRectNo);
                            if(this.RectModeInfo.PreActiveRectNo >= this.Ii.OCRRectList.List.Count)
                            {
                                this.RectModeInfo.RectMode = RectMode.OCRRect;
                                this.ClearRect();
                            }
                            this.DrawOCRRect();
                            this.SetButtonAccessibility();
                        }
                        break;
                    case RectMode.Edit:
                    case RectMode.OCRRect:
                    case RectMode.Resize:
                        if (this.RectModeInfo.RectMode == RectMode.Resize)
                        {
                            // A resized piece below the minimum is refused with a beep. MoveCancel
                            // then restores the image from before the cut or paste.
                            if (this.MoveRect.sWidth < Const.RectMinSize || this.MoveRect.sHeight < Const.RectMinSize)
                            {
                                this.RectModeInfo.RectMode = RectMode.MoveRect;
                                Func.Beep();
                                MoveCancel();
                                return;
                            }
                            // The new size is committed, and the tool returns to moving the piece.
                            SellRect.Width = this.MoveRect.Width;
                            SellRect.Height = this.MoveRect.Height;
                            this.RectModeInfo.RectMode = RectMode.MoveRect;
                            // The anchor here is the bottom-right corner, so the left edge is the
                            // anchor minus the new width.
                            if (this.SellRect.State == RectState.TopLeft)
                            {
                                apos.X = this.SellRect.X - this.SellRect.Width;
                            }
                        }

                        if (this.SellRect.sWidth > Const.RectMinSize && this.SellRect.sHeight > Const.RectMinSize)
                        {
                            // For a rectangle drawn up or left from its start, the origin moves to
                            // the cursor, and the o-prefixed values shift by the size as well.
                            if (apos.X < this.SellRect.X)
                            {
                                SellRect.X = apos.X;
                                SellRect.oX = this.SellRect.oX - this.SellRect.oWidth;
                            }
                            if (apos.Y < this.SellRect.Y)
                            {
                                SellRect.Y = apos.Y;
                                SellRect.oY = this.SellRect.oY - this.SellRect.oHeight;
                            }
                            if (this.RectModeInfo.RectMode == RectMode.OCRRect)
                            {
                                if (this.Ii.OCRRectList.Contain(this.RectModeInfo.ActiveRectNo))
                                {
                                    // Whole-region move: the new origin is the release point minus
                                    // the grab offset, clamped inside the picture with a one-pixel
                                    // margin on the far side.
                                    if (this.RectModeInfo.SubMode == SubMode.State2)
                                    {
                                        SellRect = new RectInfo(apos.X - MoveRect.X, apos.Y - MoveRect.Y, SellRect.Width, SellRect.Height, SellRect.Scale, 0, SellRect.State);
                                        if (SellRect.X < 0)
                                        {
                                            SellRect.oX = SellRect.X = 0;
                                        }
                                        else if (SellRect.X + SellRect.Width > PicImage.Width)
                                        {
                                            SellRect.oX = SellRect.X = PicImage.Width - SellRect.Width - 1;
                                        }
                                        if (SellRect.Y < 0)
                                        {
                                            SellRect.oY = SellRect.Y = 0;
                                        }
                                        else if (SellRect.Y + SellRect.Height > PicImage.Height)
                                        {
                                            SellRect.oY = SellRect.Y = PicImage.Height - SellRect.Height - 1;
                                        }
                                    }
                                    // An existing region is replaced and its Proceeding flag
                                    // cleared; a new number is appended to the list.
                                    this.Ii.OCRRectList.Replace(this.SellRect, this.RectModeInfo.ActiveRectNo);
                                    this.Ii.OCRRectList.Proseeding(this.RectModeInfo.ActiveRectNo, false);
                                }
                                else
                                {
                                    this.Ii.OCRRectList.Add(new OCRRect(this.SellRect));
                                }
                                this.ClearRect();
                                this.DrawOCRRect();
                            }
                            else
                            {
                                this.PnPictureBox.Refresh();
                                DrawRectangle(SellRect, RectType.SellRect);
                            }
                            SetButtonAccessibility();
                        }
                        else
                        {
                            // Too small: the rectangle is discarded, and the previously active
                            // region becomes active again.
                            this.ClearRect();
                            this.RectModeInfo.ActiveRectNo = this.RectModeInfo.PreActiveRectNo;
                            this.Ii.OCRRectList.Proseeding(this.RectModeInfo.ActiveRectNo, false);
                            PicImageRect.Refresh();
                            this.DrawOCRRect();
                        }
                        break;
                    // Other modes only clear the overlay, and returning here leaves Move
                    // unchanged.
                    default:
                        this.PicImageRect.Refresh();
                        return;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.SetMouseCursor();
            }
            // Any pan ends when the button is released.
            this.RectModeInfo.Move = SubMode.State0;
        }

        /// <summary>
        /// Moves one zoom step per wheel event, up for a positive delta; at either end of Percent
        /// it returns without redrawing. In tilt mode the wheel does not zoom and only redraws the
        /// preview line once both points are set.
        /// </summary>
        private void PicImage_MouseWheel(object sender, MouseEventArgs e)
        {
            if(this.RectModeInfo.RectMode == RectMode.Tilte)
            {
                if(this.RectModeInfo.SubMode == SubMode.State2)
                {
                    DrawLine(new Point(SellRect.Width, SellRect.Height));
                }
                return;
            }
            this.PrePercentIndex = this.PercentIndex;
            if (e.Delta > 0)
            {
                if (this.PercentIndex < (this.Percent.Length - 1))
                {
                    this.PercentIndex++;
                }
                else
                {
                    return;
                }
            }
            else if (e.Delta < 0)
            {
                if (this.PercentIndex > 0)
                {
                    this.PercentIndex--;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            // The drop-down is updated before the zoom is applied.
            this.TsZoomSize.Text = this.Percent[this.PercentIndex].ToString() + "％";
            this.PicImage_Zoom(true);
        }

        /// <summary>
        /// Rebuilds the region overlay from scratch in OCR modes. It creates a new transparent
        /// bitmap at the picture size, rescales every region to the current zoom and draws it,
        /// skipping the one being edited, then shows the result in PicImageOCRRect. Graph_Rect now
        /// targets the new bitmap.
        /// </summary>
        private void DrawOCRRect()
        {
            if (this.RectModeInfo.RectMode == RectMode.OCRRect || this.RectModeInfo.RectMode == RectMode.OCRRectOrder)
            {
                this.Bmp_OCRRect.Dispose();
                this.Bmp_OCRRect = new Bitmap(this.PicImage.Width, this.PicImage.Height);
                this.Graph_Rect = Graphics.FromImage(this.Bmp_OCRRect);
                this.Graph_Rect.Clear(Color.Transparent);
                foreach (OCRRect rect in this.Ii.OCRRectList.List)
                {
                    if (!rect.Rect.Proceeding)
                    {
                        //foreachでアイテムを更新するのはしない方が良いらしいが、素早く入力すると
                        //PercentIndexの値がおかしくなることがあるので修正
                        rect.Rect.Scale = this.Percent[PercentIndex] / 100f;
                        rect.Rect.SetZoomPos();
                        this.DrawRectangle(rect.Rect, RectType.OCRRectBackground);
                    }
                }
                this.PicImageOCRRect.Image = Bmp_OCRRect;
            }
        }

        /// <summary>
        /// Stamps the floating piece into Bmp_Src at the selection's source-pixel position and
        /// size, then redraws. This is the step that makes the piece part of the image.
        /// </summary>
        private void FixMovingImage()
        {
            Graph_Rect = Graphics.FromImage(this.Bmp_Src);
            Graph_Rect.DrawImage(this.Bmp_Rect, this.SellRect.sX, this.SellRect.sY, SellRect.sWidth, SellRect.sHeight);
            DrawImage();
            Graph_Rect.Dispose();
        }

        /// <summary>
        /// Redraws the display as the source plus the floating piece at the given point, with a
        /// dotted outline and handles. With mode false the point is the cursor: the grab offset is
        /// removed and the result snapped and clamped. With mode true it is used as given. Outside
        /// Resize mode the selection follows the drawn position.
        /// </summary>
        private void DrawMovingImage(int x, int y, bool mode)
        {
            Point ImgPos;
            if (mode)
            {
                ImgPos = new Point(x, y);
            }
            else
            {
                ImgPos = this.GetAccuratePos(x - MoveRect.X, 
                                             y - MoveRect.Y,
                                             null);
            }

            // The piece is scaled from Bmp_Rect into a temporary bitmap of its displayed size,
            // smoothed when zoomed out and pixel-sharp otherwise.
            Bitmap BmpTemp = new Bitmap(MoveRect.Width, MoveRect.Height);

            Graphics GraphTemp = Graphics.FromImage(BmpTemp);
            if (this.SellRect.Scale < 1)
            {
                GraphTemp.InterpolationMode = InterpolationMode.HighQualityBicubic;
            }
            else
            {
                GraphTemp.InterpolationMode = InterpolationMode.NearestNeighbor;
            }
            GraphTemp.PixelOffsetMode = PixelOffsetMode.Half;
            //Resize用の元画像を伸縮するとぼやけるのでResize用の元画像はいじらない
            GraphTemp.DrawImage(this.Bmp_Rect,
                                0,
                                0,
                                MoveRect.Width,
                                MoveRect.Height);

            // The whole source is repainted first, so the piece's previous position disappears.
            Graph.DrawImage(this.Bmp_Src,
                           0,
                           0,
                           Bmp_Src.Width * SellRect.Scale,
                           Bmp_Src.Height * SellRect.Scale);

            Graph.DrawImage(BmpTemp, ImgPos.X, ImgPos.Y, MoveRect.Width, MoveRect.Height);
            PicImageRect.Refresh();
            DrawRectangle(new RectInfo(ImgPos.X,
                                       ImgPos.Y,
                                       MoveRect.Width,
                                       MoveRect.Height,
                                       SellRect.Scale,
                                       0,
                                       SellRect.State),
                                       RectType.SellRect);

            GraphTemp.Dispose();
            BmpTemp.Dispose();
            if (this.RectModeInfo.RectMode != RectMode.Resize)
            {
                SellRect.X = ImgPos.X;
                SellRect.Y = ImgPos.Y;
            }
        }

        /// <summary>
        /// Re-places the picture after the splitter stops and re-enables it; the picture is
        /// disabled while the splitter is dragged.
        /// </summary>
        private void SplitterMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.FormImageViewer_Resize(null, null);
            this.PicImage.Enabled = true;
        }

        private void SplitterMain_SplitterMoving(object sender, SplitterEventArgs e)
        {
            this.PicImage.Enabled = false;
        }

        private void BtnExecute_Click(object sender, EventArgs e)
        {
            this.ExecuteOCR();
        }

        /// <summary>
        /// Rotates the source a quarter turn left in place. Rotate(π), a 0° pass, then rebuilds the
        /// display at the new size, the overlays are resized to match, and the OCR regions are
        /// turned using the new picture size.
        /// </summary>
        private void BtnRLeft_Click(object sender, EventArgs e)
        {
            if (this.Bmp_Src != null)
            {
                this.CreateUndo();

                Bmp_Src.RotateFlip(RotateFlipType.Rotate270FlipNone);
                this.Rotate(System.Math.PI);
                PicImage_Resize(null, null);

                this.Ii.OCRRectList.Rotate(this.PicImage.Width, this.PicImage.Height, Rotation.Left);
            }
        }

        /// <summary>
        /// Same sequence as the left turn, with a quarter turn right.
        /// </summary>
        private void BtnRRight_Click(object sender, EventArgs e)
        {
            if (this.Bmp_Src != null)
            {
                this.CreateUndo();

                Bmp_Src.RotateFlip(RotateFlipType.Rotate90FlipNone);
                this.Rotate(System.Math.PI);
                PicImage_Resize(null, null);

                this.Ii.OCRRectList.Rotate(this.PicImage.Width, this.PicImage.Height, Rotation.Right);
            }
        }

        /// <summary>
        /// Turns a clipboard image into a floating piece. It saves an undo step, fills Bmp_Rect and
        /// its unscaled twin from the clipboard (greyscale when configured), sizes MoveRect to the
        /// piece at the current zoom, and places the piece at the cursor. Nothing happens when the
        /// clipboard holds no image.
        /// </summary>
        private void ImagePaste()
        {
            if (Func.CheckClipboad() != ClipboardSort.Image)
            {
                this.SetButtonAccessibility();
                return;
            }

            this.CreateUndo();

            Image Img = Clipboard.GetImage();
            if (Bmp_Rect != null)
            {
                Bmp_Rect.Dispose();
            }

            Bmp_Rect = new Bitmap(Img);
            if (Bmp_Rect_Resize != null)
            {
                Bmp_Rect_Resize.Dispose();
            }
            Bmp_Rect_Resize = new Bitmap(Img);
            if (this.AppConfig.GrayScale)
            {
                this.MoveRectGrayScale();
            }

            this.RectModeInfo.RectMode = RectMode.MoveRect;
            this.RectModeInfo.SubMode = SubMode.State1;
            //ペーストする画像のサイズ

            MoveRect = new RectInfo((int)(Img.Width * this.SellRect.Scale / 2f),
                                    (int)(Img.Height * this.SellRect.Scale / 2f),
                                    (int)(Img.Width * this.SellRect.Scale),
                                    (int)(Img.Height * this.SellRect.Scale),
                                    this.SellRect.Scale,
                                    0,
                                    this.SellRect.State);

            //カーソルの画面座標をクライアント座標に変換する
            //this.PnMain.Paddingで左のパディングを取得し引く
            Point apos = this.PointToClient(Cursor.Position);
            // The cursor is converted to picture coordinates: horizontally by subtracting the
            // picture's location and the main panel's left padding, vertically by subtracting the
            // header and menu heights.
            apos.X = apos.X - (this.PicImage.Location.X + this.PnMain.Padding.Left);
            apos.Y = apos.Y - (this.PicImage.Location.Y + this.PnHeader.Height + MStrip.Height);

            // A cursor beyond the picture puts the piece against its right or bottom edge.
            if (apos.X >= this.PicImage.Width)
            {
                apos.X = this.PicImage.Width - MoveRect.Width;
            }
            if (apos.Y >= this.PicImage.Height)
            {
                apos.Y = this.PicImage.Height - MoveRect.Height;
            }

            SellRect = new RectInfo(apos.X,
                                    apos.Y,
                                    (int)(Img.Width * this.SellRect.Scale),
                                    (int)(Img.Height * this.SellRect.Scale),
                                    this.SellRect.Scale,
                                    0,
                                    this.SellRect.State);
            // With a zero offset, DrawMovingImage puts the piece's top-left at the cursor.
            MoveRect.X = MoveRect.Y = 0;
            DrawMovingImage(apos.X,
                            apos.Y,
                            false);
        }

        private void MoveRectGrayScale()
        {
            Bmp_Rect = ImagePross.CreateGrayscaleImage(Bmp_Rect);
        }

        private void BtnCut_Click(object sender, EventArgs e)
        {
            this.ImageCut(true);
        }

        /// <summary>
        /// Copies only in edit mode with a non-empty selection.
        /// </summary>
        private void CmCopy_Click(object sender, EventArgs e)
        {
            if (this.SellRect.Width > 0 && this.SellRect.Height > 0 && this.RectModeInfo.RectMode == RectMode.Edit)
            {
                this.CopyToBuffer(this.SellRect.sX, this.SellRect.sY, this.SellRect.sWidth, this.SellRect.sHeight, true);
                this.SetButtonAccessibility();
            }
        }
       
        private void BtnUndo_Click(object sender, EventArgs e)
        {
            this.Undo();
        }

        /// <summary>
        /// Re-applies the current zoom step.
        /// </summary>
        private void TrScale_Scroll(object sender, EventArgs e)
        {
            PicImage_Zoom(true);
        }

        /// <summary>
        /// Shortcuts over the picture. Delete erases the selection in edit mode (cut without the
        /// clipboard, then clear) or deletes the active region in OCR mode, both only while the
        /// panel has focus. Ctrl+A selects the whole picture when nothing is selected. Ctrl+C,
        /// Ctrl+X, Ctrl+V and Ctrl+Z copy, cut, paste and undo in edit mode. Escape cancels the
        /// current operation.
        /// </summary>
        private void PicImage_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    if (this.RectModeInfo.RectMode == RectMode.Edit &&
                        this.PnPictureBox.Focused)
                    {
                        this.ImageCut(false);
                        this.ClearRect();
                    }
                    else if (this.RectModeInfo.RectMode == RectMode.OCRRect &&
                        this.PnPictureBox.Focused)
                    {
                        this.DellActiveRect();
                    }
                    break;
                case Keys.A:
                    if ((e.Modifiers & Keys.Control) == Keys.Control &&
                        RectModeInfo.RectMode == RectMode.Edit &&
                        SellRect.Width == 0 && SellRect.Height == 0)
                    {
                        // Whole picture in display pixels, one less on each axis so the outline
                        // stays inside.
                        this.SellRect.Width = this.PicImage.Width - 1;
                        this.SellRect.Height = this.PicImage.Height - 1;
                        this.DrawRectangle(this.SellRect, RectType.SellRect);
                    }
                    break;
                case Keys.C:
                    if ((e.Modifiers & Keys.Control) == Keys.Control &&
                        RectModeInfo.RectMode == RectMode.Edit &&
                        SellRect.Width > 0 && SellRect.Height > 0)
                    {
                        CopyToBuffer(this.SellRect.sX, this.SellRect.sY, this.SellRect.sWidth, this.SellRect.sHeight, true);
                    }
                    break;
                case Keys.X:
                    if ((e.Modifiers & Keys.Control) == Keys.Control &&
                        RectModeInfo.RectMode == RectMode.Edit &&
                        SellRect.Width > 0 && SellRect.Height > 0)
                    {
                        this.ImageCut(true);
                    }
                    break;
                case Keys.V:
                    if ((e.Modifiers & Keys.Control) == Keys.Control &&
                        Func.CheckClipboad() == ClipboardSort.Image &&
                        RectModeInfo.RectMode == RectMode.Edit)
                    {
                        ImagePaste();
                    }
                    break;
                case Keys.Z:
                    if ((e.Modifiers & Keys.Control) == Keys.Control && RectModeInfo.RectMode == RectMode.Edit)
                    {
                        this.Undo();
                    }
                    break;
                case Keys.Escape:
                    this.MoveCancel();
                    break;
                case Keys.Y:
                case Keys.W:
                default:
                    break;
            }
        }

        /// <summary>
        /// Abandons the current operation. Rectangles are cleared; the tilt tool is left; the
        /// eraser cursor is redrawn; a floating piece is dropped and the cut or paste that created
        /// it undone. The sub-step then returns to 0.
        /// </summary>
        private void MoveCancel()
        {
            this.ClearRect();
            switch (this.RectModeInfo.RectMode)
            {
                case RectMode.Tilte:
                    this.RectModeInfo.RectMode = RectMode.Edit;
                    this.TsZoomSize.Enabled = true;
                    break;
                case RectMode.Eraser:
                    SetMouseCursor();
                    break;
                case RectMode.MoveRect:
                    this.RectModeInfo.RectMode = RectMode.Edit;
                    // Undo brings back the image saved before the cut or paste.
                    this.Bmp_Rect.Dispose();
                    this.Undo();
                    break;
            }
            this.RectModeInfo.SubMode = SubMode.State0;
            this.PicImageRect.Refresh();
            this.SetButtonAccessibility();
        }

        /// <summary>
        /// Arrow keys scroll the picture by 10 pixels, or 50 with Shift, and Ctrl+Up/Down step the
        /// zoom. The selection outline is redrawn after any key. Returning false reports the key as
        /// not handled here; PDFs skip all of this.
        /// </summary>
        [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if(Ii.Pdf)
            {
                return false;
            }
            int InputSize;
            if ((keyData & Keys.Modifiers) == Keys.Shift)
            {
                InputSize = 50;
            }
            else
            {
                InputSize = 10;
            }
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                    this.PicImage_Move(0, 0, -InputSize, 0);
                    break;
                case Keys.Right:
                    this.PicImage_Move(0, 0, InputSize, 0);
                    break;
                case Keys.Up:
                    this.PicImage_Move(0, 0, 0, -InputSize);
                    break;
                case Keys.Down:
                    this.PicImage_Move(0, 0, 0, InputSize);
                    break;
            }

            if ((keyData & Keys.Modifiers) == Keys.Control)
            {
                switch (keyData & Keys.KeyCode)
                {
                    case Keys.Up:
                        // The upper bound comes from the zoom menu's item count, which equals the
                        // number of zoom steps.
                        if (this.PercentIndex < this.TsZoomSize.DropDownItems.Count - 1)
                        {
                            this.PrePercentIndex = this.PercentIndex;
                            this.PercentIndex++;
                        }
                        PicImage_Zoom(false);
                        break;
                    case Keys.Down:
                        if (this.PercentIndex > 0)
                        {
                            this.PrePercentIndex = this.PercentIndex;
                            this.PercentIndex--;
                        }
                        PicImage_Zoom(false);
                        break;
                }
                this.TsZoomSize.Text = this.Percent[this.PercentIndex].ToString() + "％";
            }
            if (this.RectModeInfo.RectMode == RectMode.Edit || this.RectModeInfo.RectMode == RectMode.MoveRect || this.RectModeInfo.RectMode == RectMode.Resize)
            {
                this.DrawRectangle(this.SellRect, RectType.SellRect);
            }
            return false;
        }

        /// <summary>
        /// A new tip rebuilds both the stamp and the cursor outline.
        /// </summary>
        private void CbEraser_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CreateEraser();
            this.SetMouseCursor();
        }

        /// <summary>
        /// Result text changes decide whether the text buttons are enabled.
        /// </summary>
        private void TbResult_TextChanged(object sender, EventArgs e)
        {
            this.SetButtonAccessibility();
        }

        /// <summary>
        /// Disabled controls raise no mouse events, so the header looks for the disabled control
        /// under the cursor itself and shows its tooltip below it. Controls are scanned
        /// depth-first. A match shows the tip and ends the scan; when a tip is already showing, the
        /// next move hides it before searching again.
        /// </summary>
        private void PnHeader_MouseMove(object sender, MouseEventArgs e)
        {
            foreach (Control control in GetAllControls((Control)sender))
            {
                if(control != null)
                {
                    if (!control.Enabled && this._currentToolTipControl == null)
                    {
                        if (control.ClientRectangle.Contains(control.PointToClient(Cursor.Position)) && control.Visible)
                        {
                            string sTips = this.ToTips.GetToolTip(control);
                            this.ToTips.Show(sTips, control, control.Width / 2, control.Height);
                            this._currentToolTipControl = control;
                            break;
                        }
                    }
                    if (this._currentToolTipControl != null) ToTips.Hide(this._currentToolTipControl);
                    this._currentToolTipControl = null;
                }
            }
        }

        /// <summary>
        /// Lists every descendant depth-first, each control before its children.
        /// </summary>
        private Control[] GetAllControls(Control top)
        {
            ArrayList controlList = new ArrayList();
            foreach (Control control in top.Controls)
            {
                controlList.Add(control);
                controlList.AddRange(GetAllControls(control));
            }
            return (Control[])controlList.ToArray(typeof(Control));
        } 

        private void PnHeader_MouseLeave(object sender, EventArgs e)
        {
            if (this._currentToolTipControl != null) ToTips.Hide(this._currentToolTipControl);
            this._currentToolTipControl = null;
        }

        /// <summary>
        /// Draws a circle outline as steps of whole zoomed pixels, so the eraser cursor matches the
        /// pixels a round tip covers. x advances one source pixel (Offset equals the scale in
        /// display pixels). At each step the height sqrt(R²-x²) at x and at the previous x is
        /// snapped down to a multiple of the scale, and one horizontal and one vertical segment are
        /// drawn, mirrored into four quadrants around (R,R). Example at 200% with diameter 20: R is
        /// 10, steps are 2.
        /// </summary>
        private void DrawInscribedLines(Graphics g, int diameter)
        {
            float R = diameter / 2.0f;
            float Offset = 1f * this.Percent[PercentIndex] / 100f;
            int X0, X1, Y0, Y1;
            float Scale = this.Percent[PercentIndex] / 100f;
            for (float x0 = 0; x0 <= R; x0 += Offset)
            {
                // 円の内側の交点（左右）
                X0 = (int)x0;
                Y0 = (int)Math.Sqrt(Math.Pow(R, 2) - Math.Pow(x0, 2));
                X1 = (int)(x0 - Offset);
                Y1 = (int)Math.Sqrt(Math.Pow(R, 2) - Math.Pow(x0 - Offset, 2));

                X0 = (int)((int)(X0 / Scale) * Scale);
                X1 = (int)((int)(X1 / Scale) * Scale);
                Y0 = (int)((int)(Y0 / Scale) * Scale);
                Y1 = (int)((int)(Y1 / Scale) * Scale);

                int H = (int)R;
                if (X0 != 0)
                {
                    if(Y0 != 0)
                    {
                        g.DrawLine(Pens.Black, X0 + H, Y0 + H, X1 + H, Y0 + H);
                        g.DrawLine(Pens.Black, X0 + H, H - Y0, X1 + H, H - Y0);
                        g.DrawLine(Pens.Black, H - X0, Y0 + H, H - X1, Y0 + H);
                        g.DrawLine(Pens.Black, H - X0, H - Y0, H - X1, H - Y0);
                    }
                    if(X1 != 0)
                    {
                        g.DrawLine(Pens.Black, X1 + H, Y0 + H, X1 + H, Y1 + H);
                        g.DrawLine(Pens.Black, X1 + H, H - Y0, X1 + H, H - Y1);
                        g.DrawLine(Pens.Black, H - X1, Y0 + H, H - X1, Y1 + H);
                        g.DrawLine(Pens.Black, H - X1, H - Y0, H - X1, H - Y1);
                    }
                }
            }
            // Closing segments at x = R - Offset, at the far left and right of the circle.
            Y0 = 0;
            X1 = (int)(R - Offset);
            Y1 = (int)Math.Sqrt(Math.Pow(R, 2) - Math.Pow(R - Offset, 2));

            X1 = (int)((int)(X1 / Scale) * Scale);
            Y0 = (int)((int)(Y0 / Scale) * Scale);
            Y1 = (int)((int)(Y1 / Scale) * Scale);

            
            g.DrawLine(Pens.Black, X1 + R, Y0 + R, X1 + R, Y1 + R);
            g.DrawLine(Pens.Black, X1 + R, R - Y0, X1 + R, R - Y1);
            g.DrawLine(Pens.Black, R - X1, Y0 + R, R - X1, Y1 + R);
            g.DrawLine(Pens.Black, R - X1, R - Y0, R - X1, R - Y1);
        }

        /// <summary>
        /// Sets the overlay cursor for the mode: a size-all arrow during a pan, a 15×15 blue cross
        /// for the tilt tool, the tip outline at display size for the eraser, and a plain cross
        /// otherwise. Custom cursors are built from an icon handle.
        /// </summary>
        private void SetMouseCursor()
        {
            if (this.RectModeInfo.Move == SubMode.State2)
            {
                this.PicImageRect.Cursor = Cursors.SizeAll;
                return;
            }

            Bitmap BmpCursor;
            Graphics clsGrp;
            switch (this.RectModeInfo.RectMode)
            {
                case RectMode.Tilte:
                    BmpCursor = new Bitmap(15, 15);
                    clsGrp = Graphics.FromImage(BmpCursor);
                    clsGrp.DrawLine(new Pen(Color.Blue, 2), 0, 0, 15, 15);
                    clsGrp.DrawLine(new Pen(Color.Blue, 2), 15, 0, 0, 15);
                    break;
                case RectMode.Eraser:
                    // Example: a 50-pixel tip at 160% gives an 80-pixel cursor.
                    int size = (int)(EreserSizes[this.CbEraser.SelectedIndex] * this.Percent[this.PercentIndex] / 100f);
                    BmpCursor = new Bitmap(size, size);
                    clsGrp = Graphics.FromImage(BmpCursor);
                    clsGrp.SmoothingMode = SmoothingMode.None;
                    if (this.CbEraser.SelectedIndex > 2)
                    {
                        Pen BmpPen = new Pen(System.Drawing.Color.Black, 1);
                        clsGrp.DrawRectangle(BmpPen, 0, 0, size - 1, size - 1);
                        BmpPen.Dispose();
                    }
                    else
                    {
                        DrawInscribedLines(clsGrp, size);
                    }
                    break;
                default:
                    this.PicImageRect.Cursor = Cursors.Cross;
                    return;
            }
            clsGrp.DrawImage(BmpCursor, 0, 0, BmpCursor.Width, BmpCursor.Height);
            clsGrp.Dispose();
            // The old handle is kept until the new cursor is set, so the cursor in use is never
            // destroyed first.
            IntPtr OldCursorIcon = this.CursorIcon;
            this.CursorIcon = BmpCursor.GetHicon();
            this.PicImageRect.Cursor = new Cursor(this.CursorIcon);
            BmpCursor.Dispose();
            // user32 is there only on Windows.
            if (OldCursorIcon != IntPtr.Zero && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                NativeMethods.DestroyIcon(OldCursorIcon);
            }
        }

        /// <summary>
        /// The image-editing controls are shown or hidden together.
        /// </summary>
        private void ShowButtons(bool mode)
        {
            this.BtnCut.Visible = mode;
            this.BtnPaste.Visible = mode;
            this.BtnTrim.Visible = mode;
            this.BtnCopy.Visible = mode;
            this.BtnEraser.Visible = mode;
            this.BtnRLeft.Visible = mode;
            this.BtnRRight.Visible = mode;
            this.BtnRotate.Visible = mode;
            this.BtnUndo.Visible = mode;
            this.BtnSel.Visible = mode;
            this.CbEraser.Visible = mode;
            this.PnSellEraser.Visible = mode;

        }

        /// <summary>
        /// Brings controls and status text in line with the mode. Moving a piece or tilting
        /// disables the menus and the header until finished. OCR-region modes show the region menu.
        /// Edit and eraser modes enable cut, trim and copy only with a selection, paste only with a
        /// clipboard image, and undo only with history. OCR needs a folder ID, the online flag and
        /// OCR-region mode; the text tools need result text.
        /// </summary>
        private void SetButtonAccessibility()
        {
            if(Ii.Pdf)
                return;

            switch (this.RectModeInfo.RectMode)
            {
                case RectMode.MoveRect:
                    this.MStrip.Enabled = this.CmStripEdit.Enabled = this.PnHeader.Enabled = false;
                    this.TsMessage.Text = "選択範囲外を左クリックで決定します。";
                    break;
                case RectMode.Tilte:
                    this.MStrip.Enabled = this.CmStripEdit.Enabled = this.PnHeader.Enabled = false;
                    switch (this.RectModeInfo.SubMode)
                    {
                        case SubMode.State0:
                            this.TsMessage.Text = "傾き補正：１点目をクリックしてください。（ESCで戻る)";
                            break;
                        case SubMode.State1:
                            this.TsMessage.Text = "傾き補正：２点目をクリックしてください。（ESCで戻る)";
                            break;
                        case SubMode.State2:
                            this.TsMessage.Text = "傾き補正：左クリックで決定します。（ESCで戻る)";
                            break;
                    }
                    break;
                case RectMode.OCRRect:
                    this.BtnChangeRectMode.Enabled = true;
                    this.MStrip.Enabled = this.CmStripEdit.Enabled = this.PnHeader.Enabled = true;

                    this.CmTextCopy.Enabled = TbResult.SelectionLength > 0;
                    TsMessage.Text = "ＯＣＲ範囲設定モード";
                    this.CmOCRRectOrder.Text = "枠の順序変更(&O)";
                    this.ShowButtons(false);
                    PicImage.ContextMenuStrip = CmStripOCRRect;
                    break;
                case RectMode.OCRRectOrder:
                    this.BtnChangeRectMode.Enabled = false;
                    // The status shows how many regions still need a new number, count minus
                    // PreActiveRectNo; for example, 5 regions after 2 clicks shows 3.
                    this.TsMessage.Text = "ＯＣＲ範囲順序変更モード：" + (this.Ii.OCRRectList.List.Count - this.RectModeInfo.PreActiveRectNo).ToString();
                    this.CmOCRRectOrder.Text = "枠の順序変更終了(&O)";
                    break;
                case RectMode.Edit:
                case RectMode.Eraser:
                    this.MStrip.Enabled = this.CmStripEdit.Enabled = this.PnHeader.Enabled = true;
                    this.SetMouseCursor();
                    if (this.RectModeInfo.RectMode == RectMode.Eraser)
                    {
                        this.TsMessage.Text = "消しゴムツールモード";
                        this.CbEraser.BackColor = Color.White;
                        this.BtnSel.Image = Properties.Resources.icon_square_disabled;
                        this.BtnEraser.Image = Properties.Resources.icon_eraser;
                    }
                    else
                    {
                        this.TsMessage.Text = "編集モード";
                        this.CbEraser.BackColor = Color.LightGray;
                        this.BtnSel.Image = Properties.Resources.icon_square;
                        this.BtnEraser.Image = Properties.Resources.icon_eraser_disabled;
                    }
                    this.ShowButtons(true);
                    PicImage.ContextMenuStrip = CmStripEdit;
                    if (this.SellRect.Width > 0 && this.SellRect.Height > 0)
                    {
                        this.BtnCut.Enabled = this.CmCut.Enabled = true;
                        this.BtnTrim.Enabled = this.CmTrim.Enabled = true;
                        this.BtnCopy.Enabled = this.CmCopy.Enabled = true;
                        this.BtnPaste.Enabled = this.CmPaste.Enabled = true;
                    }
                    else
                    {
                        this.BtnCut.Enabled = this.CmCut.Enabled = false;
                        this.BtnTrim.Enabled = this.CmTrim.Enabled = false;
                        this.BtnCopy.Enabled = this.CmCopy.Enabled = false;
                        this.BtnPaste.Enabled = this.CmPaste.Enabled = true;
                    }
                    this.BtnUndo.Enabled = this.CmUndo.Enabled = this.Bmp_Undo.Count > 0;
                    this.CmRectMode.Checked = !CbEraser.Enabled;
                    this.CmEraserMode.Checked = CbEraser.Enabled;
                    if (Func.CheckClipboad() == ClipboardSort.Image)
                    {
                        this.BtnPaste.Enabled = this.CmPaste.Enabled = true;
                    }
                    else
                    {
                        this.BtnPaste.Enabled = this.CmPaste.Enabled = false;
                    }
                    break;
            }
            if (AppConfig.GoogleFolderID == string.Empty || AppConfig.OnlineState == false)
            {
                this.BtnExecute.Enabled = this.TsExcute.Enabled = false;
            }
            else
            {
                this.BtnExecute.Enabled = this.TsExcute.Enabled = this.RectModeInfo.RectMode == RectMode.OCRRect;
            }
            if (this.TbResult.Text.Length > 0)
            {
                this.BtnTextCopy.Enabled = true;
                this.BtnReplaceAll.Enabled = true;
                this.BtnFind.Enabled = true;
                this.BtnReplace.Enabled = true;
            }
            else
            {
                this.BtnTextCopy.Enabled = false;
                this.BtnReplaceAll.Enabled = false;
                this.BtnFind.Enabled = false;
                this.BtnReplace.Enabled = false;
            }
        }

        /// <summary>
        /// Runs after the window is laid out, so ImageFitSize measures the panel's real size. The
        /// picture stays hidden while it is loaded, sized and placed.
        /// </summary>
        private void FormImageViewer_Shown(object sender, EventArgs e)
        {
            PicImage.Visible = false;
            this.InitialImage(Ii.EditFileName);
            PicImage.Location = GetImageLocation();
            PicImage.Visible = true;
        }

        /// <summary>
        /// Refuses to close while OCR is running (with the header enabled and OCR configured and
        /// online). For images it cancels any pending operation and, if there are edits, overwrites
        /// the edited file encoded as PNG; a failure is reported but does not stop the close. It
        /// then stores the text, panel width and window position and closes the search and replace
        /// windows.
        /// </summary>
        private void FormImageViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (RectModeInfo.OCRExecute && PnHeader.Enabled &&
                AppConfig.GoogleFolderID != string.Empty && AppConfig.OnlineState == true)
            {
                Func.MessageBoxEx("只今、認識実行中です。", "OCR実行中", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }
            if (!this.Ii.Pdf)
            {
                // MoveCancel runs first, so a floating piece not yet placed is undone rather than
                // saved with its area blanked.
                this.MoveCancel();
                if (this.Bmp_Undo.Count > 0)
                {
                    try
                    {
                        using (FileStream fs = new FileStream(this.Ii.EditFileName,
                                                              FileMode.Create,
                                                              FileAccess.Write, FileShare.None))
                        {
                            this.Bmp_Src.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                        }
                    }
                    catch
                    {
                        Func.MessageBoxEx("ファイルを保存できませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            this.Ii.Text = this.TbResult.Text;
            this.AppConfig.TextInfo.Width = this.PnResult.Width;

            Func.StoreWindowPos(this, AppConfig);

            if (this.FmSearch != null)
            {
                this.FmSearch.Close();
            }
            if (this.FmReplace != null)
            {
                this.FmReplace.Close();
            }
        }

        /// <summary>
        /// Releases the image bitmaps, the Graphics objects and the undo snapshots; a PDF session
        /// allocated none.
        /// </summary>
        private void FormImageViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!this.Ii.Pdf)
            {
                this.Bmp_Src.Dispose();
                this.Graph.Dispose();
                this.Bmp_OCRRect.Dispose();
                this.Graph_Rect.Dispose();
                if (Bmp_Rect != null)
                {
                    Bmp_Rect.Dispose();
                }
                if (Bmp_Rect_Resize != null)
                {
                    Bmp_Rect_Resize.Dispose();
                }
                if (Bmp_Eraser != null)
                {
                    Bmp_Eraser.Dispose();
                }
                foreach (Bitmap TempBmp in Bmp_Undo)
                {
                    if (TempBmp != null)
                    {
                        TempBmp.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps both overlays the same size as the picture.
        /// </summary>
        private void PicImage_Resize(object sender, EventArgs e)
        {
            this.PicImageOCRRect.Width = PicImageRect.Width = PicImage.Width;
            this.PicImageOCRRect.Height = PicImageRect.Height = PicImage.Height;
        }

        /// <summary>
        /// After scrolling, the outline or tilt line on the overlay is redrawn.
        /// </summary>
        private void PnPictureBox_Scroll(object sender, ScrollEventArgs e)
        {
            switch (this.RectModeInfo.RectMode)
            {
                case RectMode.Tilte:
                    if (this.RectModeInfo.SubMode == SubMode.State2)
                    {
                        DrawLine(new Point(SellRect.Width, SellRect.Height));
                    }
                    break;
                case RectMode.Edit:
                case RectMode.MoveRect:
                case RectMode.Resize:
                    this.DrawRectangle(this.SellRect, RectType.SellRect);
                    break;
                case RectMode.OCRRect:
                    this.DrawRectangle(this.SellRect, RectType.OCRRect);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Resets the border colour and redraws the current outline or floating piece, which are
        /// painted directly on the overlay.
        /// </summary>
        private void Image_MouseLeave(object sender, EventArgs e)
        {
            this.PnClosingLine.BackColor = Color.DarkGray;
            switch (this.RectModeInfo.RectMode)
            {
                case RectMode.Edit:
                    this.DrawRectangle(this.SellRect, RectType.SellRect);
                    break;
                case RectMode.OCRRect:
                    this.DrawRectangle(this.SellRect, RectType.OCRRect);
                    break;
                case RectMode.MoveRect:
                    this.DrawMovingImage(this.SellRect.X, this.SellRect.Y, true);
                    break;
            }
        }

        /// <summary>
        /// Highlights the border and redraws the current outline or piece, as on leave.
        /// </summary>
        private void Image_MouseEnter(object sender, EventArgs e)
        {
            PnClosingLine.BackColor = Color.Blue;
            //PnPictureBoxにフォーカスがないと矢印キーが反応しない
            PnPictureBox.Focus();
            switch (this.RectModeInfo.RectMode)
            {
                case RectMode.Edit:
                    this.DrawRectangle(this.SellRect, RectType.SellRect);
                    break;
                case RectMode.OCRRect:
                    this.DrawRectangle(this.SellRect, RectType.OCRRect);
                    break;
                case RectMode.MoveRect:
                    this.DrawMovingImage(this.SellRect.X, this.SellRect.Y, true);
                    break;
            }
        }

        /// <summary>
        /// PDF variants only change the border colour.
        /// </summary>
        private void Image_MouseLeavePDF(object sender, EventArgs e)
        {
            this.PnClosingLine.BackColor = Color.DarkGray;
        }

        private void Image_MouseEnterPDF(object sender, EventArgs e)
        {
            PnClosingLine.BackColor = Color.Blue;
        }

        /// <summary>
        /// RemoveActive returns the number that becomes active next, and the overlay is redrawn
        /// without the removed region.
        /// </summary>
        private void DellActiveRect()
        {
            this.RectModeInfo.ActiveRectNo = this.Ii.OCRRectList.RemoveActive(this.RectModeInfo.ActiveRectNo);
            this.DrawOCRRect();
        }

        /// <summary>
        /// Switches between image editing and OCR-region mode. Entering OCR mode puts the selection
        /// layer over the shown region overlay; leaving hides the overlay and puts the selection
        /// layer straight on the picture. The button icon, tooltip and Edit menu switch with it. In
        /// any other mode the click does nothing.
        /// </summary>
        private void BtnChangeRectMode_Click(object sender, EventArgs e)
        {
            switch (this.RectModeInfo.RectMode)
            {
                case RectMode.Edit:
                case RectMode.Eraser:
                    this.PicImageRect.Refresh();
                    this.ClearRect();
                    this.RectModeInfo.RectMode = RectMode.OCRRect;
                    this.DrawOCRRect();
                    if(this.BtnChangeRectMode.Image != null)
                    {
                        this.BtnChangeRectMode.Image.Dispose();
                    }
                    this.BtnChangeRectMode.Image = Properties.Resources.icon_ocrrect;
                    this.ToTips.SetToolTip(this.BtnChangeRectMode, "編集モードにします。");
                    this.PicImageOCRRect.Visible = true;
                    PicImageRect.Parent = PicImageOCRRect;
                    this.MsEdit.DropDown = this.CmStripOCRRect;
                    break;
                case RectMode.OCRRect:
                    this.PicImageRect.Refresh();
                    this.ClearRect();
                    this.RectModeInfo.RectMode = RectMode.Edit;
                    if (this.BtnChangeRectMode.Image != null)
                    {
                        this.BtnChangeRectMode.Image.Dispose();
                    }
                    this.BtnChangeRectMode.Image = Properties.Resources.icon_edit;
                    this.ToTips.SetToolTip(this.BtnChangeRectMode, "ＯＣＲ範囲指定モードにします。");
                    this.PicImageOCRRect.Visible = false;
                    this.PicImageRect.Parent = this.PicImage;
                    this.MsEdit.DropDown = this.CmStripEdit;
                    break;
                default:
                    return;
            }
            this.SetButtonAccessibility();
        }

        /// <summary>
        /// With InsertFileName set, the text is preceded by the display name in brackets and a
        /// blank line, e.g. "[page1.png]" followed by two CRLFs.
        /// </summary>
        private void CopyTextToClipboard()
        {
            string SaveData = "";
            if (this.AppConfig.InsertFileName)
            {
                SaveData += "[" + this.Ii.DispName + "]" + "\r\n" + "\r\n";
            }
            SaveData += this.TbResult.Text;
            Clipboard.SetText(SaveData);
        }

        private void BtnTextCopy_Click(object sender, EventArgs e)
        {
            this.CopyTextToClipboard();
        }

        /// <summary>
        /// Beeps and does nothing while the search or replace window is open. Otherwise
        /// TbResult.SetAlltoBuff is called before every rule in the replace list is applied to the
        /// text.
        /// </summary>
        private void BtnReplaceAll_Click(object sender, EventArgs e)
        {
            if (this.FmReplace != null || this.FmSearch != null)
            {
                Func.Beep();
                return;
            }
            this.TbResult.SetAlltoBuff();
            TbResult.Text = Func.BatchReplace(this.TbResult.Text, this.AppConfig.RepList);
        }

        /// <summary>
        /// Opens the replace settings modally, with the same restriction while search or replace is
        /// open.
        /// </summary>
        private void BtnSettings_Click(object sender, EventArgs e)
        {
            if (this.FmReplace != null || this.FmSearch != null)
            {
                Func.Beep();
                return;
            }
            FormReplaceSettings FmRepSet = new FormReplaceSettings(this.AppConfig, this.SInfo);
            FmRepSet.ShowDialog();
            FmRepSet.Dispose();
        }

        /// <summary>
        /// Starts the tilt tool at its first step; zoom is disabled until the tool ends.
        /// </summary>
        private void BtnRotate_Click(object sender, EventArgs e)
        {
            this.PicImageRect.Refresh();
            this.RectModeInfo.RectMode = RectMode.Tilte;
            this.RectModeInfo.SubMode = SubMode.State0;
            this.TsZoomSize.Enabled = false;
            SetMouseCursor();
            this.SetButtonAccessibility();
        }

        /// <summary>
        /// Returns to rectangle selection. The eraser stamp and its Graphics on Bmp_Src are
        /// released and the tip list is disabled. CbEraser.Enabled is what Rotate, Undo and the
        /// tilt tool read as eraser-active.
        /// </summary>
        private void BtnSel_Click(object sender, EventArgs e)
        {
            this.RectModeInfo.RectMode = RectMode.Edit;
            this.RectModeInfo.SubMode = SubMode.State0;
            this.PicImageRect.Refresh();
            this.Bmp_Eraser.Dispose();
            if (Graph_Rect != null)
            {
                Graph_Rect.Dispose();
            }
            CbEraser.Enabled = false;
            SetMouseCursor();
            this.SetButtonAccessibility();
        }

        /// <summary>
        /// Enters eraser mode: Graph_Rect now draws into Bmp_Src, the stamp is built, and the tip
        /// list is enabled.
        /// </summary>
        private void BtnEraser_Click(object sender, EventArgs e)
        {
            this.PicImageRect.Refresh();
            this.RectModeInfo.RectMode = RectMode.Eraser;
            this.RectModeInfo.SubMode = SubMode.State0;
            Graph_Rect = Graphics.FromImage(Bmp_Src);
            this.CreateEraser();
            SetMouseCursor();
            CbEraser.Enabled = true;
            this.SetButtonAccessibility();
        }

        private void BtnTrim_Click(object sender, EventArgs e)
        {
            ImageTrimming();
        }

        /// <summary>
        /// The button is enabled only with a selection in edit mode, as set by
        /// SetButtonAccessibility.
        /// </summary>
        private void BtnCopy_Click(object sender, EventArgs e)
        {
            CopyToBuffer(this.SellRect.sX, this.SellRect.sY, this.SellRect.sWidth, this.SellRect.sHeight, true);
        }

        private void BtnPaste_Click(object sender, EventArgs e)
        {
            this.ImagePaste();
        }

        /// <summary>
        /// The edit menu is suppressed right after a pan or a right click that left the tilt tool,
        /// and always in tilt mode. The move state is reset either way.
        /// </summary>
        private void CmStrip_Opening(object sender, CancelEventArgs e)
        {
            if (this.RectModeInfo.Move == SubMode.State3 || this.RectModeInfo.Move == SubMode.State2 || this.RectModeInfo.RectMode == RectMode.Tilte)
            {
                e.Cancel = true;
            }
            this.RectModeInfo.Move = SubMode.State0;
        }

        /// <summary>
        /// Suppressed after a pan. Otherwise, in OCR mode, the region under the cursor becomes
        /// active if there is one, which enables Delete; reordering needs at least two regions.
        /// </summary>
        private void CmStripOCRRect_Opening(object sender, CancelEventArgs e)
        {
            if (this.RectModeInfo.Move == SubMode.State2)
            {
                e.Cancel = true;
            }
            else
            {
                if(this.RectModeInfo.RectMode == RectMode.OCRRect)
                {
                    Point Position = this.PicImage.PointToClient(Cursor.Position);
                    OCRRect rect = this.Ii.OCRRectList.CheckRectRange(Position.X, Position.Y, this.RectModeInfo.RectMode);
                    this.CmOCRRecrDel.Enabled = (rect.Rect.State != RectState.OutOfRect);
                    this.CmOCRRectOrder.Enabled = this.Ii.OCRRectList.List.Count > 1;
                    if (rect.Rect.State != RectState.OutOfRect)
                    {
                        this.RectModeInfo.ActiveRectNo = rect.Rect.RectNo;
                        this.DrawOCRRect();

                        this.RectModeInfo.SubMode = SubMode.State0;
                        this.RectModeInfo.PreActiveRectNo = this.RectModeInfo.ActiveRectNo;
                    }
                }
            }
            this.RectModeInfo.Move = SubMode.State0;
        }

        private void CmRoundL_Click(object sender, EventArgs e)
        {
            this.BtnRLeft_Click(sender, e);
        }

        private void CmRoundR_Click(object sender, EventArgs e)
        {
            this.BtnRRight_Click(sender, e);
        }

        private void CmRotate_Click(object sender, EventArgs e)
        {
            this.BtnRotate_Click(sender, e);
        }

        private void CmTrim_Click(object sender, EventArgs e)
        {
            this.BtnTrim_Click(sender, e);
        }

        private void CmCut_Click(object sender, EventArgs e)
        {
            this.BtnCut_Click(sender, e);
        }

        private void CmRectMode_Click(object sender, EventArgs e)
        {
            this.BtnSel_Click(sender, e);
        }

        private void CmEraserMode_Click(object sender, EventArgs e)
        {
            this.BtnEraser_Click(sender, e);
        }

        private void CmUndo_Click(object sender, EventArgs e)
        {
            this.Undo();
        }

        private void CmPaste_Click(object sender, EventArgs e)
        {
            this.ImagePaste();
        }

        private void CmOCRRecrDel_Click(object sender, EventArgs e)
        {
            this.DellActiveRect();
        }

        /// <summary>
        /// Toggles order mode. Entering starts from 0, so the first click assigns 1, and Delete is
        /// disabled; leaving resets PreActiveRectNo to 1.
        /// </summary>
        private void CmOCRRectOrder_Click(object sender, EventArgs e)
        {
            if (this.RectModeInfo.RectMode == RectMode.OCRRect)
            {
                this.RectModeInfo.PreActiveRectNo = 0;
                this.RectModeInfo.RectMode = RectMode.OCRRectOrder;
                this.CmOCRRecrDel.Enabled = false;
               
            }
            else
            {
                this.RectModeInfo.PreActiveRectNo = 1;
                this.RectModeInfo.RectMode = RectMode.OCRRect;
            }
            this.ClearRect();
            this.DrawOCRRect();
            this.SetButtonAccessibility();
        }

        /// <summary>
        /// Enables the first item, Delete, when a valid region number is active in OCR mode.
        /// </summary>
        private void MsEdit_DropDownOpened(object sender, EventArgs e)
        {
            if(this.MsEdit.DropDown == this.CmStripOCRRect &&
               this.Ii.OCRRectList.List.Count > 0 &&
               this.RectModeInfo.ActiveRectNo > 0 && 
               this.RectModeInfo.ActiveRectNo <= this.Ii.OCRRectList.List.Count &&
               this.RectModeInfo.RectMode == RectMode.OCRRect)
            {
                this.MsEdit.DropDown.Items[0].Enabled = true;
            }
        }

        private void MenuExcute_Click(object sender, EventArgs e)
        {
            this.BtnExecute_Click(sender, e);
        }

        private void MenuReplaceSetting_Click(object sender, EventArgs e)
        {
            this.BtnSettings_Click(sender, e);
        }

        private void MenuClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The search and replace windows exclude each other. Selected text seeds the search; a
        /// second click while the window is open only updates SearchText.
        /// </summary>
        private void BtnFind_Click(object sender, EventArgs e)
        {
            if (this.FmReplace != null)
            {
                Func.Beep();
                return;
            }
            if (this.TbResult.SelectionLength > 0)
            {
                this.SInfo.SearchText = this.TbResult.SelectedText;
            }
            else
            {
                this.SInfo.SearchText = "";
            }
            if (this.FmSearch == null)
            {
                this.FmSearch = new FormSearch(SInfo);
                this.FmSearch.SearchEvent += new FormSearch.SearchEventHandler(this.CallBackSearch);                
                FmSearch.Show(this);
            }
        }

        /// <summary>
        /// Same rules as search, for the replace window.
        /// </summary>
        private void BtnReplace_Click(object sender, EventArgs e)
        {
            if (this.FmSearch != null)
            {
                Func.Beep();
                return;
            }
            if (this.TbResult.SelectionLength > 0)
            {
                this.SInfo.SearchText = this.TbResult.SelectedText;
            }
            else
            {
                this.SInfo.SearchText = "";
            }
            if (this.FmReplace == null)
            {
                this.FmReplace = new FormReplace(SInfo);
                this.FmReplace.ReplaceEvent += new FormReplace.ReplaceEventHandler(this.CallBackReplace);
                this.FmReplace.Show(this);
            }
        }

        /// <summary>
        /// Searches from one character after the caret going forward, or one before it going
        /// backward; a start that passes either end wraps to the other. Plain or regex search is
        /// used, with optional case folding. A match is selected and scrolled into view; otherwise
        /// a beep. A SearchInfo with Closed set means the window was closed, and only the reference
        /// is cleared.
        /// </summary>
        private void SearchText(SearchInfo si)
        {
            if(si.Closed)
            {
                si.Closed = false;
                FmSearch = null;
                return;
            }

            Match m = null;
            if (si.SearchText == null)
            {
                return;
            }
            if (si.SearchText.Length == 0)
            {
                return;
            }

            int tmpPos = this.TbResult.SelectionStart;
            if(si.Distination)
            {
                tmpPos++;
                if(tmpPos > this.TbResult.Text.Length)
                {
                    tmpPos = 0x00;
                }
            }
            else
            {
                tmpPos--;
                if (tmpPos < 0x00)
                {
                    tmpPos = this.TbResult.Text.Length;
                }
            }

            StringComparison Option;
            RegexOptions RegOption;
            if (!SInfo.IgnoreCase)
            {
                Option = StringComparison.Ordinal;
                RegOption = RegexOptions.None;
            }
            else
            {
                Option = StringComparison.CurrentCultureIgnoreCase;
                RegOption = RegexOptions.IgnoreCase;
            }

            if (si.Distination)
            {
                if (!si.RegularExpression)
                {
                    tmpPos = this.TbResult.Text.IndexOf(si.SearchText, tmpPos, Option);
                }
                else
                {
                    Regex re = new Regex(si.SearchText, RegOption);

                    m = re.Match(this.TbResult.Text, tmpPos);
                    if (m.Success)
                    {
                        tmpPos = m.Index;
                    }
                    else
                    {
                        tmpPos = -1;
                    }
                }
            }
            else
            {
                if (!si.RegularExpression)
                {
                    tmpPos = this.TbResult.Text.LastIndexOf(si.SearchText, tmpPos, Option);
                }
                else
                {
                    Regex r = new Regex(si.SearchText, RegexOptions.RightToLeft | RegOption);

                    m = r.Match(this.TbResult.Text, tmpPos);
                    if (m.Success)
                    {
                        tmpPos = m.Index;
                    }
                    else
                    {
                        tmpPos = -1;
                    }
                }
            }

            if (tmpPos >= 0)
            {
                this.TbResult.SelectionStart = tmpPos;
                if (si.RegularExpression)
                {
                    // A regex match can differ in length from the pattern, so the match's own
                    // length is selected.
                    this.TbResult.SelectionLength = m.Value.Length;
                }
                else
                {
                    this.TbResult.SelectionLength = si.SearchText.Length;
                }
                this.TbResult.Focus();
                this.TbResult.ScrollToCaret();
            }
            else
            {
                Func.Beep();
            }
        }

        /// <summary>
        /// Replaces matches one at a time from the chosen start, asking through FmConfirm per match
        /// while Confirm is set. Word wrap and end-of-line marks are off during the loop and
        /// restored after. Each Replace* call returns where to search next, or -1 to stop. An
        /// answer that replaces all clears Confirm for the rest of the run, and the stored setting
        /// is restored at the end.
        /// </summary>
        private void ReplaceText(SearchInfo si)
        {
            if(si.Closed)
            {
                si.Closed = false;
                FmReplace = null;
                return;
            }
            if (si.SearchText == null)
            {
                return;
            }
            if (si.SearchText.Length == 0)
            {
                return;
            }

            int tmpPos;
            // Start position and direction come from the chosen mode; unknown values act like
            // top-to-bottom.
            switch(si.ReplaceStartPos)
            {
                case SearchInfo.ReplaceStartPositionMode.CurrentToButtom:
                    tmpPos = this.TbResult.SelectionStart;
                    si.Distination = true;
                    break;
                case SearchInfo.ReplaceStartPositionMode.CurrentToTop:
                    tmpPos = this.TbResult.SelectionStart;
                    si.Distination = false;
                    break;
                case SearchInfo.ReplaceStartPositionMode.TopToButtom:
                    tmpPos = 0x00;
                    si.Distination = true;
                    break;
                default:
                    tmpPos = 0x00;
                    si.Distination = true;
                    break;
            }
            StringComparison Option;
            RegexOptions RegOption;
            if (!si.IgnoreCase)
            {
                Option = StringComparison.Ordinal;
                RegOption = RegexOptions.None;
            }
            else
            {
                Option = StringComparison.CurrentCultureIgnoreCase;
                RegOption = RegexOptions.IgnoreCase;
            }

            bool Confirm = this.SInfo.Confirm;
            FmConfirm = new FormReplaceConfirm();
            // The confirmation dialog is centred over this window.
            FmConfirm.Location = new Point(Width / 2 + Location.X - FmConfirm.Width / 2, Height / 2 + Location.Y - FmConfirm.Height / 2);

            this.TbResult.SetAlltoBuff();
            TbResult.WordWrap = false;
            ReplaceStop = false;
            
            // Without confirmation, the timer asks every 10 seconds (10000 ms) whether to stop.
            if (!Confirm)
            {
                ReplaceTimer = new System.Timers.Timer();
                ReplaceTimer.Interval = 10000;
                ReplaceTimer.Elapsed += new ElapsedEventHandler(ReplaceTimer_Tick);
                ReplaceTimer.Start();
            }
            while (tmpPos >= 0)
            {
                if (!this.SInfo.Confirm)
                {
                    TbResult.ShowEOL = false;
                }
                if (si.RegularExpression)
                {
                    tmpPos = ReplaceRegularExpression(si, tmpPos, RegOption);
                }
                else
                {
                    tmpPos = ReplaceNormal(si, tmpPos, Option);
                }
                if (ReplaceStop)
                {
                    break;
                }
            }
            this.SInfo.Confirm = Confirm;
            if (ReplaceTimer != null) ReplaceTimer.Dispose();
            TbResult.WordWrap = true;
            TbResult.ShowEOL = this.AppConfig.ShowEOL;
            TbResult.SelectionLength = 0;

            if (FmConfirm != null) FmConfirm.Dispose();
        }

        /// <summary>
        /// The timer is paused while the question is open; No restarts it for another 10 seconds.
        /// </summary>
        private void ReplaceTimer_Tick(object sender, EventArgs e)
        {
            ReplaceTimer.Enabled = false;
            if (Func.MessageBoxEx("置換に時間がかかっています。\r\n" +
                               "\r\n" +
                               "置換を中止しますか？", "確認",
                               MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question
                               ) == DialogResult.Yes)
            {
                ReplaceStop = true;
            }
            else
            {
                ReplaceStop = false;
                ReplaceTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Finds one plain-text occurrence from SearchPos in the current direction, optionally
        /// confirms it, replaces it, and returns where the next search starts. Forward, that is
        /// after the inserted text; backward, one before the match. It returns -1 when nothing is
        /// found, the end is passed, or the user cancels.
        /// </summary>
        private int ReplaceNormal(SearchInfo si, int SearchPos, StringComparison Option)
        {
            if (si.Distination)
            {
                SearchPos = this.TbResult.Text.IndexOf(si.SearchText, SearchPos, Option);
            }
            else
            {
                SearchPos = this.TbResult.Text.LastIndexOf(si.SearchText, SearchPos, Option);
            }

            if (SearchPos >= 0)
            {
                DialogResult dr = DialogResult.Yes;
                if (si.Confirm)
                {
                    this.TbResult.SelectionStart = SearchPos;
                    this.TbResult.SelectionLength = si.SearchText.Length;
                    this.TbResult.Focus();
                    this.TbResult.ScrollToCaret();
                    this.TbResult.WordWrap = true;
                    dr = FmConfirm.ShowDialog();
                    this.TbResult.WordWrap = false;
                }

                // Yes replaces this occurrence; OK replaces it and every further one without
                // asking; No skips it; Cancel stops.
                switch (dr)
                {
                    case DialogResult.Yes:
                    case DialogResult.OK:
                        StringBuilder sbTmp = new StringBuilder(this.TbResult.Text);
                        // Only this occurrence is replaced, also when its case differs from SearchText.
                        sbTmp.Remove(SearchPos, si.SearchText.Length).Insert(SearchPos, si.ReplaceText);
                        TbResult.Text = sbTmp.ToString();
                        if (si.Distination)
                        {
                            // Example: "cat" at 10 replaced by "dog" continues at 13.
                            SearchPos = SearchPos + si.ReplaceText.Length;
                            if (SearchPos > this.TbResult.Text.Length)
                            {
                                SearchPos = -1;
                            }
                        }
                        else
                        {
                            SearchPos--;
                        }
                        if (dr == DialogResult.OK)
                        {
                            si.Confirm = false;
                        }
                        break;
                    case DialogResult.No:
                        if (si.Distination)
                        {
                            // A skipped occurrence resumes the search right after it.
                            SearchPos = SearchPos + si.SearchText.Length;
                            if (SearchPos > this.TbResult.Text.Length)
                            {
                                SearchPos = -1;
                            }                                
                        }
                        else
                        {
                            SearchPos--;
                        }
                        break;
                    case DialogResult.Cancel:
                        SearchPos = -1;
                        break;
                }
            }
            return SearchPos;
        }

        /// <summary>
        /// Same contract as ReplaceNormal, for a regular expression. The replacement is unescaped
        /// first, so sequences such as \n and \t in it become real characters. Replacement goes
        /// through Regex.Replace limited to one match at SearchPos, so group references such as $1
        /// are expanded.
        /// </summary>
        private int ReplaceRegularExpression(SearchInfo si, int SearchPos, RegexOptions RegOption)
        {
            Regex r;
            Match m;

            string Pattern = si.SearchText;
            string ReplaceText = Regex.Unescape(si.ReplaceText);

            // Length before replacing; the difference after replacing gives how far the text grew
            // or shrank.
            int RCount = TbResult.Text.Length;

            if (si.Distination)
            {
                r = new Regex(Pattern, RegOption);
            }
            else
            {
                r = new Regex(Pattern, (RegexOptions.RightToLeft | RegOption));
            }
            m = r.Match(TbResult.Text, SearchPos);
            if (m.Success)
            {
                SearchPos = m.Index;
                DialogResult dr = DialogResult.Yes;
                if (si.Confirm)
                {
                    TbResult.SelectionStart = m.Index;
                    TbResult.SelectionLength = m.Value.Length;
                    TbResult.Focus();
                    TbResult.ScrollToCaret();
                    TbResult.WordWrap = true;
                    dr = FmConfirm.ShowDialog();
                    TbResult.WordWrap = false;
                }

                // A right-to-left Replace with a start position scans leftward from it, so the
                // start is moved to the end of the match to include it.
                if (!si.Distination)
                {
                    SearchPos = SearchPos + m.Value.Length;
                }

                switch (dr)
                {
                    case DialogResult.Yes:
                    case DialogResult.OK:
                        this.TbResult.Text = r.Replace(this.TbResult.Text, ReplaceText, 1, SearchPos);
                        int IncrCount = TbResult.Text.Length - RCount;
                        if (si.Distination)
                        {
                            // Forward search continues right after the inserted text. "ab" at 4
                            // replaced by "xyz" ends at 7, so the next search starts at 7; after an
                            // empty match one further, so the same place is not matched again.
                            SearchPos = SearchPos + m.Value.Length + IncrCount;
                            if (m.Value.Length == 0)
                            {
                                SearchPos++;
                            }
                            if (SearchPos > this.TbResult.Text.Length)
                            {
                                SearchPos = -1;
                            }
                        }
                        else
                        {
                            // Backward: the next search starts at the match's start and scans left
                            // from there.
                            SearchPos = m.Index;
                        }
                        if (dr == DialogResult.OK)
                        {
                            si.Confirm = false;
                        }
                        break;
                    case DialogResult.No:
                        if (si.Distination)
                        {
                            SearchPos = SearchPos + m.Value.Length;
                            if (SearchPos > this.TbResult.Text.Length)
                            {
                                SearchPos = -1;
                            }
                        }
                        else
                        {
                            SearchPos = m.Index;
                        }
                        break;
                    case DialogResult.Cancel:
                        SearchPos = -1;
                        break;
                }
            }
            else
            {
                SearchPos = -1;
            }
            return SearchPos;
        }

        /// <summary>
        /// Raised by the search window; runs the search with its settings.
        /// </summary>
        private void CallBackSearch(SearchEventArgs e)
        {
            SearchText(e.SeachInfo);
        }

        /// <summary>
        /// Raised by the replace window; runs the replace with its settings.
        /// </summary>
        private void CallBackReplace(SearchEventArgs e)
        {
            ReplaceText(e.SeachInfo);
        }

        /// <summary>
        /// F3 repeats the last search forward, Shift+F3 backward; an open search window is disposed
        /// first.
        /// </summary>
        private void TbResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                if (FmSearch != null) FmSearch.Dispose();
                SInfo.Distination = !e.Shift;
                this.SearchText(SInfo);
            }
        }

        private void CmStripText_Opening(object sender, CancelEventArgs e)
        {
            //if its context menu is opened from text box the copy and cut menu will be disabale when no selectedtext
            CmTextCopy.Enabled = CmTextCut.Enabled = TbResult.SelectionLength > 0;
            //modify paste menu if there is not text in clipboard
            CmTextPaste.Enabled = Func.CheckClipboad() == ClipboardSort.Text;
            //modify Undo and Redo
            CmTextUndo.Enabled = TbResult.Undoable;
            CmTextRedo.Enabled = TbResult.Redoable;
        }

        private void CmTextUndo_Click(object sender, EventArgs e)
        {
            TbResult.Undo();
        }

        private void CmTextRedo_Click(object sender, EventArgs e)
        {
            TbResult.Redo();
        }

        private void CmTextPaste_Click(object sender, EventArgs e)
        {
            TbResult.Paste();
        }

        private void CmTextCopy_Click(object sender, EventArgs e)
        {
            if (TbResult.SelectionLength > 0)//just in case if there is not selected text
                Clipboard.SetText(TbResult.SelectedText);
        }

        private void CmTextCut_Click(object sender, EventArgs e)
        {
            TbResult.Cut();
        }

        private void CmTextSelectAll_Click(object sender, EventArgs e)
        {
            TbResult.SelectAll();
        }

        private void TsHelp_Click(object sender, EventArgs e)
        {
            // ヘルプページを開く
            System.Diagnostics.Process.Start("https://help.example/GoDriveOCR/");
        }

        /// <summary>
        /// Pulls the window back onto a screen when a resize leaves it off every screen.
        /// </summary>
        private void FormImageViewer_SizeChanged(object sender, EventArgs e)
        {
            if (!Func.IsOnScreen(this))
            {
                Func.SetWindowOnScreen(this);
            }
        }

        private void TbResult_MouseEnter(object sender, EventArgs e)
        {
            this.PnResult.BackColor = Color.Blue;
        }

        private void TbResult_MouseLeave(object sender, EventArgs e)
        {
            this.PnResult.BackColor = Color.DarkGray;
        }

        /// <summary>
        /// Toggles batch replace and shows the state in the status bar, black for on and red for
        /// off. ExecuteOCR reads the check to decide whether to apply the replace list; the
        /// status-bar button shares this handler.
        /// </summary>
        private void TsBatchReplace_Click(object sender, EventArgs e)
        {
            this.TsBatchReplace.Checked = !this.TsBatchReplace.Checked;
            if (this.TsBatchReplace.Checked)
            {
                this.TsBatchReplaceMode.Text = "一括置換オン";
                this.TsBatchReplaceMode.ForeColor = Color.Black;
            }
            else
            {
                this.TsBatchReplaceMode.Text = "一括置換オフ";
                this.TsBatchReplaceMode.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Copies the chosen font into the settings and the text box. An exception from the dialog
        /// is reported as only TrueType fonts being allowed.
        /// </summary>
        private void TsFont_Click(object sender, EventArgs e)
        {
            try
            {
                this.FontDialogText.Font = this.AppConfig.TextInfo.Font;
                if (this.FontDialogText.ShowDialog() == DialogResult.OK)
                {
                    this.AppConfig.TextInfo.Font = new Font(this.FontDialogText.Font.Name,
                                                            this.FontDialogText.Font.Size,
                                                            this.FontDialogText.Font.Style);
                    this.TbResult.Font = this.AppConfig.TextInfo.Font;
                }
            }
            catch
            {
                Func.MessageBoxEx("TrueTypeフォントのみ設定出来ます。", "フォントエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Toggles end-of-line marks in the text box and stores the choice in the settings.
        /// </summary>
        private void TsShowEOL_Click(object sender, EventArgs e)
        {
            this.TsShowEOL.Checked = !this.TsShowEOL.Checked;
            this.TbResult.ShowEOL = this.AppConfig.ShowEOL = this.TsShowEOL.Checked;
        }

        private void CmCloseE_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CmCloseO_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Both menu items call the same toggle, so either one switches to the other mode.
        /// </summary>
        private void CmModeEdit_Click(object sender, EventArgs e)
        {
            this.BtnChangeRectMode_Click(null, null);
        }

        private void CmModeOCR_Click(object sender, EventArgs e)
        {
            this.BtnChangeRectMode_Click(null, null);
        }

        /// <summary>
        /// Disposes the designer components along with the form.
        /// </summary>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImageViewer));
            this.TsLanguage = new System.Windows.Forms.ToolStripDropDownButton();
            this.StStrip = new System.Windows.Forms.StatusStrip();
            this.TsFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this.TsSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.TsPos = new System.Windows.Forms.ToolStripStatusLabel();
            this.TsZoomSize = new System.Windows.Forms.ToolStripDropDownButton();
            this.TsSeparator = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.TsBatchReplaceMode = new System.Windows.Forms.ToolStripSplitButton();
            this.TsMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.TsProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.ToTips = new System.Windows.Forms.ToolTip(this.components);
            this.CmStripEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CmUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.CmRoundL = new System.Windows.Forms.ToolStripMenuItem();
            this.CmRoundR = new System.Windows.Forms.ToolStripMenuItem();
            this.CmRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.CmTrim = new System.Windows.Forms.ToolStripMenuItem();
            this.CmCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.CmPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.CmCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.CmRectMode = new System.Windows.Forms.ToolStripMenuItem();
            this.CmEraserMode = new System.Windows.Forms.ToolStripMenuItem();
            this.MStrip = new System.Windows.Forms.MenuStrip();
            this.MsFile = new System.Windows.Forms.ToolStripMenuItem();
            this.TsExcute = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.TsClose = new System.Windows.Forms.ToolStripMenuItem();
            this.MsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MsView = new System.Windows.Forms.ToolStripMenuItem();
            this.TsFont = new System.Windows.Forms.ToolStripMenuItem();
            this.TsShowEOL = new System.Windows.Forms.ToolStripMenuItem();
            this.MsConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.TsBatchReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.TsOCRLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.TsReplaceSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.MsHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.TsHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.PnMain = new System.Windows.Forms.Panel();
            this.PnClosingLine = new System.Windows.Forms.Panel();
            this.PnPictureBox = new System.Windows.Forms.Panel();
            this.PdfViewer = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.PicImageRect = new System.Windows.Forms.PictureBox();
            this.PicImageOCRRect = new System.Windows.Forms.PictureBox();
            this.PicImage = new System.Windows.Forms.PictureBox();
            this.SplitterMain = new System.Windows.Forms.Splitter();
            this.PnResult = new System.Windows.Forms.Panel();
            this.CmStripText = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CmTextUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.CmTextRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.CmTextPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.CmTextCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.CmTextCut = new System.Windows.Forms.ToolStripMenuItem();
            this.CmTextSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.CbEraser = new System.Windows.Forms.ComboBox();
            this.BtnExecute = new System.Windows.Forms.Button();
            this.PnHeader = new System.Windows.Forms.Panel();
            this.BtnReplace = new System.Windows.Forms.Button();
            this.BtnFind = new System.Windows.Forms.Button();
            this.PnSellEraser = new System.Windows.Forms.Panel();
            this.BtnSel = new System.Windows.Forms.Button();
            this.BtnEraser = new System.Windows.Forms.Button();
            this.BtnChangeRectMode = new System.Windows.Forms.Button();
            this.BtnPaste = new System.Windows.Forms.Button();
            this.BtnCopy = new System.Windows.Forms.Button();
            this.BtnSettings = new System.Windows.Forms.Button();
            this.BtnTextCopy = new System.Windows.Forms.Button();
            this.BtnReplaceAll = new System.Windows.Forms.Button();
            this.BtnRotate = new System.Windows.Forms.Button();
            this.BtnRRight = new System.Windows.Forms.Button();
            this.BtnUndo = new System.Windows.Forms.Button();
            this.BtnRLeft = new System.Windows.Forms.Button();
            this.BtnCut = new System.Windows.Forms.Button();
            this.BtnTrim = new System.Windows.Forms.Button();
            this.CmStripOCRRect = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CmOCRRecrDel = new System.Windows.Forms.ToolStripMenuItem();
            this.CmOCRRectOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.FontDialogText = new System.Windows.Forms.FontDialog();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.CmModeEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.CmModeOCR = new System.Windows.Forms.ToolStripMenuItem();
            this.CmCloseO = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.CmCloseE = new System.Windows.Forms.ToolStripMenuItem();
            this.TbResult = new GoDriveOCR.TextBoxEx();
            this.StStrip.SuspendLayout();
            this.CmStripEdit.SuspendLayout();
            this.MStrip.SuspendLayout();
            this.PnMain.SuspendLayout();
            this.PnClosingLine.SuspendLayout();
            this.PnPictureBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PdfViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicImageRect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicImageOCRRect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicImage)).BeginInit();
            this.PnResult.SuspendLayout();
            this.CmStripText.SuspendLayout();
            this.PnHeader.SuspendLayout();
            this.PnSellEraser.SuspendLayout();
            this.CmStripOCRRect.SuspendLayout();
            this.SuspendLayout();
            // 
            // TsLanguage
            // 
            this.TsLanguage.AutoToolTip = false;
            this.TsLanguage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TsLanguage.Image = ((System.Drawing.Image)(resources.GetObject("TsLanguage.Image")));
            this.TsLanguage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsLanguage.Name = "TsLanguage";
            this.TsLanguage.Size = new System.Drawing.Size(72, 22);
            this.TsLanguage.Text = "Language";
            // 
            // StStrip
            // 
            this.StStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsFileName,
            this.TsSize,
            this.TsPos,
            this.TsZoomSize,
            this.TsSeparator,
            this.TsLanguage,
            this.toolStripStatusLabel1,
            this.TsBatchReplaceMode,
            this.TsMessage,
            this.TsProgressBar});
            this.StStrip.Location = new System.Drawing.Point(0, 524);
            this.StStrip.Name = "StStrip";
            this.StStrip.ShowItemToolTips = true;
            this.StStrip.Size = new System.Drawing.Size(1031, 24);
            this.StStrip.TabIndex = 3;
            this.StStrip.Text = "statusStrip1";
            // 
            // TsFileName
            // 
            this.TsFileName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.TsFileName.Name = "TsFileName";
            this.TsFileName.Size = new System.Drawing.Size(60, 19);
            this.TsFileName.Text = "FileName";
            // 
            // TsSize
            // 
            this.TsSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.TsSize.Name = "TsSize";
            this.TsSize.Size = new System.Drawing.Size(31, 19);
            this.TsSize.Text = "Size";
            // 
            // TsPos
            // 
            this.TsPos.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.TsPos.Name = "TsPos";
            this.TsPos.Size = new System.Drawing.Size(30, 19);
            this.TsPos.Text = "Pos";
            // 
            // TsZoomSize
            // 
            this.TsZoomSize.AutoToolTip = false;
            this.TsZoomSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TsZoomSize.Image = ((System.Drawing.Image)(resources.GetObject("TsZoomSize.Image")));
            this.TsZoomSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsZoomSize.Name = "TsZoomSize";
            this.TsZoomSize.Size = new System.Drawing.Size(51, 22);
            this.TsZoomSize.Text = "Zoom";
            // 
            // TsSeparator
            // 
            this.TsSeparator.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.TsSeparator.Name = "TsSeparator";
            this.TsSeparator.Size = new System.Drawing.Size(4, 19);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(4, 19);
            // 
            // TsBatchReplaceMode
            // 
            this.TsBatchReplaceMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TsBatchReplaceMode.DropDownButtonWidth = 0;
            this.TsBatchReplaceMode.Image = ((System.Drawing.Image)(resources.GetObject("TsBatchReplaceMode.Image")));
            this.TsBatchReplaceMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TsBatchReplaceMode.Name = "TsBatchReplaceMode";
            this.TsBatchReplaceMode.Size = new System.Drawing.Size(78, 22);
            this.TsBatchReplaceMode.Text = "一括置換オン";
            this.TsBatchReplaceMode.Click += new System.EventHandler(this.TsBatchReplace_Click);
            // 
            // TsMessage
            // 
            this.TsMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.TsMessage.Name = "TsMessage";
            this.TsMessage.Size = new System.Drawing.Size(57, 19);
            this.TsMessage.Text = "Message";
            // 
            // TsProgressBar
            // 
            this.TsProgressBar.Name = "TsProgressBar";
            this.TsProgressBar.Size = new System.Drawing.Size(150, 18);
            // 
            // ToTips
            // 
            this.ToTips.AutomaticDelay = 500;
            this.ToTips.ShowAlways = true;
            // 
            // CmStripEdit
            // 
            this.CmStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CmUndo,
            this.toolStripMenuItem4,
            this.CmRoundL,
            this.CmRoundR,
            this.CmRotate,
            this.CmTrim,
            this.CmCopy,
            this.CmPaste,
            this.CmCut,
            this.toolStripMenuItem5,
            this.CmRectMode,
            this.CmEraserMode,
            this.toolStripMenuItem6,
            this.CmModeOCR,
            this.CmCloseE});
            this.CmStripEdit.Name = "CmStrip";
            this.CmStripEdit.Size = new System.Drawing.Size(188, 308);
            this.CmStripEdit.Opening += new System.ComponentModel.CancelEventHandler(this.CmStrip_Opening);
            // 
            // CmUndo
            // 
            this.CmUndo.Image = global::GoDriveOCR.Properties.Resources.icon_undo;
            this.CmUndo.Name = "CmUndo";
            this.CmUndo.Size = new System.Drawing.Size(187, 22);
            this.CmUndo.Text = "一つ前に戻る(&U)";
            this.CmUndo.Click += new System.EventHandler(this.CmUndo_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(184, 6);
            // 
            // CmRoundL
            // 
            this.CmRoundL.Image = global::GoDriveOCR.Properties.Resources.icon_left;
            this.CmRoundL.Name = "CmRoundL";
            this.CmRoundL.Size = new System.Drawing.Size(187, 22);
            this.CmRoundL.Text = "左９０度回転(&L)";
            this.CmRoundL.Click += new System.EventHandler(this.CmRoundL_Click);
            // 
            // CmRoundR
            // 
            this.CmRoundR.Image = global::GoDriveOCR.Properties.Resources.icon_right;
            this.CmRoundR.Name = "CmRoundR";
            this.CmRoundR.Size = new System.Drawing.Size(187, 22);
            this.CmRoundR.Text = "右９０度回転(&R)";
            this.CmRoundR.Click += new System.EventHandler(this.CmRoundR_Click);
            // 
            // CmRotate
            // 
            this.CmRotate.Image = global::GoDriveOCR.Properties.Resources.icon_rotate;
            this.CmRotate.Name = "CmRotate";
            this.CmRotate.Size = new System.Drawing.Size(187, 22);
            this.CmRotate.Text = "傾き補正(&K)";
            this.CmRotate.Click += new System.EventHandler(this.CmRotate_Click);
            // 
            // CmTrim
            // 
            this.CmTrim.Image = global::GoDriveOCR.Properties.Resources.icon_triming;
            this.CmTrim.Name = "CmTrim";
            this.CmTrim.Size = new System.Drawing.Size(187, 22);
            this.CmTrim.Text = "トリミング(&T)";
            this.CmTrim.Click += new System.EventHandler(this.CmTrim_Click);
            // 
            // CmCopy
            // 
            this.CmCopy.Image = global::GoDriveOCR.Properties.Resources.icon_clipboard;
            this.CmCopy.Name = "CmCopy";
            this.CmCopy.Size = new System.Drawing.Size(187, 22);
            this.CmCopy.Text = "コピー(&C)";
            this.CmCopy.Click += new System.EventHandler(this.CmCopy_Click);
            // 
            // CmPaste
            // 
            this.CmPaste.Image = global::GoDriveOCR.Properties.Resources.icon_copy;
            this.CmPaste.Name = "CmPaste";
            this.CmPaste.Size = new System.Drawing.Size(187, 22);
            this.CmPaste.Text = "貼り付け(&V)";
            this.CmPaste.Click += new System.EventHandler(this.CmPaste_Click);
            // 
            // CmCut
            // 
            this.CmCut.Image = global::GoDriveOCR.Properties.Resources.icon_cut;
            this.CmCut.Name = "CmCut";
            this.CmCut.Size = new System.Drawing.Size(187, 22);
            this.CmCut.Text = "切り取り(&C)";
            this.CmCut.Click += new System.EventHandler(this.CmCut_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(184, 6);
            // 
            // CmRectMode
            // 
            this.CmRectMode.Image = global::GoDriveOCR.Properties.Resources.icon_square;
            this.CmRectMode.Name = "CmRectMode";
            this.CmRectMode.Size = new System.Drawing.Size(187, 22);
            this.CmRectMode.Text = "矩形選択モード(&A)";
            this.CmRectMode.Click += new System.EventHandler(this.CmRectMode_Click);
            // 
            // CmEraserMode
            // 
            this.CmEraserMode.Image = global::GoDriveOCR.Properties.Resources.icon_eraser;
            this.CmEraserMode.Name = "CmEraserMode";
            this.CmEraserMode.Size = new System.Drawing.Size(187, 22);
            this.CmEraserMode.Text = "消しゴムツール(&E)";
            this.CmEraserMode.Click += new System.EventHandler(this.CmEraserMode_Click);
            // 
            // MStrip
            // 
            this.MStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.MStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MsFile,
            this.MsEdit,
            this.MsView,
            this.MsConfig,
            this.MsHelp});
            this.MStrip.Location = new System.Drawing.Point(0, 0);
            this.MStrip.Name = "MStrip";
            this.MStrip.Size = new System.Drawing.Size(1031, 24);
            this.MStrip.TabIndex = 0;
            this.MStrip.Text = "menuStrip1";
            // 
            // MsFile
            // 
            this.MsFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsExcute,
            this.toolStripMenuItem1,
            this.TsClose});
            this.MsFile.Name = "MsFile";
            this.MsFile.Size = new System.Drawing.Size(67, 20);
            this.MsFile.Text = "ファイル(&F)";
            // 
            // TsExcute
            // 
            this.TsExcute.Name = "TsExcute";
            this.TsExcute.Size = new System.Drawing.Size(139, 22);
            this.TsExcute.Text = "認識実行(&O)";
            this.TsExcute.Click += new System.EventHandler(this.MenuExcute_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(136, 6);
            // 
            // TsClose
            // 
            this.TsClose.Name = "TsClose";
            this.TsClose.Size = new System.Drawing.Size(139, 22);
            this.TsClose.Text = "閉じる(&C)";
            this.TsClose.Click += new System.EventHandler(this.MenuClose_Click);
            // 
            // MsEdit
            // 
            this.MsEdit.Name = "MsEdit";
            this.MsEdit.Size = new System.Drawing.Size(57, 20);
            this.MsEdit.Text = "編集(&E)";
            this.MsEdit.DropDownOpened += new System.EventHandler(this.MsEdit_DropDownOpened);
            // 
            // MsView
            // 
            this.MsView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsFont,
            this.TsShowEOL});
            this.MsView.Name = "MsView";
            this.MsView.Size = new System.Drawing.Size(58, 20);
            this.MsView.Text = "表示(&V)";
            // 
            // TsFont
            // 
            this.TsFont.Name = "TsFont";
            this.TsFont.Size = new System.Drawing.Size(171, 22);
            this.TsFont.Text = "フォント(&F)";
            this.TsFont.Click += new System.EventHandler(this.TsFont_Click);
            // 
            // TsShowEOL
            // 
            this.TsShowEOL.Name = "TsShowEOL";
            this.TsShowEOL.Size = new System.Drawing.Size(171, 22);
            this.TsShowEOL.Text = "改行マークを表示(&E)";
            this.TsShowEOL.Click += new System.EventHandler(this.TsShowEOL_Click);
            // 
            // MsConfig
            // 
            this.MsConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsBatchReplace,
            this.TsOCRLanguage,
            this.TsReplaceSetting});
            this.MsConfig.Name = "MsConfig";
            this.MsConfig.Size = new System.Drawing.Size(57, 20);
            this.MsConfig.Text = "設定(&S)";
            // 
            // TsBatchReplace
            // 
            this.TsBatchReplace.Name = "TsBatchReplace";
            this.TsBatchReplace.Size = new System.Drawing.Size(157, 22);
            this.TsBatchReplace.Text = "一括置換オン(&B)";
            this.TsBatchReplace.Click += new System.EventHandler(this.TsBatchReplace_Click);
            // 
            // TsOCRLanguage
            // 
            this.TsOCRLanguage.Name = "TsOCRLanguage";
            this.TsOCRLanguage.Size = new System.Drawing.Size(157, 22);
            this.TsOCRLanguage.Text = "言語(&L)";
            // 
            // TsReplaceSetting
            // 
            this.TsReplaceSetting.Image = global::GoDriveOCR.Properties.Resources.icon_settings;
            this.TsReplaceSetting.Name = "TsReplaceSetting";
            this.TsReplaceSetting.Size = new System.Drawing.Size(157, 22);
            this.TsReplaceSetting.Text = "一括置換設定(&I)";
            this.TsReplaceSetting.Click += new System.EventHandler(this.MenuReplaceSetting_Click);
            // 
            // MsHelp
            // 
            this.MsHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsHelp});
            this.MsHelp.Name = "MsHelp";
            this.MsHelp.Size = new System.Drawing.Size(65, 20);
            this.MsHelp.Text = "ヘルプ(&H)";
            // 
            // TsHelp
            // 
            this.TsHelp.Name = "TsHelp";
            this.TsHelp.Size = new System.Drawing.Size(120, 22);
            this.TsHelp.Text = "ヘルプ(&H)";
            this.TsHelp.Click += new System.EventHandler(this.TsHelp_Click);
            // 
            // PnMain
            // 
            this.PnMain.Controls.Add(this.PnClosingLine);
            this.PnMain.Controls.Add(this.SplitterMain);
            this.PnMain.Controls.Add(this.PnResult);
            this.PnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnMain.Location = new System.Drawing.Point(0, 79);
            this.PnMain.Name = "PnMain";
            this.PnMain.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.PnMain.Size = new System.Drawing.Size(1031, 445);
            this.PnMain.TabIndex = 2;
            // 
            // PnClosingLine
            // 
            this.PnClosingLine.BackColor = System.Drawing.SystemColors.Highlight;
            this.PnClosingLine.Controls.Add(this.PnPictureBox);
            this.PnClosingLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnClosingLine.ForeColor = System.Drawing.SystemColors.Highlight;
            this.PnClosingLine.Location = new System.Drawing.Point(15, 0);
            this.PnClosingLine.Name = "PnClosingLine";
            this.PnClosingLine.Padding = new System.Windows.Forms.Padding(2);
            this.PnClosingLine.Size = new System.Drawing.Size(719, 445);
            this.PnClosingLine.TabIndex = 10;
            // 
            // PnPictureBox
            // 
            this.PnPictureBox.AutoScroll = true;
            this.PnPictureBox.BackColor = System.Drawing.SystemColors.ControlDark;
            this.PnPictureBox.Controls.Add(this.PdfViewer);
            this.PnPictureBox.Controls.Add(this.PicImageRect);
            this.PnPictureBox.Controls.Add(this.PicImageOCRRect);
            this.PnPictureBox.Controls.Add(this.PicImage);
            this.PnPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnPictureBox.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.PnPictureBox.Location = new System.Drawing.Point(2, 2);
            this.PnPictureBox.Name = "PnPictureBox";
            this.PnPictureBox.Size = new System.Drawing.Size(715, 441);
            this.PnPictureBox.TabIndex = 0;
            // 
            // PdfViewer
            // 
            this.PdfViewer.AllowExternalDrop = true;
            this.PdfViewer.CreationProperties = null;
            this.PdfViewer.DefaultBackgroundColor = System.Drawing.Color.White;
            this.PdfViewer.Location = new System.Drawing.Point(48, 260);
            this.PdfViewer.Name = "PdfViewer";
            this.PdfViewer.Size = new System.Drawing.Size(152, 141);
            this.PdfViewer.TabIndex = 15;
            this.PdfViewer.Visible = false;
            this.PdfViewer.ZoomFactor = 1D;
            // 
            // PicImageRect
            // 
            this.PicImageRect.Location = new System.Drawing.Point(3, 94);
            this.PicImageRect.Name = "PicImageRect";
            this.PicImageRect.Size = new System.Drawing.Size(100, 50);
            this.PicImageRect.TabIndex = 14;
            this.PicImageRect.TabStop = false;
            // 
            // PicImageOCRRect
            // 
            this.PicImageOCRRect.Location = new System.Drawing.Point(3, 38);
            this.PicImageOCRRect.Name = "PicImageOCRRect";
            this.PicImageOCRRect.Size = new System.Drawing.Size(100, 50);
            this.PicImageOCRRect.TabIndex = 13;
            this.PicImageOCRRect.TabStop = false;
            // 
            // PicImage
            // 
            this.PicImage.BackColor = System.Drawing.SystemColors.ControlDark;
            this.PicImage.ContextMenuStrip = this.CmStripEdit;
            this.PicImage.Cursor = System.Windows.Forms.Cursors.Default;
            this.PicImage.Location = new System.Drawing.Point(140, 38);
            this.PicImage.Name = "PicImage";
            this.PicImage.Size = new System.Drawing.Size(404, 299);
            this.PicImage.TabIndex = 11;
            this.PicImage.TabStop = false;
            this.PicImage.Visible = false;
            // 
            // SplitterMain
            // 
            this.SplitterMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.SplitterMain.Location = new System.Drawing.Point(734, 0);
            this.SplitterMain.Name = "SplitterMain";
            this.SplitterMain.Size = new System.Drawing.Size(15, 445);
            this.SplitterMain.TabIndex = 7;
            this.SplitterMain.TabStop = false;
            this.SplitterMain.SplitterMoving += new System.Windows.Forms.SplitterEventHandler(this.SplitterMain_SplitterMoving);
            this.SplitterMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.SplitterMain_SplitterMoved);
            // 
            // PnResult
            // 
            this.PnResult.Controls.Add(this.TbResult);
            this.PnResult.Dock = System.Windows.Forms.DockStyle.Right;
            this.PnResult.Location = new System.Drawing.Point(749, 0);
            this.PnResult.Name = "PnResult";
            this.PnResult.Padding = new System.Windows.Forms.Padding(2);
            this.PnResult.Size = new System.Drawing.Size(267, 445);
            this.PnResult.TabIndex = 11;
            // 
            // CmStripText
            // 
            this.CmStripText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CmTextUndo,
            this.CmTextRedo,
            this.toolStripMenuItem2,
            this.CmTextPaste,
            this.CmTextCopy,
            this.CmTextCut,
            this.CmTextSelectAll});
            this.CmStripText.Name = "CmStripText";
            this.CmStripText.Size = new System.Drawing.Size(176, 142);
            this.CmStripText.Opening += new System.ComponentModel.CancelEventHandler(this.CmStripText_Opening);
            // 
            // CmTextUndo
            // 
            this.CmTextUndo.Name = "CmTextUndo";
            this.CmTextUndo.Size = new System.Drawing.Size(175, 22);
            this.CmTextUndo.Text = "やり直し(&U)";
            this.CmTextUndo.Click += new System.EventHandler(this.CmTextUndo_Click);
            // 
            // CmTextRedo
            // 
            this.CmTextRedo.Name = "CmTextRedo";
            this.CmTextRedo.Size = new System.Drawing.Size(175, 22);
            this.CmTextRedo.Text = "やり直しのやり直し(&R)";
            this.CmTextRedo.Click += new System.EventHandler(this.CmTextRedo_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(172, 6);
            // 
            // CmTextPaste
            // 
            this.CmTextPaste.Name = "CmTextPaste";
            this.CmTextPaste.Size = new System.Drawing.Size(175, 22);
            this.CmTextPaste.Text = "貼り付け(&V)";
            this.CmTextPaste.Click += new System.EventHandler(this.CmTextPaste_Click);
            // 
            // CmTextCopy
            // 
            this.CmTextCopy.Name = "CmTextCopy";
            this.CmTextCopy.Size = new System.Drawing.Size(175, 22);
            this.CmTextCopy.Text = "コピー(&C)";
            this.CmTextCopy.Click += new System.EventHandler(this.CmTextCopy_Click);
            // 
            // CmTextCut
            // 
            this.CmTextCut.Name = "CmTextCut";
            this.CmTextCut.Size = new System.Drawing.Size(175, 22);
            this.CmTextCut.Text = "切り取り(&X)";
            this.CmTextCut.Click += new System.EventHandler(this.CmTextCut_Click);
            // 
            // CmTextSelectAll
            // 
            this.CmTextSelectAll.Name = "CmTextSelectAll";
            this.CmTextSelectAll.Size = new System.Drawing.Size(175, 22);
            this.CmTextSelectAll.Text = "全て選択(&A)";
            this.CmTextSelectAll.Click += new System.EventHandler(this.CmTextSelectAll_Click);
            // 
            // CbEraser
            // 
            this.CbEraser.AccessibleDescription = "";
            this.CbEraser.BackColor = System.Drawing.Color.White;
            this.CbEraser.DropDownHeight = 160;
            this.CbEraser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.CbEraser.DropDownWidth = 40;
            this.CbEraser.Enabled = false;
            this.CbEraser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CbEraser.IntegralHeight = false;
            this.CbEraser.ItemHeight = 17;
            this.CbEraser.Location = new System.Drawing.Point(83, 6);
            this.CbEraser.MaxDropDownItems = 6;
            this.CbEraser.Name = "CbEraser";
            this.CbEraser.Size = new System.Drawing.Size(51, 25);
            this.CbEraser.TabIndex = 2;
            this.CbEraser.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CbEraser_DrawItem);
            this.CbEraser.SelectedIndexChanged += new System.EventHandler(this.CbEraser_SelectedIndexChanged);
            // 
            // BtnExecute
            // 
            this.BtnExecute.Location = new System.Drawing.Point(15, 11);
            this.BtnExecute.Margin = new System.Windows.Forms.Padding(0);
            this.BtnExecute.Name = "BtnExecute";
            this.BtnExecute.Size = new System.Drawing.Size(130, 33);
            this.BtnExecute.TabIndex = 0;
            this.BtnExecute.Text = "認識実行(&O)";
            this.BtnExecute.UseVisualStyleBackColor = true;
            this.BtnExecute.Click += new System.EventHandler(this.BtnExecute_Click);
            // 
            // PnHeader
            // 
            this.PnHeader.Controls.Add(this.BtnReplace);
            this.PnHeader.Controls.Add(this.BtnFind);
            this.PnHeader.Controls.Add(this.PnSellEraser);
            this.PnHeader.Controls.Add(this.BtnChangeRectMode);
            this.PnHeader.Controls.Add(this.BtnPaste);
            this.PnHeader.Controls.Add(this.BtnCopy);
            this.PnHeader.Controls.Add(this.BtnSettings);
            this.PnHeader.Controls.Add(this.BtnTextCopy);
            this.PnHeader.Controls.Add(this.BtnReplaceAll);
            this.PnHeader.Controls.Add(this.BtnRotate);
            this.PnHeader.Controls.Add(this.BtnRRight);
            this.PnHeader.Controls.Add(this.BtnUndo);
            this.PnHeader.Controls.Add(this.BtnRLeft);
            this.PnHeader.Controls.Add(this.BtnExecute);
            this.PnHeader.Controls.Add(this.BtnCut);
            this.PnHeader.Controls.Add(this.BtnTrim);
            this.PnHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnHeader.Location = new System.Drawing.Point(0, 24);
            this.PnHeader.Margin = new System.Windows.Forms.Padding(0);
            this.PnHeader.Name = "PnHeader";
            this.PnHeader.Size = new System.Drawing.Size(1031, 55);
            this.PnHeader.TabIndex = 1;
            this.PnHeader.MouseLeave += new System.EventHandler(this.PnHeader_MouseLeave);
            this.PnHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PnHeader_MouseMove);
            // 
            // BtnReplace
            // 
            this.BtnReplace.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.BtnReplace.FlatAppearance.BorderSize = 0;
            this.BtnReplace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnReplace.Image = global::GoDriveOCR.Properties.Resources.icon_replace;
            this.BtnReplace.Location = new System.Drawing.Point(882, 11);
            this.BtnReplace.Name = "BtnReplace";
            this.BtnReplace.Size = new System.Drawing.Size(30, 30);
            this.BtnReplace.TabIndex = 12;
            this.BtnReplace.UseVisualStyleBackColor = true;
            this.BtnReplace.Click += new System.EventHandler(this.BtnReplace_Click);
            // 
            // BtnFind
            // 
            this.BtnFind.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.BtnFind.FlatAppearance.BorderSize = 0;
            this.BtnFind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnFind.Image = global::GoDriveOCR.Properties.Resources.icon_find;
            this.BtnFind.Location = new System.Drawing.Point(848, 12);
            this.BtnFind.Name = "BtnFind";
            this.BtnFind.Size = new System.Drawing.Size(30, 30);
            this.BtnFind.TabIndex = 11;
            this.BtnFind.UseVisualStyleBackColor = true;
            this.BtnFind.Click += new System.EventHandler(this.BtnFind_Click);
            // 
            // PnSellEraser
            // 
            this.PnSellEraser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PnSellEraser.Controls.Add(this.CbEraser);
            this.PnSellEraser.Controls.Add(this.BtnSel);
            this.PnSellEraser.Controls.Add(this.BtnEraser);
            this.PnSellEraser.Location = new System.Drawing.Point(472, 8);
            this.PnSellEraser.Name = "PnSellEraser";
            this.PnSellEraser.Size = new System.Drawing.Size(146, 39);
            this.PnSellEraser.TabIndex = 10;
            // 
            // BtnSel
            // 
            this.BtnSel.FlatAppearance.BorderSize = 0;
            this.BtnSel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnSel.Image = global::GoDriveOCR.Properties.Resources.icon_square;
            this.BtnSel.Location = new System.Drawing.Point(7, 3);
            this.BtnSel.Name = "BtnSel";
            this.BtnSel.Size = new System.Drawing.Size(30, 30);
            this.BtnSel.TabIndex = 0;
            this.BtnSel.UseVisualStyleBackColor = true;
            this.BtnSel.Click += new System.EventHandler(this.BtnSel_Click);
            // 
            // BtnEraser
            // 
            this.BtnEraser.FlatAppearance.BorderSize = 0;
            this.BtnEraser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnEraser.Image = global::GoDriveOCR.Properties.Resources.icon_eraser;
            this.BtnEraser.Location = new System.Drawing.Point(47, 3);
            this.BtnEraser.Name = "BtnEraser";
            this.BtnEraser.Size = new System.Drawing.Size(30, 30);
            this.BtnEraser.TabIndex = 1;
            this.BtnEraser.UseVisualStyleBackColor = true;
            this.BtnEraser.Click += new System.EventHandler(this.BtnEraser_Click);
            // 
            // BtnChangeRectMode
            // 
            this.BtnChangeRectMode.FlatAppearance.BorderSize = 0;
            this.BtnChangeRectMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnChangeRectMode.Image = ((System.Drawing.Image)(resources.GetObject("BtnChangeRectMode.Image")));
            this.BtnChangeRectMode.Location = new System.Drawing.Point(156, 12);
            this.BtnChangeRectMode.Name = "BtnChangeRectMode";
            this.BtnChangeRectMode.Size = new System.Drawing.Size(30, 30);
            this.BtnChangeRectMode.TabIndex = 1;
            this.BtnChangeRectMode.UseVisualStyleBackColor = true;
            this.BtnChangeRectMode.Click += new System.EventHandler(this.BtnChangeRectMode_Click);
            // 
            // BtnPaste
            // 
            this.BtnPaste.FlatAppearance.BorderSize = 0;
            this.BtnPaste.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnPaste.Image = global::GoDriveOCR.Properties.Resources.icon_copy;
            this.BtnPaste.Location = new System.Drawing.Point(413, 12);
            this.BtnPaste.Name = "BtnPaste";
            this.BtnPaste.Size = new System.Drawing.Size(30, 30);
            this.BtnPaste.TabIndex = 9;
            this.BtnPaste.UseVisualStyleBackColor = true;
            this.BtnPaste.Click += new System.EventHandler(this.BtnPaste_Click);
            // 
            // BtnCopy
            // 
            this.BtnCopy.FlatAppearance.BorderSize = 0;
            this.BtnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCopy.Image = global::GoDriveOCR.Properties.Resources.icon_clipboard;
            this.BtnCopy.Location = new System.Drawing.Point(382, 11);
            this.BtnCopy.Name = "BtnCopy";
            this.BtnCopy.Size = new System.Drawing.Size(30, 30);
            this.BtnCopy.TabIndex = 8;
            this.BtnCopy.UseVisualStyleBackColor = true;
            this.BtnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            // 
            // BtnSettings
            // 
            this.BtnSettings.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.BtnSettings.FlatAppearance.BorderSize = 0;
            this.BtnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnSettings.Image = global::GoDriveOCR.Properties.Resources.icon_settings;
            this.BtnSettings.Location = new System.Drawing.Point(950, 11);
            this.BtnSettings.Name = "BtnSettings";
            this.BtnSettings.Size = new System.Drawing.Size(30, 30);
            this.BtnSettings.TabIndex = 14;
            this.BtnSettings.UseVisualStyleBackColor = true;
            this.BtnSettings.Click += new System.EventHandler(this.BtnSettings_Click);
            // 
            // BtnTextCopy
            // 
            this.BtnTextCopy.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.BtnTextCopy.FlatAppearance.BorderSize = 0;
            this.BtnTextCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnTextCopy.Image = global::GoDriveOCR.Properties.Resources.icon_clipboard;
            this.BtnTextCopy.Location = new System.Drawing.Point(984, 11);
            this.BtnTextCopy.Name = "BtnTextCopy";
            this.BtnTextCopy.Size = new System.Drawing.Size(30, 30);
            this.BtnTextCopy.TabIndex = 15;
            this.BtnTextCopy.UseVisualStyleBackColor = true;
            this.BtnTextCopy.Click += new System.EventHandler(this.BtnTextCopy_Click);
            // 
            // BtnReplaceAll
            // 
            this.BtnReplaceAll.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.BtnReplaceAll.FlatAppearance.BorderSize = 0;
            this.BtnReplaceAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnReplaceAll.Image = global::GoDriveOCR.Properties.Resources.icon_replace_all;
            this.BtnReplaceAll.Location = new System.Drawing.Point(916, 11);
            this.BtnReplaceAll.Name = "BtnReplaceAll";
            this.BtnReplaceAll.Size = new System.Drawing.Size(30, 30);
            this.BtnReplaceAll.TabIndex = 13;
            this.BtnReplaceAll.UseVisualStyleBackColor = true;
            this.BtnReplaceAll.Click += new System.EventHandler(this.BtnReplaceAll_Click);
            // 
            // BtnRotate
            // 
            this.BtnRotate.FlatAppearance.BorderSize = 0;
            this.BtnRotate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnRotate.Image = global::GoDriveOCR.Properties.Resources.icon_rotate;
            this.BtnRotate.Location = new System.Drawing.Point(258, 12);
            this.BtnRotate.Name = "BtnRotate";
            this.BtnRotate.Size = new System.Drawing.Size(30, 30);
            this.BtnRotate.TabIndex = 4;
            this.BtnRotate.UseVisualStyleBackColor = true;
            this.BtnRotate.Click += new System.EventHandler(this.BtnRotate_Click);
            // 
            // BtnRRight
            // 
            this.BtnRRight.FlatAppearance.BorderSize = 0;
            this.BtnRRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnRRight.Image = global::GoDriveOCR.Properties.Resources.icon_right;
            this.BtnRRight.Location = new System.Drawing.Point(227, 12);
            this.BtnRRight.Name = "BtnRRight";
            this.BtnRRight.Size = new System.Drawing.Size(30, 30);
            this.BtnRRight.TabIndex = 3;
            this.BtnRRight.UseVisualStyleBackColor = true;
            this.BtnRRight.Click += new System.EventHandler(this.BtnRRight_Click);
            // 
            // BtnUndo
            // 
            this.BtnUndo.FlatAppearance.BorderSize = 0;
            this.BtnUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnUndo.Image = global::GoDriveOCR.Properties.Resources.icon_undo;
            this.BtnUndo.Location = new System.Drawing.Point(351, 12);
            this.BtnUndo.Name = "BtnUndo";
            this.BtnUndo.Size = new System.Drawing.Size(30, 30);
            this.BtnUndo.TabIndex = 7;
            this.BtnUndo.UseVisualStyleBackColor = true;
            this.BtnUndo.Click += new System.EventHandler(this.BtnUndo_Click);
            // 
            // BtnRLeft
            // 
            this.BtnRLeft.FlatAppearance.BorderSize = 0;
            this.BtnRLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnRLeft.Image = global::GoDriveOCR.Properties.Resources.icon_left;
            this.BtnRLeft.Location = new System.Drawing.Point(196, 12);
            this.BtnRLeft.Name = "BtnRLeft";
            this.BtnRLeft.Size = new System.Drawing.Size(30, 30);
            this.BtnRLeft.TabIndex = 2;
            this.BtnRLeft.UseVisualStyleBackColor = true;
            this.BtnRLeft.Click += new System.EventHandler(this.BtnRLeft_Click);
            // 
            // BtnCut
            // 
            this.BtnCut.FlatAppearance.BorderSize = 0;
            this.BtnCut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCut.Image = global::GoDriveOCR.Properties.Resources.icon_cut;
            this.BtnCut.Location = new System.Drawing.Point(320, 12);
            this.BtnCut.Name = "BtnCut";
            this.BtnCut.Size = new System.Drawing.Size(30, 30);
            this.BtnCut.TabIndex = 6;
            this.BtnCut.UseVisualStyleBackColor = true;
            this.BtnCut.Click += new System.EventHandler(this.BtnCut_Click);
            // 
            // BtnTrim
            // 
            this.BtnTrim.FlatAppearance.BorderSize = 0;
            this.BtnTrim.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnTrim.Image = global::GoDriveOCR.Properties.Resources.icon_triming;
            this.BtnTrim.Location = new System.Drawing.Point(289, 12);
            this.BtnTrim.Name = "BtnTrim";
            this.BtnTrim.Size = new System.Drawing.Size(30, 30);
            this.BtnTrim.TabIndex = 5;
            this.BtnTrim.UseVisualStyleBackColor = true;
            this.BtnTrim.Click += new System.EventHandler(this.BtnTrim_Click);
            // 
            // CmStripOCRRect
            // 
            this.CmStripOCRRect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CmOCRRecrDel,
            this.CmOCRRectOrder,
            this.toolStripMenuItem3,
            this.CmModeEdit,
            this.CmCloseO});
            this.CmStripOCRRect.Name = "CmStripOCRRect";
            this.CmStripOCRRect.Size = new System.Drawing.Size(162, 98);
            this.CmStripOCRRect.Opening += new System.ComponentModel.CancelEventHandler(this.CmStripOCRRect_Opening);
            // 
            // CmOCRRecrDel
            // 
            this.CmOCRRecrDel.Name = "CmOCRRecrDel";
            this.CmOCRRecrDel.Size = new System.Drawing.Size(161, 22);
            this.CmOCRRecrDel.Text = "削除(&D)";
            this.CmOCRRecrDel.Click += new System.EventHandler(this.CmOCRRecrDel_Click);
            // 
            // CmOCRRectOrder
            // 
            this.CmOCRRectOrder.Name = "CmOCRRectOrder";
            this.CmOCRRectOrder.Size = new System.Drawing.Size(161, 22);
            this.CmOCRRectOrder.Text = "枠の順序変更(&O)";
            this.CmOCRRectOrder.Click += new System.EventHandler(this.CmOCRRectOrder_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(158, 6);
            // 
            // CmModeEdit
            // 
            this.CmModeEdit.Image = global::GoDriveOCR.Properties.Resources.icon_edit;
            this.CmModeEdit.Name = "CmModeEdit";
            this.CmModeEdit.Size = new System.Drawing.Size(161, 22);
            this.CmModeEdit.Text = "編集モード(&E)";
            this.CmModeEdit.Click += new System.EventHandler(this.CmModeEdit_Click);
            // 
            // CmModeOCR
            // 
            this.CmModeOCR.Image = global::GoDriveOCR.Properties.Resources.icon_ocrrect;
            this.CmModeOCR.Name = "CmModeOCR";
            this.CmModeOCR.Size = new System.Drawing.Size(187, 22);
            this.CmModeOCR.Text = "OCR範囲選択モード(&O)";
            this.CmModeOCR.Click += new System.EventHandler(this.CmModeOCR_Click);
            // 
            // CmCloseO
            // 
            this.CmCloseO.Name = "CmCloseO";
            this.CmCloseO.Size = new System.Drawing.Size(161, 22);
            this.CmCloseO.Text = "閉じる(&X)";
            this.CmCloseO.Click += new System.EventHandler(this.CmCloseO_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(184, 6);
            // 
            // CmCloseE
            // 
            this.CmCloseE.Name = "CmCloseE";
            this.CmCloseE.Size = new System.Drawing.Size(187, 22);
            this.CmCloseE.Text = "閉じる(&X)";
            this.CmCloseE.Click += new System.EventHandler(this.CmCloseE_Click);
            // 
            // TbResult
            // 
            this.TbResult.AcceptsReturn = true;
            this.TbResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TbResult.ContextMenuStrip = this.CmStripText;
            this.TbResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TbResult.Font = new System.Drawing.Font("Yu Gothic UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TbResult.HideSelection = false;
            this.TbResult.Location = new System.Drawing.Point(2, 2);
            this.TbResult.Margin = new System.Windows.Forms.Padding(0);
            this.TbResult.Multiline = true;
            this.TbResult.Name = "TbResult";
            this.TbResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TbResult.ShowEOL = true;
            this.TbResult.Size = new System.Drawing.Size(263, 441);
            this.TbResult.TabIndex = 0;
            this.TbResult.TextChanged += new System.EventHandler(this.TbResult_TextChanged);
            this.TbResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbResult_KeyDown);
            this.TbResult.MouseEnter += new System.EventHandler(this.TbResult_MouseEnter);
            this.TbResult.MouseLeave += new System.EventHandler(this.TbResult_MouseLeave);
            // 
            // FormImageViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1031, 548);
            this.Controls.Add(this.PnMain);
            this.Controls.Add(this.PnHeader);
            this.Controls.Add(this.MStrip);
            this.Controls.Add(this.StStrip);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Yu Gothic UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormImageViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "画像編集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormImageViewer_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormImageViewer_FormClosed);
            this.Load += new System.EventHandler(this.FormImageViewer_Load);
            this.Shown += new System.EventHandler(this.FormImageViewer_Shown);
            this.SizeChanged += new System.EventHandler(this.FormImageViewer_SizeChanged);
            this.Resize += new System.EventHandler(this.FormImageViewer_Resize);
            this.StStrip.ResumeLayout(false);
            this.StStrip.PerformLayout();
            this.CmStripEdit.ResumeLayout(false);
            this.MStrip.ResumeLayout(false);
            this.MStrip.PerformLayout();
            this.PnMain.ResumeLayout(false);
            this.PnClosingLine.ResumeLayout(false);
            this.PnPictureBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PdfViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicImageRect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicImageOCRRect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicImage)).EndInit();
            this.PnResult.ResumeLayout(false);
            this.PnResult.PerformLayout();
            this.CmStripText.ResumeLayout(false);
            this.PnHeader.ResumeLayout(false);
            this.PnSellEraser.ResumeLayout(false);
            this.CmStripOCRRect.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region コントロール宣言

        private System.Windows.Forms.StatusStrip StStrip;
        private System.Windows.Forms.ToolStripStatusLabel TsSize;
        /// <summary>
        /// Labels for the file name and for the cursor position in source pixels.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel TsFileName, TsPos;
        private System.Windows.Forms.ToolStripProgressBar TsProgressBar;
        /// <summary>
        /// Zoom drop-down. Its text shows the current percent, and its items map one-to-one to
        /// Percent.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton TsZoomSize;
        private System.Windows.Forms.ToolStripStatusLabel TsMessage;
        private System.Windows.Forms.ToolTip ToTips;
        private System.Windows.Forms.MenuStrip MStrip;
        private System.Windows.Forms.ToolStripMenuItem MsFile;
        private System.Windows.Forms.ToolStripMenuItem MsEdit;
        private System.Windows.Forms.ToolStripMenuItem TsExcute;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem TsClose;
        private System.Windows.Forms.ToolStripMenuItem MsConfig;
        private System.Windows.Forms.Panel PnMain;
        private System.Windows.Forms.Splitter SplitterMain;
        private System.Windows.Forms.ToolStripMenuItem TsReplaceSetting;
        /// <summary>
        /// Context menu for edit and eraser modes, attached to the picture by
        /// SetButtonAccessibility.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip CmStripEdit;
        private System.Windows.Forms.ToolStripMenuItem CmUndo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem CmRoundL;
        private System.Windows.Forms.ToolStripMenuItem CmRoundR;
        private System.Windows.Forms.ToolStripMenuItem CmRotate;
        private System.Windows.Forms.ToolStripMenuItem CmTrim;
        private System.Windows.Forms.ToolStripMenuItem CmCut;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem CmRectMode;
        private System.Windows.Forms.ToolStripMenuItem CmEraserMode;
        private System.Windows.Forms.ToolStripMenuItem CmCopy;
        private System.Windows.Forms.ToolStripMenuItem CmPaste;

        /// <summary>
        /// Tip selector. Its Enabled flag also serves as the eraser-active flag read by Rotate,
        /// Undo and the tilt tool.
        /// </summary>
        private System.Windows.Forms.ComboBox CbEraser;
        private System.Windows.Forms.Button BtnSel;
        private System.Windows.Forms.Button BtnExecute;
        private System.Windows.Forms.Button BtnUndo;
        private System.Windows.Forms.Button BtnEraser;
        private System.Windows.Forms.Button BtnReplaceAll;
        private System.Windows.Forms.Button BtnTextCopy;
        private System.Windows.Forms.Button BtnSettings;
        private System.Windows.Forms.Button BtnCopy;
        private System.Windows.Forms.Button BtnPaste;
        private System.Windows.Forms.Button BtnChangeRectMode;
        private System.Windows.Forms.Button BtnTrim;
        private System.Windows.Forms.Button BtnCut;
        private System.Windows.Forms.Button BtnRLeft, BtnRotate, BtnRRight;
        /// <summary>
        /// Button header. It is disabled while a piece is moved or the tilt tool is active, and
        /// FormClosing checks its Enabled state.
        /// </summary>
        private System.Windows.Forms.Panel PnHeader;
        /// <summary>
        /// Context menu for OCR-region modes; its first item is Delete.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip CmStripOCRRect;
        private System.Windows.Forms.ToolStripMenuItem CmOCRRecrDel;
        private System.Windows.Forms.Panel PnSellEraser;
        private System.Windows.Forms.ToolStripMenuItem CmOCRRectOrder;
        private System.Windows.Forms.ToolStripMenuItem MsHelp;
        private System.Windows.Forms.ToolStripMenuItem TsHelp;
        private System.Windows.Forms.Button BtnFind, BtnReplace;
        /// <summary>
        /// OCR text box. TextBoxEx supplies the ShowEOL, Undoable, Redoable and SetAlltoBuff
        /// members used in this form.
        /// </summary>
        private TextBoxEx TbResult;
        private System.Windows.Forms.ContextMenuStrip CmStripText;
        private System.Windows.Forms.ToolStripMenuItem CmTextUndo, CmTextRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem CmTextPaste, CmTextCopy, CmTextCut, CmTextSelectAll;
        /// <summary>
        /// Frame around the picture panel; it turns blue while the pointer is over the image or the
        /// PDF.
        /// </summary>
        private System.Windows.Forms.Panel PnClosingLine;
        /// <summary>
        /// Scrolling container whose AutoScrollPosition PicImage_Move sets.
        /// </summary>
        private System.Windows.Forms.Panel PnPictureBox;
        /// <summary>
        /// Top layer: receives the mouse and shows live outlines, handles, markers and the custom
        /// cursors.
        /// </summary>
        private System.Windows.Forms.PictureBox PicImageRect;
        /// <summary>
        /// Middle layer: shows Bmp_OCRRect with all settled OCR regions; it is hidden in edit mode.
        /// </summary>
        private System.Windows.Forms.PictureBox PicImageOCRRect;
        /// <summary>
        /// Base layer: shows the zoomed display bitmap drawn from Bmp_Src.
        /// </summary>
        private System.Windows.Forms.PictureBox PicImage;
        /// <summary>
        /// Language list in the settings menu, the twin of TsLanguage.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem TsOCRLanguage;
        private System.Windows.Forms.ToolStripDropDownButton TsLanguage;
        private System.Windows.Forms.ToolStripStatusLabel TsSeparator;
        /// <summary>
        /// WebView2 used only for PDFs, set up in InitializePdfViewer.
        /// </summary>
        private Microsoft.Web.WebView2.WinForms.WebView2 PdfViewer;
        private System.Windows.Forms.Panel PnResult;
        private System.Windows.Forms.ToolStripMenuItem TsBatchReplace;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Status-bar indicator for batch replace; clicking it toggles the setting.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton TsBatchReplaceMode;
        private System.Windows.Forms.FontDialog FontDialogText;
        private System.Windows.Forms.ToolStripMenuItem MsView;
        private System.Windows.Forms.ToolStripMenuItem TsFont;
        private System.Windows.Forms.ToolStripMenuItem TsShowEOL;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem CmModeOCR;
        private System.Windows.Forms.ToolStripMenuItem CmCloseE;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem CmModeEdit;
        private System.Windows.Forms.ToolStripMenuItem CmCloseO;

        #endregion
    }
}
