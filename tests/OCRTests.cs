using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace GoDriveOCR.Tests
{
    public class OCRTests
    {
        [Fact]
        public async Task TestImageIsRecognisedThroughDrive()
        {
            AppSettings settings = TestEnv.Settings();
            settings.GoogleFolderID = OCR.GetFileID(settings.GoogleFolderName, settings);
            Assert.True(Func.CheckGoogleFolderID(settings.GoogleFolderID));

            string filename = Path.Combine(settings.TempFolder, FileNames.TestImageFile);
            Assert.True(OCR.CreateTestImage(filename));
            // Upload, download and delete must run in this order, because the result file is read
            // only after the Drive copy is gone.
            await OCR.Upload(filename, settings, "ja");
            await OCR.Download(filename, settings);
            await OCR.DeleteGoogleDriveFile(filename, settings);

            Assert.Equal(Const.TestText, OCR.ReadResult(filename, settings));
            // After the delete the test image's name no longer resolves to an id.
            Assert.Equal("", OCR.GetFileID("_GoDriveOCR_tempTestImage", settings));
        }

        [Fact]
        public void CombineImagesJoinsThePagesOfOneIndex()
        {
            string dir = Path.Combine(Path.GetTempPath(), "GoDriveOCR_combine");
            Directory.CreateDirectory(dir);
            var list = new List<OCRImageInfo>();
            // Pages 0 and 2 carry index 0 and are joined. Page 1 carries index 1 and is left
            // alone.
            int[] indexes = { 0, 1, 0 };
            for (int i = 0; i < indexes.Length; i++)
            {
                string file = Path.Combine(dir, "page" + i + ".png");
                using (var bmp = new Bitmap(100 + i, 40))
                {
                    bmp.Save(file);
                }
                list.Add(new OCRImageInfo { Index = indexes[i], OCRTempFileName = file, ImageSize = new Size(100 + i, 40) });
            }

            string combined = OCR.CombineImages(0, list, dir);

            Assert.Equal(Path.Combine(dir, "GoDriveOCR_temp_1.png"), combined);
            using (var bmp = new Bitmap(combined))
            {
                // The two 40-pixel pages stack to 80. The width of 850 comes from CombineImages,
                // not from the pages' 100 and 102.
                Assert.Equal(new Size(850, 80), bmp.Size);
            }
            Assert.False(File.Exists(list[0].OCRTempFileName));
            Assert.True(File.Exists(list[1].OCRTempFileName));
        }

        [Fact]
        public void ExtractStringsUntilTokenDropsEmptyPieces()
        {
            // Leading, trailing and back-to-back tokens yield no empty strings.
            Assert.Equal(new[] { "a", "b", "c" }, OCR.ExtractStringsUntilToken("::a::b::::c", "::"));
        }
    }
}
