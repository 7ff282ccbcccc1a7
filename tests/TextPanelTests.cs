/*
 * Tests for the image viewer's text panel. Each test opens a viewer on a blank 400x300 bitmap,
 * writes text into its TbResult box, sets fields on a SearchInfo and invokes the viewer's search
 * or replace handlers by name through TestEnv, then checks the selection or the text. The last
 * test first saves batch replace rules through the replace settings dialog, then applies them in
 * the viewer and undoes the result.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GoDriveOCR.Tests
{
    public class TextPanelTests
    {
        static FormImageViewer OpenWithText(AppSettings settings, string text)
        {
            // The bitmap is only a blank image for the viewer to open, since these tests look at
            // nothing but the text box.
            FormImageViewer viewer = TestEnv.OpenViewer(settings, "text.png", new Bitmap(400, 300), null);
            TestEnv.Get<TextBoxEx>(viewer, "TbResult").Text = text;
            return viewer;
        }

        static void Search(FormImageViewer viewer, string handler, SearchInfo si)
        {
            // Search handlers get the SearchInfo wrapped in SearchEventArgs as their only
            // argument, unlike the button handlers, which get a sender and EventArgs.
            TestEnv.Call(viewer, handler, new SearchEventArgs() { SeachInfo = si });
        }

        [Fact]
        public void FindGoesForwardAndBackwardWithCaseAndRegex()
        {
            FormImageViewer viewer = OpenWithText(TestEnv.Settings(), "Abc abc ABC a1c");
            TextBoxEx result = TestEnv.Get<TextBoxEx>(viewer, "TbResult");
            SearchInfo si = TestEnv.Get<SearchInfo>(viewer, "SInfo");
            si.SearchText = "abc";
            si.Distination = true;

            // In "Abc abc ABC a1c" a case-sensitive forward search skips "Abc" at 0 and selects
            // index 4. With case ignored, the next search continues from there and finds "ABC" at
            // 8. Searching backward from 8 returns to 4.
            Search(viewer, "CallBackSearch", si);
            Assert.Equal(4, result.SelectionStart);
            si.IgnoreCase = true;
            Search(viewer, "CallBackSearch", si);
            Assert.Equal(8, result.SelectionStart);
            si.Distination = false;
            Search(viewer, "CallBackSearch", si);
            Assert.Equal(4, result.SelectionStart);

            si.SearchText = "a[0-9]c";
            si.RegularExpression = true;
            si.Distination = true;
            // IgnoreCase is still on here. Forward from 4, the pattern matches only "a1c", at 12,
            // with length 3.
            Search(viewer, "CallBackSearch", si);
            Assert.Equal(12, result.SelectionStart);
            Assert.Equal(3, result.SelectionLength);
            viewer.Close();
        }

        [Fact]
        public void ReplaceOffersEveryOccurrenceWhenEachIsSkipped()
        {
            FormImageViewer viewer = OpenWithText(TestEnv.Settings(), "aaaa");
            TextBoxEx result = TestEnv.Get<TextBoxEx>(viewer, "TbResult");
            SearchInfo si = TestEnv.Get<SearchInfo>(viewer, "SInfo");
            si.SearchText = "a";
            si.ReplaceText = "xyz";
            si.Confirm = true;
            si.ReplaceStartPos = SearchInfo.ReplaceStartPositionMode.TopToButtom;

            // 確認画面には毎回「いいえ」で答える（同じ箇所を繰り返すときは8回目で中止）
            var offered = new List<int>();
            // A Windows Forms timer ticks on the UI thread, so it can answer the modal
            // confirmation dialog while that dialog's message loop runs. Setting DialogResult
            // closes the dialog.
            var answer = new Timer() { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                // The list of open forms is copied first because closing the dialog while looping
                // could change the collection being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form is FormReplaceConfirm && form.Visible)
                    {
                        // The caret position when the dialog appears is the occurrence being
                        // offered.
                        offered.Add(result.SelectionStart);
                        form.DialogResult = offered.Count < 8 ? DialogResult.No : DialogResult.Cancel;
                    }
                }
            };
            answer.Start();
            Search(viewer, "CallBackReplace", si);
            // Each "No" leaves the text as it is, so the next search starts past that character
            // and all four "a"s are offered in turn.
            Assert.Equal(new[] { 0, 1, 2, 3 }, offered);

            // 正規表現で末尾から先頭へ
            offered.Clear();
            si.RegularExpression = true;
            si.ReplaceStartPos = SearchInfo.ReplaceStartPositionMode.CurrentToTop;
            // Position 4 is the end of "aaaa". CurrentToTop then walks back 3, 2, 1, 0.
            result.SelectionStart = 4;
            Search(viewer, "CallBackReplace", si);
            answer.Dispose();

            Assert.Equal(new[] { 3, 2, 1, 0 }, offered);
            Assert.Equal("aaaa", result.Text);
            viewer.Close();
        }

        [Fact]
        public void ReplaceWithoutConfirmationChangesEveryMatch()
        {
            FormImageViewer viewer = OpenWithText(TestEnv.Settings(), "a1b4711c");
            TextBoxEx result = TestEnv.Get<TextBoxEx>(viewer, "TbResult");
            SearchInfo si = TestEnv.Get<SearchInfo>(viewer, "SInfo");
            si.SearchText = "[0-9]+";
            // In .NET regex replacements $0 is the whole match, so "1" becomes "#1#" and the
            // greedy run "4711" becomes "#4711#".
            si.ReplaceText = "#$0#";
            si.RegularExpression = true;
            si.Confirm = false;
            si.ReplaceStartPos = SearchInfo.ReplaceStartPositionMode.TopToButtom;

            Search(viewer, "CallBackReplace", si);
            Assert.Equal("a#1#b#4711#c", result.Text);

            // 大文字小文字を区別しない通常の置換
            result.Text = "Abc abc";
            si.SearchText = "abc";
            si.ReplaceText = "x";
            si.RegularExpression = false;
            si.IgnoreCase = true;
            Search(viewer, "CallBackReplace", si);

            Assert.Equal("x x", result.Text);
            viewer.Close();
        }

        [Fact]
        public void BatchReplaceRulesAreKeptAppliedAndUndone()
        {
            AppSettings settings = TestEnv.Settings();
            using (var dialog = new FormReplaceSettings(settings, new SearchInfo()))
            {
                DataGridView grid = TestEnv.Get<DataGridView>(dialog, "DgRepList");
                grid.Rows.Clear();
                // The rules run in row order, so "ａa" first becomes "aa" and then "bb". In the
                // opposite order it would end as "ab".
                grid.Rows.Add("ａ", "a");
                grid.Rows.Add("a", "b");
                TestEnv.Call(dialog, "BtnOK_Click", null, System.EventArgs.Empty);
            }
            // Loading the settings back shows that OK saved both rules.
            Assert.Equal(2, AppSettings.Load().RepList.Count);

            FormImageViewer viewer = OpenWithText(settings, "ａa");
            TextBoxEx result = TestEnv.Get<TextBoxEx>(viewer, "TbResult");
            TestEnv.Call(viewer, "BtnReplaceAll_Click", null, System.EventArgs.Empty);
            Assert.Equal("bb", result.Text);

            // A single undo restores the text from before the batch replace, and redo becomes
            // available afterwards.
            TestEnv.Call(viewer, "CmTextUndo_Click", null, System.EventArgs.Empty);
            Assert.Equal("ａa", result.Text);
            Assert.True(result.Redoable);
            viewer.Close();
        }
    }
}
