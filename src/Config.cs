/*
 * Holds shared settings for the OCR tool: Win32 imports for cursor control and for pausing window
 * repainting, fixed strings, sizes and file names, and plain data holders for images, PDFs and
 * programs. Each list class builds its entries in its constructor by pairing parallel arrays, so a
 * new instance is ready to use with no further calls. Nothing here keeps state between calls;
 * other code fills and reads the data classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GoDriveOCR
{
    public static class NativeMethods
    {
        /// <summary>
        /// Window message that turns a window's repainting off or on, depending on wParam.
        /// </summary>
        private const uint WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool SetCursorPos(int X, int Y);

        /// <summary>
        /// System.Drawing.Point holds two ints, which matches the layout of the Win32 POINT that
        /// receives the screen position.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out Point lpPoint);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr GetMessageExtraInfo();

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Sends WM_SETREDRAW with wParam 0 so the window stops repainting. Pair it with
        /// RedrawEnable on the same handle, or the window stays frozen.
        /// </summary>
        public static void RedrawDisable(IntPtr hWnd)
        {
            SendMessage(hWnd, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// wParam 1 turns repainting back on. This call alone does not repaint the window, so
        /// callers may still need to invalidate it to show changes made while drawing was off.
        /// </summary>
        public static void RedrawEnable(IntPtr hWnd)
        {
            SendMessage(hWnd, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
        }
    }

    /// <summary>
    /// These are compile-time constants, so changing one means rebuilding every assembly that uses
    /// it.
    /// </summary>
    public class Const
    {
        public const string TestText = "GoogleDrive動作テスト画像";
        public const string CRText = "グーグルドライブオーシーアール改行イメージ";
        public const string PBText = "グーグルドライブオーシーアール改ページイメージ";
        public const string AppName = "GoDriveOCR";
        public const string OCRTempFileName = "GoDriveOCR_temp_";
        public const string WebsiteURL = "https://homepage.example/";
        public const string HelpUrl = "https://homepage.example/GoDriveOCR/";
        public const int RectMinSize = 5;
        public const int FindReplaceHistoryMax = 15;
        public const int CR_BP_Height = 50;
        public const int CR_BP_Margine = 50;
        public const int CR_BP_Width = 850;
    }


    public class FileNames
    {
        public const string ConfigFile = "GoDriveOCR.config";

        public const string JsonFile = "GoDriveOCR.json";
        public const string InfoFile = "GoDriveOCRInfo.xml";
        public const string GoogleDriveFolder = "GoDriveOCR";
        public const string TempFolder = "_GoDriveOCR_temp";
        public const string TempFile = "_GoDriveOCR_temp";

        public const string TestImageFile = "TestImage.jpg";

        // クリップしたイメージを一時ファイルとして保存
        public const string ClipboardFileName = "clip_";
    }

    public class OCRImageInfo
    {
        public int Index;                         // 位置(1...)
        public ListViewItem Item;               //リストビューの対応アイテム   
        public string OCRTempFileName;          // 一時ファイル名（フルパス）

        public Size ImageSize;                   // 画像サイズ
        public long FileSize;
    }

    public class OCRLanguage
    {
        public string ISO_639_1_code { get; set; }
        public string Name { get; set; }
    }
    public class OCRLangaugeList
    {
        public List<OCRLanguage> List;
        /// <summary>
        /// Names and codes are matched by index, so both arrays must keep the same order and
        /// length. An extra name would make codes[i++] throw IndexOutOfRangeException. For example,
        /// the second entry gets Name "英語" and code "en".
        /// </summary>
        public OCRLangaugeList()
        {
            List = new List<OCRLanguage>();
            string[] names = { "日本語", "英語", "中国語", "韓国語", "ドイツ語", "フランス語", "イタリア語", "ロシア語", };
            string[] codes = { "ja", "en", "zh-Hans", "ko", "de", "fr", "it", "ru", };
            int i = 0;
            foreach (string name in names)
            {
                var lang = new OCRLanguage()
                {
                    Name = name,
                    ISO_639_1_code = codes[i++],
                };
                List.Add(lang);
            }
        }
    }

    public class PdfOpneModeList
    {
        public List<PdfOpenMode> List;
        /// <summary>
        /// Texts and actions are paired by index, as in the language list. The second text maps to
        /// PdfOpenAction.PNG and the third to PdfOpenAction.PDF.
        /// </summary>
        public PdfOpneModeList()
        {
            List = new List<PdfOpenMode>();
            string[] texts = { "都度選択する", "画像に変換して読み込む", "そのまま読み込む", };
            GoDriveOCR.PdfOpenAction[] actions = { PdfOpenAction.Ask, PdfOpenAction.PNG, PdfOpenAction.PDF, };
            int i = 0;
            foreach (string text in texts)
            {
                var pdfOpneMode = new PdfOpenMode()
                {
                    Text = text,
                    Action = actions[i++]
                };
                List.Add(pdfOpneMode);
            }
        }
    }

    public class PdfOpenMode
    {
        public string Text { get; set; }
        public PdfOpenAction Action { get; set; }
    }

    public class PdfInfo
    {
        /// <summary>
        /// A new instance stands for an unprotected PDF with an empty password.
        /// </summary>
        public bool PasswordProtected = false; // パスワードで保護されているか
        public string PassWord = "";  // 暗号化されたPDFの場合のパスワード
    }

    public class ProgramInfo
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public Bitmap Icon { get; set; }

        public bool IsUwp { get; set; }
        public string PackageFamilyName { get; set; }
        public string ApplicationID { get; set; }
    }

}
