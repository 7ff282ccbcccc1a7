/*
 * Static helpers for the WinForms UI. ConnectionCheck tests the network and the folder setting,
 * shows an error box for the first one that fails and returns false. Other helpers apply batch
 * text replacement, map a file extension to a GDI+ image format, detect what the clipboard holds,
 * and save and restore a form's bounds through AppSettings. StoreWindowPos and RestoreWindowPos
 * work as a pair: Store writes the normal-state rectangle and the maximized flag, and Restore
 * applies them again. ImagePross prepares bitmaps by applying the EXIF orientation and converting
 * to gray, and TempResource returns the user's documents folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace GoDriveOCR
{
    public enum ClipboardSort
    {
        None,
        Image,
        Text,
    }

    public static class Func
    {
        public static DialogResult MessageBoxEx(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// GetIsNetworkAvailable reports only whether some network interface is up and contacts no
        /// server, so true does not prove the internet is reachable.
        /// </summary>
        public static bool IsConnectedToNet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// An ID counts as set whenever it is neither null nor empty; its form is not checked.
        /// </summary>
        public static bool CheckGoogleFolderID(string googleFolderID)
        {
            return !string.IsNullOrEmpty(googleFolderID);
        }

        /// <summary>
        /// OCRを実行できるか確認し、できない時は理由を表示してfalseを返す。
        /// </summary>
        public static bool ConnectionCheck(string googleFolderID)
        {
            // The network is tested before the folder ID, so at most one message appears and the
            // first failing condition decides which one.
            if (!IsConnectedToNet())
            {
                MessageBoxEx("インターネットに接続されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!CheckGoogleFolderID(googleFolderID))
            {
                MessageBoxEx("GoogleDriveのフォルダが設定されていません。\r\n設定画面で確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public static void SetProgressBarValue(ProgressBar progressBar, int value)
        {
            // A value outside Minimum..Maximum throws ArgumentOutOfRangeException. Refresh
            // repaints at once, so the bar moves even while the UI thread is busy in a long loop.
            progressBar.Value = value;
            progressBar.Refresh();
        }

        /// <summary>
        /// 一括置換の設定を上から順に適用する。
        /// </summary>
        public static string BatchReplace(string text, List<ReplaceItem> repList)
        {
            // Each item works on the output of the items before it: with a→b and then b→c, the
            // text "a" ends as "c". Items with an empty search string are skipped because
            // string.Replace throws on an empty old value, and a null replacement deletes the
            // matches.
            foreach (ReplaceItem item in repList)
            {
                if (!string.IsNullOrEmpty(item.SearchText))
                {
                    text = text.Replace(item.SearchText, item.ReplaceText ?? "");
                }
            }
            return text;
        }

        public static ImageFormat GetImageFormat(string fileName)
        {
            // The extension is lower-cased first, so "PHOTO.JPG" gives Jpeg; any other extension,
            // or none, falls back to Png.
            switch (Path.GetExtension(fileName).ToLower())
            {
                case ".jpg":
                case ".jpeg":
                    return ImageFormat.Jpeg;
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".gif":
                    return ImageFormat.Gif;
                case ".tif":
                case ".tiff":
                    return ImageFormat.Tiff;
                default:
                    return ImageFormat.Png;
            }
        }

        public static void Beep()
        {
            System.Media.SystemSounds.Beep.Play();
        }

        public static ClipboardSort CheckClipboad()
        {
            // Image is tested first, so a clipboard holding both an image and text reports Image.
            if (Clipboard.ContainsImage())
            {
                return ClipboardSort.Image;
            }
            if (Clipboard.ContainsText())
            {
                return ClipboardSort.Text;
            }
            return ClipboardSort.None;
        }

        public static void RestoreWindowPos(Form form, AppSettings appConfig)
        {
            // An empty rectangle means no position was stored yet, so the form keeps its default
            // placement.
            if (appConfig.WindowRect.IsEmpty)
            {
                return;
            }
            // Without Manual, the form's start position setting would replace the Bounds set here
            // when the form is shown.
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = appConfig.WindowRect;
            // Maximizing after Bounds is set keeps the stored rectangle as the size the window
            // returns to when restored.
            if (appConfig.WindowMaximized)
            {
                form.WindowState = FormWindowState.Maximized;
            }
        }

        public static void StoreWindowPos(Form form, AppSettings appConfig)
        {
            appConfig.WindowMaximized = form.WindowState == FormWindowState.Maximized;
            // While the form is maximized or minimized, Bounds is not its normal-size rectangle,
            // so RestoreBounds is stored instead and RestoreWindowPos can apply it directly.
            appConfig.WindowRect = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
        }

        public static bool IsOnScreen(Form form)
        {
            // True when any part of the form overlaps the working area of any monitor, so a window
            // that is only partly visible still counts.
            return Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(form.Bounds));
        }

        public static void SetWindowOnScreen(Form form)
        {
            // Only the location changes: the form keeps its size, and its top-left corner goes to
            // the top-left of the primary screen's working area.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.X, area.Y);
        }

        /// <summary>
        /// WebView2ランタイムのバージョン。入っていなければnull。
        /// </summary>
        public static string IsWebView2Installed()
        {
            try
            {
                // GetAvailableBrowserVersionString throws when no runtime is found. Every
                // exception becomes null, so null means the runtime is not available.
                return CoreWebView2Environment.GetAvailableBrowserVersionString();
            }
            catch
            {
                return null;
            }
        }
    }

    public static class ImagePross
    {
        /// <summary>
        /// EXIFの向き(0x0112)に合わせて画像を回転する。
        /// </summary>
        public static Bitmap RotateImageAccordingToExif(Image image)
        {
            // RotateFlip changes the passed image in place, so the caller's original is left
            // rotated too, and the returned Bitmap is a separate copy.
            if (image.PropertyIdList.Contains(0x0112))
            {
                // Tag values 2 to 8 select a flip, a rotation or both; 1 and any other value leave
                // the image unchanged.
                switch (image.GetPropertyItem(0x0112).Value[0])
                {
                    case 2: image.RotateFlip(RotateFlipType.RotateNoneFlipX); break;
                    case 3: image.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                    case 4: image.RotateFlip(RotateFlipType.Rotate180FlipX); break;
                    case 5: image.RotateFlip(RotateFlipType.Rotate90FlipX); break;
                    case 6: image.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                    case 7: image.RotateFlip(RotateFlipType.Rotate270FlipX); break;
                    case 8: image.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
                }
            }
            return new Bitmap(image);
        }

        public static Bitmap CreateGrayscaleImage(Bitmap bmp)
        {
            // Bitmap(width, height) creates a 32bpp ARGB bitmap whatever the source format is.
            Bitmap gray = new Bitmap(bmp.Width, bmp.Height);
            // Rows are the input R, G, B, A and offset. The first three columns give every output
            // channel the same weighted sum, so pure red (255,0,0) becomes about (76,76,76), and
            // alpha passes through unchanged.
            ColorMatrix cm = new ColorMatrix(new float[][]
            {
                new float[] { 0.299f, 0.299f, 0.299f, 0, 0 },
                new float[] { 0.587f, 0.587f, 0.587f, 0, 0 },
                new float[] { 0.114f, 0.114f, 0.114f, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 },
            });
            using (ImageAttributes ia = new ImageAttributes())
            using (Graphics g = Graphics.FromImage(gray))
            {
                ia.SetColorMatrix(cm);
                // Drawing through the ImageAttributes applies the matrix to each pixel while
                // copying at the same size.
                g.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, ia);
            }
            return gray;
        }
    }

    public static class TempResource
    {
        public static string GetUserDocumentsFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }
    }

    public class CustomRenderer : ToolStripProfessionalRenderer
    {
    }
}
