/*
 * Loads the settings, records whether the network is up, and looks up the Google folder ID from
 * the stored folder name. With an argument it opens the image editor on a copy of that file;
 * without one it opens the settings dialog. The settings are saved after that window closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GoDriveOCR
{
    static class Program
    {
        /// <summary>
        /// ファイルを指定すると編集画面、指定しなければ設定画面を開く。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AppSettings settings = AppSettings.Load();
            settings.OnlineState = Func.IsConnectedToNet();
            settings.GoogleFolderID = OCR.GetFileID(settings.GoogleFolderName, settings);

            if (args.Length > 0)
            {
                // 作業フォルダにコピーしたファイルを編集する
                string fileName = Path.GetFullPath(args[0]);
                ImageInfo ii = new ImageInfo()
                {
                    DispName = Path.GetFileName(fileName),
                    EditFileName = Path.Combine(settings.TempFolder, Path.GetFileName(fileName)),
                    Pdf = Path.GetExtension(fileName).ToLower() == ".pdf",
                    OCRLanguage = settings.DefaultOCRLanguage,
                };
                // Overwrite is on, so an earlier file with the same name in the work folder is
                // replaced.
                File.Copy(fileName, ii.EditFileName, true);
                Application.Run(new FormImageViewer(ii, settings));
            }
            else
            {
                new FormConfig(settings, 0).ShowDialog();
            }
            settings.Save();
        }
    }
}
