using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GoDriveOCR.Tests
{
    public class EditorTests
    {
        [Fact]
        public void ImageFitsTheWindowAndAnEditIsSavedOnClose()
        {
            AppSettings settings = TestEnv.Settings();
            var page = new Bitmap(1200, 800);
            Graphics.FromImage(page).Clear(Color.Black);
            FormImageViewer viewer = TestEnv.OpenViewer(settings, "rotate.png", page, null);
            Assert.Equal("1200×800", TestEnv.Get<ToolStripStatusLabel>(viewer, "TsSize").Text);
            // The viewer is expected to open this page at half scale, so the 1200-pixel width
            // shows as 600.
            Assert.Equal(1200 * 0.5f, TestEnv.Get<PictureBox>(viewer, "PicImage").Width);

            // 消しゴムのまま右に回してから、回す前の高さより下を消す
            TestEnv.Call(viewer, "BtnEraser_Click", null, System.EventArgs.Empty);
            TestEnv.Call(viewer, "BtnRRight_Click", null, System.EventArgs.Empty);
            // At half scale the click at (200, 500) lands on image pixel (400, 1000). That pixel
            // lies below the 800-pixel height the page had before it was turned.
            TestEnv.Call(viewer, "PicImage_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 200, 500, 0));
            // Closing writes the edited image back to the work file and stores the panel width and
            // window bounds in the settings. The asserts below depend on that.
            viewer.Close();

            // The bytes are read into memory so the Bitmap does not hold the saved file open.
            using (var saved = new Bitmap(new MemoryStream(File.ReadAllBytes(Path.Combine(settings.TempFolder, "rotate.png")))))
            {
                Assert.Equal(new Size(800, 1200), saved.Size);
                Assert.Equal(ColorTranslator.FromHtml(settings.BackgroundColor).ToArgb(), saved.GetPixel(400, 1000).ToArgb());
            }
            Assert.Equal(TestEnv.Get<Panel>(viewer, "PnResult").Width, settings.TextInfo.Width);
            Assert.Equal(viewer.Bounds, settings.WindowRect);
        }

        [Fact]
        public void FramesAreRecognisedInTheirOrder()
        {
            AppSettings settings = TestEnv.Settings();
            settings.GoogleFolderID = OCR.GetFileID(settings.GoogleFolderName, settings);
            Assert.True(Func.IsConnectedToNet());
            var frames = new OCRRectList();
            // Frame 1 covers the lower line (WORLD) and frame 2 the upper one (HELLO). WORLD first
            // in the result shows that frames are read by number, not by position.
            frames.Add(new OCRRect(new RectInfo(80, 380, 700, 120, 1, 1, RectState.OutOfRect)));
            frames.Add(new OCRRect(new RectInfo(80, 80, 700, 120, 1, 2, RectState.OutOfRect)));
            FormImageViewer viewer = TestEnv.OpenViewer(settings, "frames.png", TestEnv.Page("HELLO", "WORLD"), frames);
            TextBoxEx result = TestEnv.Get<TextBoxEx>(viewer, "TbResult");

            TestEnv.Call(viewer, "ExecuteOCR");
            // Waits until the result box is enabled again and holds text, or until the 30 seconds
            // run out.
            TestEnv.Pump(() => result.Enabled && result.Text != "");
            viewer.Close();

            Assert.Matches("^WORLD\\s+HELLO$", result.Text);
        }

        [Fact]
        public void ZoomKeepsTheSourceRectangle()
        {
            // Source values are the shown ones divided by the scale, rounded: 99/1.4 ≈ 70.7 → 71,
            // 41/1.4 ≈ 29.3 → 30, 140/1.4 = 100, 70/1.4 = 50.
            var rect = new RectInfo(99, 41, 140, 70, 1.4f, 0, RectState.OutOfRect);
            Assert.Equal(new Rectangle(71, 30, 100, 50), new Rectangle(rect.sX, rect.sY, rect.sWidth, rect.sHeight));

            rect.Scale = 0.3f;
            // Going through 0.3 and back must not let rounding drift the source rectangle.
            rect.SetZoomPos();
            rect.Scale = 1.4f;
            rect.SetZoomPos();

            Assert.Equal(new Rectangle(71, 30, 100, 50), new Rectangle(rect.sX, rect.sY, rect.sWidth, rect.sHeight));
        }

        [Fact]
        public void RectangleHitTestFindsHandlesEdgesAndInside()
        {
            var rect = new RectInfo(10, 10, 100, 50, 1, 0, RectState.OutOfRect);
            // A point just outside the corner still counts as the corner handle.
            Assert.Equal(RectState.TopLeft, rect.CheckRectRange(11, 9));
            Assert.Equal(RectState.BottomRight, rect.CheckRectRange(110, 60));
            Assert.Equal(RectState.Right, rect.CheckRectRange(108, 30));
            Assert.Equal(RectState.Inside, rect.CheckRectRange(50, 30));
            Assert.Equal(RectState.OutOfRect, rect.CheckRectRange(200, 30));
        }

        [Fact]
        public void FramesAreRenumberedAfterADelete()
        {
            var frames = new OCRRectList();
            for (int no = 1; no <= 3; no++)
            {
                frames.Add(new OCRRect(new RectInfo(no * 100, 0, 50, 50, 1, no, RectState.OutOfRect)));
            }

            // A point outside every frame gives a rectangle with number 0 and state OutOfRect, not
            // null.
            Assert.Equal(0, frames.CheckRectRange(5, 5, RectMode.OCRRect).Rect.RectNo);
            Assert.Equal(RectState.OutOfRect, frames.CheckRectRange(5, 5, RectMode.OCRRect).Rect.State);
            // Numbers 3 and 1 trade places, and the list keeps its order.
            frames.ChangeRectNo(3, 1);
            Assert.Equal(new[] { 3, 2, 1 }, frames.List.ConvertAll(r => r.Rect.RectNo));

            // Deleting number 2 of three returns 2, of two returns 1, and deleting the last frame
            // returns 0.
            Assert.Equal(2, frames.RemoveActive(2));
            Assert.Equal(new[] { 2, 1 }, frames.List.ConvertAll(r => r.Rect.RectNo));
            Assert.Equal(1, frames.RemoveActive(2));
            Assert.Equal(0, frames.RemoveActive(1));
        }

        [Fact]
        public void FramesTurnWithTheImage()
        {
            var frames = new OCRRectList();
            frames.Add(new OCRRect(new RectInfo(10, 20, 30, 40, 1, 1, RectState.OutOfRect)));

            // 200x100の画像を右に回すと100x200
            frames.Rotate(100, 200, Rotation.Right);
            RectInfo r = frames.List[0].Rect;
            Assert.Equal(new Rectangle(40, 10, 40, 30), new Rectangle(r.X, r.Y, r.Width, r.Height));

            frames.Rotate(200, 100, Rotation.Left);
            r = frames.List[0].Rect;
            Assert.Equal(new Rectangle(10, 20, 30, 40), new Rectangle(r.X, r.Y, r.Width, r.Height));
        }
    }
}
