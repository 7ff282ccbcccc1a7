using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GoDriveOCR.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsAreLoadedBack()
        {
            // Load and Save share one config folder across tests, so the assembly runs tests one
            // at a time.
            AppSettings settings = AppSettings.Load();
            string folder = Path.Combine(Path.GetTempPath(), "GoDriveOCR_work");
            settings.GrayScale = true;
            settings.TextInfo.Font = new Font(FontFamily.GenericMonospace, 15, FontStyle.Bold);
            settings.TextInfo.Color = "Red";
            settings.RepList = new List<ReplaceItem> { new ReplaceItem { SearchText = "ａ", ReplaceText = "a" } };
            settings.TempFolderEnabled = true;
            settings.SelectedTempFolder = folder;
            settings.Save();

            AppSettings loaded = AppSettings.Load();

            Assert.True(loaded.GrayScale);
            Assert.Equal(settings.TextInfo.Font, loaded.TextInfo.Font);
            Assert.Equal("Red", loaded.TextInfo.Color);
            Assert.Equal("a", loaded.RepList[0].ReplaceText);
            // With the option on, TempFolder follows SelectedTempFolder and the folder is created.
            Assert.Equal(folder, loaded.TempFolder);
            Assert.True(Directory.Exists(folder));

            loaded.TempFolderEnabled = false;
            loaded.Save();
            // Turning the option off leaves this object's TempFolder as it was. Only a fresh Load
            // falls back to the system temp path.
            Assert.Equal(folder, loaded.TempFolder);
            Assert.Equal(Path.Combine(Path.GetTempPath(), FileNames.TempFolder), AppSettings.Load().TempFolder);
        }

        [Fact]
        public void DialogSavesOnlyAfterAChange()
        {
            AppSettings settings = AppSettings.Load();
            settings.AutoReplace = false;
            using (var form = new FormConfig(settings, 0))
            {
                Button save = TestEnv.Get<Button>(form, "BtnSave");
                // Save stays disabled until a setting changes.
                Assert.False(save.Enabled);

                TestEnv.Get<CheckBox>(form, "CbAutoReplace").Checked = true;
                Assert.True(save.Enabled);
                TestEnv.Call(form, "BtnSave_Click", null, System.EventArgs.Empty);
            }
            Assert.True(AppSettings.Load().AutoReplace);
        }

        [Fact]
        public void DroppedKeyFileIsInstalled()
        {
            AppSettings settings = TestEnv.Settings();
            string dest = Path.Combine(AppSettings.ConfigFolder, FileNames.JsonFile);
            // The destination is removed first so that an install can be told apart from a
            // leftover file.
            File.Delete(dest);
            // The space in the name checks that such paths are handled.
            string dropped = Path.Combine(Path.GetTempPath(), "dropped key.json");
            File.WriteAllText(dropped, TestEnv.NewKeyFile());

            using (var form = new FormConfig(settings, 2))
            {
                Label status = TestEnv.Get<Label>(form, "LbJSONStatus");
                // This path ends in .txt and is never written. After the drop, nothing may appear
                // at the destination.
                Drop(form, Path.ChangeExtension(dropped, ".txt"));
                Assert.False(File.Exists(dest));

                Drop(form, dropped);
                Assert.Equal("設定済", status.Text);
                Assert.Equal(File.ReadAllText(dropped), File.ReadAllText(dest));
                Assert.Equal(dest, settings.JSON_KeyfileName);
                Assert.Equal(FileNames.GoogleDriveFolder, TestEnv.Get<Label>(form, "LbGoogleFolderID").Text);
                Assert.True(TestEnv.Get<Button>(form, "BtnCheck").Enabled);
            }
        }

        static void Drop(FormConfig form, string file)
        {
            var data = new DataObject(DataFormats.FileDrop, new[] { file });
            // Calls the drop handler directly with a FileDrop payload holding one path.
            TestEnv.Call(form, "LbJSONStatus_DragDrop", null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }
    }
}
