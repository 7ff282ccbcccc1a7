/*
 * Holds the user settings that XmlSerializer writes to and reads from a file in ConfigFolder. Load
 * reads that file and falls back to a fresh instance when the file is missing or fails to parse.
 * It then fixes TempFolder for the session and creates that folder. Save writes every public
 * read-write property not marked XmlIgnore, including the nested TextInfo and the lists. The
 * initializers are the values seen for anything absent from the file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace GoDriveOCR
{
    /// <summary>
    /// XmlSerializer stores these values by name, so renaming one makes an older file fail to
    /// parse, and Load then falls back to all defaults.
    /// </summary>
    public enum PdfOpenAction
    {
        Ask,
        PNG,
        PDF,
    }

    /// <summary>
    /// 利用者の設定。Save()でConfigFolderの設定ファイルに書き出し、Load()で読み戻す。
    /// </summary>
    public class AppSettings
    {
        // 設定ファイルとJSONキーファイルの置き場所
        public static string ConfigFolder { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Const.AppName);

        [XmlIgnore]
        public string AppName { get { return Const.AppName; } }
        /// <summary>
        /// XmlIgnore keeps this out of the file, so a loaded instance always starts with false.
        /// </summary>
        [XmlIgnore]
        public bool OnlineState { get; set; }               // 実行中のみ有効
        [XmlIgnore]
        public string TempFolder { get; private set; }      // 読み込み時に確定する作業フォルダ

        public string JSON_KeyfileName { get; set; } = Path.Combine(ConfigFolder, FileNames.JsonFile);
        public string GoogleFolderName { get; set; } = FileNames.GoogleDriveFolder;
        public string GoogleFolderID { get; set; } = String.Empty;

        public TextInfo TextInfo { get; set; } = new TextInfo();
        public string BackgroundColor { get; set; } = "White";
        public bool ShowEOL { get; set; } = false;
        public bool AutoReplace { get; set; } = false;
        public bool GrayScale { get; set; } = false;
        public bool CheckModify { get; set; } = true;
        public bool UnconnectedWarningMessage { get; set; } = true;
        public bool OCRRectCR { get; set; } = false;
        public int OCRRectCRNums { get; set; } = 1;
        public bool Restoration { get; set; } = false;
        public string DefaultOCRLanguage { get; set; } = "ja";
        public bool InsertFileName { get; set; } = false;
        public bool ConfirmFileDel { get; set; } = true;
        public PdfOpenAction PdfMode { get; set; } = PdfOpenAction.Ask;
        public bool TempFolderEnabled { get; set; } = false;
        public string SelectedTempFolder { get; set; } = String.Empty;

        public Rectangle WindowRect { get; set; } = Rectangle.Empty;    // 編集画面の位置とサイズ
        public bool WindowMaximized { get; set; } = false;

        public List<ReplaceItem> RepList { get; set; } = new List<ReplaceItem>();
        public List<string> SearchHistory { get; set; } = new List<string>();
        public List<string> ReplaceHistory { get; set; } = new List<string>();

        /// <summary>
        /// Never returns null; the exception message from a failed read goes only to the console.
        /// </summary>
        public static AppSettings Load()
        {
            AppSettings settings = null;
            string fileName = Path.Combine(ConfigFolder, FileNames.ConfigFile);
            if (File.Exists(fileName))
            {
                try
                {
                    using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        settings = (AppSettings)new XmlSerializer(typeof(AppSettings)).Deserialize(fs);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            // Reached both when the file is absent and when the catch ran, since settings is
            // assigned only after a successful deserialize.
            if (settings == null)
            {
                settings = new AppSettings();
            }

            // 作業フォルダは次回起動時まで変わらない
            settings.TempFolder = settings.TempFolderEnabled && !string.IsNullOrEmpty(settings.SelectedTempFolder)
                ? settings.SelectedTempFolder
                : Path.Combine(Path.GetTempPath(), FileNames.TempFolder);
            // The chosen folder wins only when the option is on and the path is non-empty; for
            // example, TempFolderEnabled true with SelectedTempFolder empty still gives the system
            // temp path plus FileNames.TempFolder.
            Directory.CreateDirectory(settings.TempFolder);
            return settings;
        }

        public void Save()
        {
            // Needed before the first save; nothing here is caught, so IO errors reach the caller.
            Directory.CreateDirectory(ConfigFolder);
            // FileMode.Create truncates the old file, so a shorter document leaves no leftover
            // bytes.
            using (var fs = new FileStream(Path.Combine(ConfigFolder, FileNames.ConfigFile), FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(AppSettings)).Serialize(fs, this);
            }
        }
    }

    /// <summary>
    /// 認識結果の表示設定
    /// </summary>
    public class TextInfo
    {
        [XmlIgnore]
        public Font Font { get; set; } = new Font("ＭＳ ゴシック", 12);
        public string Color { get; set; } = "Black";
        public int Width { get; set; } = 400;

        // Fontはそのままシリアライズできないので名前・サイズ・スタイルで保存する
        public string FontName
        {
            get { return Font.Name; }
            // Each setter rebuilds Font from the current one and changes only its own part, so
            // deserialization can restore name, size and style in any order.
            set { Font = new Font(value, Font.Size, Font.Style); }
        }
        public float FontSize
        {
            get { return Font.Size; }
            set { Font = new Font(Font.FontFamily, value, Font.Style); }
        }
        public FontStyle FontStyle
        {
            get { return Font.Style; }
            set { Font = new Font(Font.FontFamily, Font.Size, value); }
        }
    }
}
