using System.Diagnostics;
using System.IO;
using System.Reflection;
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
            string drive = System.Environment.GetEnvironmentVariable("DRIVE_STANDIN_ROOT");
            Directory.CreateDirectory(Path.Combine(drive, FileNames.GoogleDriveFolder));
            AppSettings settings = AppSettings.Load();
            if (!File.Exists(settings.JSON_KeyfileName))
            {
                Directory.CreateDirectory(AppSettings.ConfigFolder);
                File.WriteAllText(settings.JSON_KeyfileName, NewKeyFile());
            }
            settings.OnlineState = Func.IsConnectedToNet();
            return settings;
        }

        // 非公開のコントロールやハンドラを、利用者の操作の代わりに使う
        public static T Get<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            return obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, args);
        }

        public static string NewKeyFile()
        {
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
