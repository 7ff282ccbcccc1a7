using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GoDriveOCR;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GoDriveOCR.Tests
{
    /// <summary>
    /// 使い捨てのサービスアカウントキーとDrive代替のフォルダを用意して設定を読み込む。
    /// </summary>
    static class TestEnv
    {
        public static AppSettings Settings()
        {
            // DRIVE_STANDIN_ROOT must be set, since Path.Combine throws on null. The Drive folder
            // is created under it so that GetFileID can find it.
            string drive = System.Environment.GetEnvironmentVariable("DRIVE_STANDIN_ROOT");
            Directory.CreateDirectory(Path.Combine(drive, FileNames.GoogleDriveFolder));
            AppSettings settings = AppSettings.Load();
            // A key is written only when none exists yet. It is a real RSA key so that the
            // credential can be parsed.
            if (!File.Exists(settings.JSON_KeyfileName))
            {
                Directory.CreateDirectory(AppSettings.ConfigFolder);
                File.WriteAllText(settings.JSON_KeyfileName, NewKeyFile());
            }
            settings.OnlineState = Func.IsConnectedToNet();
            return settings;
        }

        /// <summary>
        /// 起動時と同じように作業フォルダの画像で編集画面を開く。
        /// </summary>
        public static FormImageViewer OpenViewer(AppSettings settings, string name, Bitmap image, OCRRectList frames)
        {
            string file = Path.Combine(settings.TempFolder, name);
            image.Save(file, ImageFormat.Png);
            var ii = new ImageInfo() { EditFileName = file, DispName = name, OCRLanguage = "en", OCRRectList = frames };
            var viewer = new FormImageViewer(ii, settings);
            viewer.Show();
            // The context is swapped only after the image has loaded, so that loading is not
            // routed through the queue.
            Pump(() => Get<PictureBox>(viewer, "PicImage").Image != null);
            // プログラムと同じく、awaitの続きは画面のスレッドで動かす（コントロールを作った後に入れる）
            SynchronizationContext.SetSynchronizationContext(Context);
            return viewer;
        }

        // 条件が整うまでメッセージとawaitの続きを処理する（最大30秒）
        public static void Pump(System.Func<bool> done)
        {
            // 3000 rounds of 10 ms give the 30 seconds. On timeout it returns quietly, and the
            // caller's assert reports the failure.
            for (int i = 0; i < 3000 && !done(); i++)
            {
                Application.DoEvents();
                System.Action next;
                while (Context.Queue.TryDequeue(out next)) next();
                Thread.Sleep(10);
            }
        }

        // MonoのWindowsFormsSynchronizationContextは最初に使ったスレッドに送るので、テストのスレッドで続きを動かす
        static readonly PumpContext Context = new PumpContext();

        class PumpContext : SynchronizationContext
        {
            public readonly ConcurrentQueue<System.Action> Queue = new ConcurrentQueue<System.Action>();

            /// <summary>
            /// Only Post is queued. Send keeps the base behaviour and runs at once on the caller's
            /// thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                Queue.Enqueue(() => d(state));
            }
        }

        public static Bitmap Page(string upper, string lower)
        {
            var bmp = new Bitmap(1000, 600);
            using (Graphics g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 48))
            {
                g.Clear(Color.White);
                // The two lines sit at y 100 and y 400 on a 600-high page, so separate frames can
                // each cover one.
                g.DrawString(upper, font, Brushes.Black, 100, 100);
                g.DrawString(lower, font, Brushes.Black, 100, 400);
            }
            return bmp;
        }

        // 非公開のコントロールやハンドラを、利用者の操作の代わりに使う
        public static T Get<T>(object obj, string name)
        {
            // Only non-public instance fields. An unknown name gives null from GetField and then a
            // NullReferenceException.
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            // Exceptions thrown by the called method arrive wrapped in a
            // TargetInvocationException. With no arguments given, an empty array is passed.
            return obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, args);
        }

        public static string NewKeyFile()
        {
            // Needs openssl on the PATH.
            var psi = new ProcessStartInfo("openssl", "genpkey -algorithm RSA -pkeyopt rsa_keygen_bits:2048 -quiet")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            string pem;
            using (Process p = Process.Start(psi))
            {
                pem = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            return "{\"type\": \"service_account\", \"project_id\": \"try\", \"private_key_id\": \"1\", \"private_key\": \""
                + pem.Replace("\n", "\\n") + "\", \"client_email\": \"try@try.iam.gserviceaccount.com\", \"client_id\": \"1\"}";
        }
    }
}
