/*
 * Turns scanned images into text by way of Google Drive: selected areas of a source bitmap, or the
 * whole bitmap, are pasted into one picture with optional line-break and page-break marker strips,
 * and that picture is uploaded as a Google Docs document so that Drive runs OCR on it. The
 * document is later exported as plain text, read back, and cleaned. Each Drive method builds its
 * own DriveService from the service-account key file named in AppSettings. Upload, Download and
 * DeleteGoogleDriveFile each derive the same Drive name from FileNames.TempFile plus the source
 * file's base name, and Download and ReadResult share the same text file in TempFolder. Drive
 * files are located only through GetFileID, which matches by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Text;
using System.Drawing;
using System.Threading.Tasks;
using Google.Apis.Drive.v3;
using Google.Apis.Services;

namespace GoDriveOCR
{
    public class OCR
    {
        /// <summary>
        /// Full Drive scope, applied to every credential these methods create.
        /// </summary>
        static string[] Scopes = { DriveService.Scope.Drive };
        /// <summary>
        /// Returns the ID of the first listed Drive file whose name equals FileName exactly, so
        /// with duplicate names the listing order decides. It returns an empty string when the key
        /// file is missing, there is no network, nothing matches, or any exception is thrown. Only
        /// the first page of the listing, up to 1000 entries, is scanned.
        /// </summary>
        static public String GetFileID(String FileName, AppSettings AppSettings)
        {
            // Both checks run before the key file is opened, so an offline run never reaches the
            // Drive API.
            if ((File.Exists(AppSettings.JSON_KeyfileName) == false) || (Func.IsConnectedToNet() == false))
            {
                return String.Empty;
            }

            FileStream fs = null;
            try
            {
                // サービスアカウントで認証する（例はGoogleDrive）
                fs = new FileStream(AppSettings.JSON_KeyfileName, FileMode.Open, FileAccess.Read);
                var credential = Google.Apis.Auth.OAuth2.GoogleCredential.FromStream(fs).CreateScoped(Scopes);
                // The key stream is closed once the credential has been read. The finally block
                // closes it again in case an exception happened first, and closing a FileStream
                // twice is harmless.
                fs.Close();

                var service = new DriveService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = credential,
                    ApplicationName = AppSettings.AppName,
                });

                FilesResource.ListRequest fl = service.Files.List();
                fl.PageSize = 1000;
                // Restricts the response to the two fields used below.
                fl.Fields = "nextPageToken, files(id, name)";
                IList<Google.Apis.Drive.v3.Data.File> Files = fl.Execute().Files;
                if ((Files != null) && (Files.Count > 0))
                {
                    foreach (var file in Files)
                    {
                        if (file.Name == FileName)
                        {
                            return file.Id;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return String.Empty;
        }
        /// <summary>
        /// Deletes the uploaded Drive copy of FileName, found by its derived name through
        /// GetFileID. Failures are only written to the console, and the method returns true in
        /// every case, so the result cannot be used to tell whether anything was deleted.
        /// </summary>
        static public async Task<bool> DeleteGoogleDriveFile(String FileName, AppSettings AppSettings)
        {
            FileStream fs = null;
            try
            {

                // サービスアカウントで認証する（例はGoogleDrive）
                fs = new FileStream(AppSettings.JSON_KeyfileName, FileMode.Open, FileAccess.Read);
                var credential = Google.Apis.Auth.OAuth2.GoogleCredential.FromStream(fs).CreateScoped(Scopes);

                var service = new DriveService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = credential,
                    ApplicationName = AppSettings.AppName,
                });

                // Example: for FileName "C:\scan\page1.png" the Drive name is FileNames.TempFile
                // followed by "page1". The extension is dropped, so Upload, Download and this
                // method arrive at the same name whatever the extension is.
                string tempFilename = FileNames.TempFile + Path.GetFileNameWithoutExtension(FileName);
                // When nothing matches, GetFileID returns an empty string. Any error that follows
                // from that is caught below.
                await service.Files.Delete(GetFileID(tempFilename, AppSettings)).ExecuteAsync();
            }
            catch (Exception e)
            {
                Console.WriteLine("Delete Error.");
                Console.WriteLine(e.Message);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return true;
        }
        /// <summary>
        /// Uploads FileName into the folder given by GoogleFolderID. The target MIME type is a
        /// Google Docs document, which makes Drive convert the image, and OCRLanguage tells Drive
        /// which language to read. Returns false without contacting Drive when the folder ID is
        /// empty, and also when any exception is thrown.
        /// </summary>
        static public async Task<bool> Upload(String FileName, AppSettings AppSettings, string OCRLanguage)
        {
            if (AppSettings.GoogleFolderID == String.Empty)
            {
                return false;
            }
            FileStream fs = null;
            FileStream fsu = null;
            try
            {
                // サービスアカウントで認証する（例はGoogleDrive）
                fs = new FileStream(AppSettings.JSON_KeyfileName, FileMode.Open, FileAccess.Read);
                Google.Apis.Auth.OAuth2.GoogleCredential credential = Google.Apis.Auth.OAuth2.GoogleCredential.FromStream(fs).CreateScoped(Scopes);

                var service = new DriveService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = credential,
                    ApplicationName = AppSettings.AppName,
                });



                // FileShare.ReadWrite allows the image to be opened even while another handle has
                // it open for writing.
                fsu = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                string tempFilename = FileNames.TempFile + Path.GetFileNameWithoutExtension(FileName);
                // The source MIME type comes from the file extension, for example ".png" maps to
                // "image/png". This tells Drive what the uploaded bytes are before it converts
                // them.
                string mimeType = MimeMapping.GetMimeMapping(FileName);
                var fileMetaData = new Google.Apis.Drive.v3.Data.File()
                {
                    Name = tempFilename,
                    MimeType = "application/vnd.google-apps.document",
                    Parents = new List<string> { AppSettings.GoogleFolderID },        //フォルダ指定
                };
                FilesResource.CreateMediaUpload request = service.Files.Create(fileMetaData, fsu, mimeType);
                request.Fields = "id, name";
                request.OcrLanguage = OCRLanguage;

                // OCR変換用フォルダへアップロード
                await request.UploadAsync();
            }
            catch (Exception e)
            {
                Console.WriteLine("Upload Error.");
                Console.WriteLine(e.Message);
                return false;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
                if (fsu != null)
                    fsu.Close();
            }

            // Only a finished upload gets here; a missing folder ID or a failed upload gave false.
            return true;
        }
        /// <summary>
        /// Exports the converted Google Docs file as text/plain into TempFolder, under the derived
        /// name with ".txt" appended. The file ID is looked up by name, so Upload must have
        /// finished first. Returns false when any exception is thrown.
        /// </summary>
        static public async Task<bool> Download(String FileName, AppSettings AppSettings)
        {
            FileStream fs = null;
            FileStream dfs = null;
            try
            {

                // サービスアカウントで認証する（例はGoogleDrive）
                fs = new FileStream(AppSettings.JSON_KeyfileName, FileMode.Open, FileAccess.Read);
                Google.Apis.Auth.OAuth2.GoogleCredential credential = Google.Apis.Auth.OAuth2.GoogleCredential.FromStream(fs).CreateScoped(Scopes);

                var service = new DriveService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = credential,
                    ApplicationName = AppSettings.AppName,
                });

                string tempFilename = FileNames.TempFile + Path.GetFileNameWithoutExtension(FileName);
                var request = service.Files.Export(GetFileID(tempFilename, AppSettings), "text/plain");

                // Example: TempFolder "C:\tmp" and FileName "page1.png" give "C:\tmp\" followed by
                // FileNames.TempFile, "page1" and ".txt". This is the same path that ReadResult
                // rebuilds.
                string importText = Path.Combine(AppSettings.TempFolder, tempFilename + ".txt");



                // FileMode.Create overwrites any text left over from an earlier run under the same
                // name.
                dfs = new System.IO.FileStream(importText, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                await request.DownloadAsync(dfs);
                // The stream is closed here, before returning, so the file is complete and
                // unlocked when ReadResult opens it.
                dfs.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("Download Error.");
                Console.WriteLine(e.Message);
                return false;
            }
            finally
            {
                if (fs != null)
                    fs.Close();

                if (dfs != null)
                    dfs.Close();
            }

            // Only a finished download gets here. A failure gave false and leaves the text file
            // missing or empty, and ReadResult then returns an empty string.
            return true;
        }
        /// <summary>
        /// Reads the text that Download exported for FileName, removes each separator made of
        /// sixteen underscores followed by two CRLFs, and then deletes the text file. GetContext
        /// already returns an empty string on a read error, and File.Delete does not throw for a
        /// missing file. As a result, a missing export simply yields an empty string.
        /// </summary>
        public static String ReadResult(String FileName, AppSettings AppSettings)
        {
            string tempFilename = FileNames.TempFile + Path.GetFileNameWithoutExtension(FileName);
            string importText = Path.Combine(AppSettings.TempFolder, tempFilename + ".txt");

            String buff = String.Empty;
            try
            {
                // The pattern only matches CRLF line endings. A separator followed by bare LF
                // characters is left in the text.
                buff = GetContext(importText).Replace("________________\r\n\r\n","");
                File.Delete(importText);
            }
            catch (Exception)
            {
                Console.WriteLine("ReadResult Error.");
                buff = "";
            }
            return buff;
        }
        /// <summary>
        /// Reads the whole file, decoding it as Shift_JIS, and returns an empty string on any
        /// error. The reader is closed in finally on both paths.
        /// </summary>
        private static String GetContext(String filename)
        {
            System.IO.StreamReader sr = null;
            try
            {
                sr = new System.IO.StreamReader(filename, System.Text.Encoding.GetEncoding("shift_jis"));
                return sr.ReadToEnd();

            }
            catch
            {
                Console.WriteLine("GetContext Error.");
                return "";
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }
        /// <summary>
        /// Draws Const.TestText in black, 24-point type, at (40, 30) on a white 500×100 bitmap and
        /// saves it to filename. Returns false only if the save throws.
        /// </summary>
        public static bool CreateTestImage(string filename)
        {
            Bitmap bmp = new Bitmap(500, 100);
            bool ret = true;

            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.White);
            Font f = new Font("ＭＳ ゴシック", 24);
            g.DrawString(Const.TestText, f, Brushes.Black, 40, 30);
            try
            {
                bmp.Save(filename);
            }
            catch
            {
                ret =  false;
            }
            finally
            {
                g.Dispose();
                bmp.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Builds one image for OCR and saves it to OCRFileName. With areas in OCRRectList, each
        /// area is cut from Bmp_Src and stacked vertically in RectNo order, with a black frame
        /// around it and, in CRmode, a marker strip between neighbouring areas. With an empty list,
        /// the whole source is pasted once. In BPmode a page-break strip is added at the bottom.
        /// The first pass only computes the canvas size, and the second pass draws, so the two
        /// passes must advance by the same amounts.
        /// </summary>
        public static Size CreateOCRImage(Bitmap Bmp_Src, List<OCRRect> OCRRectList, string OCRFileName, bool CRmode, bool BPmode)
        {
            int ImageWidth = 0;
            int ImageHeight = Const.CR_BP_Margine;
            Bitmap Bmp;

            // OCR対象範囲ごとの画像データを作成
            // 画像サイズ確定（後に画像作成）
            if (OCRRectList.Count > 0)
            {                // 対象エリアあり
                foreach (OCRRect ocr in OCRRectList)
                {
                    if (ocr.Rect.sWidth > ImageWidth)
                    {
                        ImageWidth = ocr.Rect.sWidth;
                    }
                    ImageHeight += ocr.Rect.sHeight;
                }

                // OCRのイメージ左端に改行文字が入るスペースを50ピクセルとる
                if (ImageWidth < Const.CR_BP_Width)
                {
                    ImageWidth = Const.CR_BP_Width;
                }
            }
            else
            {
                // 対象エリアなし Source画像全体を処理
                ImageWidth = Bmp_Src.Width;
                ImageHeight = Bmp_Src.Height;

                // ページ改行イメージを入れる
                if ((BPmode == true) && (ImageWidth < Const.CR_BP_Width))
                {
                    ImageWidth = Const.CR_BP_Width;
                }
            }

            if (OCRRectList.Count > 0)
            {                    // 対象エリアあり
                // 改行イメージを入れる
                if (CRmode == true)
                {
                    // Every gap between areas gets a margin, and in CRmode also a strip of
                    // CR_BP_Height plus its own margin. Example with two areas of heights 40 and
                    // 60, margin M and strip height H: the height is M + 100 + M + (H + M) = 100 +
                    // 3M + H.
                    ImageHeight += (Const.CR_BP_Margine * (OCRRectList.Count - 1)) + ((Const.CR_BP_Height + Const.CR_BP_Margine) * (OCRRectList.Count - 1));
                }
                else
                {
                    ImageHeight += (Const.CR_BP_Margine * (OCRRectList.Count - 1));
                }
            }
            if (BPmode == true)
            {
                // A fixed 100 pixels is reserved for the page-break strip drawn after the last
                // piece.
                ImageHeight += 100;
            }

            // 各OCR対象のイメージを作成
            Graphics g2;
            Bitmap Bmp_dest;

            // 改行文字列データの確定
            Bmp = new Bitmap(ImageWidth, Const.CR_BP_Height);
            // The line-break strip is drawn once here and then pasted into every gap in the loop
            // below.
            Graphics g = Graphics.FromImage(Bmp);
            g.Clear(Color.White);
            Font f = new Font("ＭＳ ゴシック", 24);
            // FairResult turns the recognised copy of this text back into line breaks.
            g.DrawString(Const.CRText, f, Brushes.Black, 0, 10);
            g.Dispose();
            f.Dispose();

            // 結合画像データの作成
            Bitmap imgOutput = new Bitmap(ImageWidth + 100, ImageHeight + Const.CR_BP_Margine);
            // The canvas is 100 pixels wider and one margin taller than the computed size. In the
            // example above the drawing loop ends at 100 + 4M + H, which equals this height.
            g = Graphics.FromImage(imgOutput);
            // Parts of the canvas that no piece covers stay transparent rather than white.
            g.Clear(Color.Transparent);

            // 結合画像にOCR対象のイメージをペースト
            int CurrentHeight = Const.CR_BP_Margine;
            // List.Sort reorders the caller's list in place by ascending RectNo, so the paste
            // order follows RectNo and not the original list order.
            OCRRectList.Sort((no1, no2) => no1.Rect.RectNo - no2.Rect.RectNo);
            if (OCRRectList.Count > 0)
            {                // 対象エリアあり
                OCRRectList.Sort((no1, no2) => no1.Rect.RectNo - no2.Rect.RectNo);
                int OCRCount = 0;
                foreach (OCRRect ocr in OCRRectList)
                {
                    OCRCount++;
                    Rectangle rectsrc;
                    Rectangle rectdest;
                    // 取り出し用領域
                    rectsrc = new Rectangle(ocr.Rect.sX, ocr.Rect.sY, ocr.Rect.sWidth, ocr.Rect.sHeight);
                    // Each area is first copied into its own bitmap of exactly its size and then
                    // drawn at the left margin at the current height.
                    Bmp_dest = new Bitmap(ocr.Rect.sWidth, ocr.Rect.sHeight);
                    rectdest = new Rectangle(0, 0, ocr.Rect.sWidth, ocr.Rect.sHeight);
                    g2 = Graphics.FromImage(Bmp_dest);
                    g2.DrawImage(Bmp_Src, rectdest, rectsrc, GraphicsUnit.Pixel);

                    g.DrawImage(Bmp_dest, Const.CR_BP_Margine, CurrentHeight, ocr.Rect.sWidth, ocr.Rect.sHeight);
                    // OCR対象イメージの周りに格子枠を書きます
                    g.DrawRectangle(Pens.Black, 49, CurrentHeight - 1, ocr.Rect.sWidth + 1, ocr.Rect.sHeight + 1);
                    CurrentHeight += ocr.Rect.sHeight + Const.CR_BP_Margine;

                        // OCRCount < Count leaves out a strip after the last area, matching the
                        // Count - 1 gaps counted in the first pass.
                        if (CRmode == true && OCRCount < OCRRectList.Count)
                        {
                            g.DrawImage(Bmp, Const.CR_BP_Margine, CurrentHeight, Bmp.Width, Bmp.Height);
                            CurrentHeight += Bmp.Height + Const.CR_BP_Margine;
                        }
                    Bmp_dest.Dispose();
                    g2.Dispose();
                }
            }
            else
            {
                // 対象エリアなし Source画像全体を処理
                Bitmap Bmp_Dest;
                Rectangle rectdest;

                // 取り出し用領域
                Bmp_Dest = new Bitmap(Bmp_Src.Width, Bmp_Src.Height);
                // The whole image is copied one to one, and unlike the area branch it gets no
                // frame and no line-break strip.
                rectdest = new Rectangle(0, 0, Bmp_Src.Width, Bmp_Src.Height);
                g2 = Graphics.FromImage(Bmp_Dest);
                g2.DrawImage(Bmp_Src, rectdest, rectdest, GraphicsUnit.Pixel);

                g.DrawImage(Bmp_Dest, Const.CR_BP_Margine, CurrentHeight, Bmp_Src.Width, Bmp_Src.Height);
                CurrentHeight += Bmp_Src.Height + Const.CR_BP_Margine;

                Bmp_Dest.Dispose();
                g2.Dispose();
            }

            // ページ改行イメージを入れる
            if (BPmode == true)
            {
                // 改ページ文字列データの確定
                Bitmap bmp_cp = new Bitmap(ImageWidth, Const.CR_BP_Height);
                // The page-break strip is drawn at CurrentHeight, directly under the last pasted
                // piece and its margin.
                Graphics g2d = Graphics.FromImage(bmp_cp);
                g2d.Clear(Color.White);
                f = new Font("ＭＳ ゴシック", 24);
                g2d.DrawString(Const.PBText, f, Brushes.Black, 0, 10);
                g2d.Dispose();
                f.Dispose();
                g.DrawImage(bmp_cp, Const.CR_BP_Margine, CurrentHeight, bmp_cp.Width, bmp_cp.Height);
                bmp_cp.Dispose();
            }

            // 結合ファイルのセーブ
            imgOutput.Save(OCRFileName);

            // The size returned is that of the enlarged canvas, not ImageWidth and ImageHeight.
            Size retSize = imgOutput.Size;

            imgOutput.Dispose();
            Bmp.Dispose();

            g.Dispose();

            return retSize;
        }

        /// <summary>
        /// Cleans OCR text. Every "|" is removed. In CRmode each recognised Const.CRText followed
        /// by CRLF is replaced with OCRRectCRNums CRLFs. Finally, when batchReplace is set, the
        /// RepList replacements from Func.BatchReplace are applied.
        /// </summary>
        public static string FairResult(String buff, AppSettings AppConfig, bool batchReplace)
        {
            // 変換中に入るかもしれない「|」を削除
            buff = buff.Replace("|", "");

            string res;
            // 改行イメージ文字列を改行に変換
            if (AppConfig.OCRRectCR == true)
            {
                string cr = System.String.Empty;
                // Example: OCRRectCRNums = 2 turns each marker line into "\r\n\r\n". A value of 0
                // or less removes marker lines entirely.
                for (int i = 0; i < AppConfig.OCRRectCRNums; i++)
                {
                    cr += "\r\n";
                }
                // The replacement only happens when OCR read the marker exactly and it is followed
                // by CRLF. Any other reading stays in the text.
                res = buff.Replace(Const.CRText + "\r\n", cr);

            }
            else
            {
                res = buff;
            }
            // 指定文字展開
            if (batchReplace == true)
            {
                res = Func.BatchReplace(res, AppConfig.RepList);
            }

            return res;
        }
        /// <summary>
        /// Stacks every image file whose entry has the given index, in list order and left-aligned
        /// at x = 0, into one PNG named Const.OCRTempFileName + (index + 1) in TempFolder, and
        /// returns that path. Each source file is deleted once it has been drawn. At least one
        /// entry must carry the index, because a height of 0 is not a valid Bitmap size.
        /// </summary>
        public static string CombineImages(int index, List<OCRImageInfo> lviList, string TempFolder)
        {
            // 取り出して結合させるファイルの最大サイズを把握
            int ImageWidth = 0;
            int ImageHeight = 0;

            foreach (OCRImageInfo imageInfo in lviList)
            {
                if (imageInfo.Index == index)
                {
                    Size s = imageInfo.ImageSize;
                    if (s.Width > ImageWidth)
                    {
                        ImageWidth = s.Width;
                    }

                    ImageHeight += s.Height;
                }
            }

            // The width is at least CR_BP_Width, matching the minimum used by CreateOCRImage.
            ImageWidth = (ImageWidth < Const.CR_BP_Width) ? Const.CR_BP_Width : ImageWidth;

            // 新画像作成
            Bitmap imgCompose = new Bitmap(ImageWidth, ImageHeight);
            Graphics g = Graphics.FromImage(imgCompose);

            g.Clear(Color.Transparent);


            // 新画像に取り出したイメージファイルをペースト
            int CurrentHeight = 0;

            foreach (OCRImageInfo le in lviList)
            {
                if (le.Index == index)
                {
                    // The canvas height was summed from ImageSize, but the drawing uses the real
                    // dimensions of each loaded file.
                    Bitmap Img = new Bitmap(le.OCRTempFileName);
                    g.DrawImage(Img, 0, CurrentHeight, Img.Width, Img.Height);
                    CurrentHeight += Img.Height;
                    Img.Dispose();

                    // 処理が終わったファイルは削除。
                    File.Delete(le.OCRTempFileName);
                }
            }

            // クラウドOCR送信用ファイルのセーブ
            string filename = Path.Combine(TempFolder, Const.OCRTempFileName + (index + 1).ToString() + ".png");
            imgCompose.Save(filename);

            imgCompose.Dispose();
            g.Dispose();

            return filename;
        }

        /// <summary>
        /// Splits inputString at every occurrence of token and drops empty pieces. Example: "aXXbX"
        /// with token "X" gives ["a", "b"]. The token must not be empty, because IndexOf finds an
        /// empty string at startIndex itself and startIndex would then never advance.
        /// </summary>
        public static string[] ExtractStringsUntilToken(string inputString, string token)
        {
            List<string> extractedStrings = new List<string>();
            int tokenIndex = 0;
            int startIndex = 0;

            // 指定した文字列が見つからなくなるまでループ
            while ((tokenIndex = inputString.IndexOf(token, startIndex)) != -1)
            {
                // 現在の開始位置から指定文字列までの部分をリストに追加
                string extracted = inputString.Substring(startIndex, tokenIndex - startIndex);
                // Adjacent tokens, or a token at the very start, produce empty pieces, and this
                // check skips them.
                if (!string.IsNullOrEmpty(extracted))
                {
                    extractedStrings.Add(extracted);
                }

                // 指定した文字列の次から検索を再開
                startIndex = tokenIndex + token.Length;
            }

            // 最後の指定文字列から文字列の終わりまでを追加（もし残りがあれば）
            string remaining = inputString.Substring(startIndex);
            if (!string.IsNullOrEmpty(remaining))
            {
                extractedStrings.Add(remaining);
            }

            return extractedStrings.ToArray();
        }
    }
}
