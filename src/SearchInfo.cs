/*
 * Holds the search and replace options with their input histories, an EventArgs that carries them,
 * and one row of the batch list that Func.BatchReplace applies in order.
 */
using System;
using System.Collections.Generic;

namespace GoDriveOCR
{
    /// <summary>
    /// 検索・置換の条件。FormSearch / FormReplace が設定し、編集画面が実行する。
    /// </summary>
    public class SearchInfo
    {
        public enum ReplaceStartPositionMode
        {
            CurrentToButtom,
            CurrentToTop,
            TopToButtom,
        }

        public ReplaceStartPositionMode ReplaceStartPos { get; set; }
        public string SearchText { get; set; } = "";
        public string ReplaceText { get; set; } = "";
        public bool Distination { get; set; } = true;       // true:下方向
        public bool IgnoreCase { get; set; }
        public bool RegularExpression { get; set; }
        public bool Confirm { get; set; }
        public bool Closed { get; set; }
        public List<string> SearchTextHistory { get; set; }
        public List<string> ReplaceTextHistory { get; set; }

        /// <summary>
        /// 入力された文字列を履歴の先頭に入れる（重複は除き、Const.FindReplaceHistoryMax件まで）。
        /// </summary>
        public static void AddHistory(List<string> history, string text)
        {
            if (history == null || string.IsNullOrEmpty(text)) return;
            // Example, if Const.FindReplaceHistoryMax were 3: history [b, c, d] plus c gives [c,
            // b, d]; adding e then gives [e, c, b, d], and the tail is cut to leave [e, c, b].
            history.Remove(text);
            history.Insert(0, text);
            if (history.Count > Const.FindReplaceHistoryMax)
            {
                history.RemoveRange(Const.FindReplaceHistoryMax, history.Count - Const.FindReplaceHistoryMax);
            }
        }
    }

    public class SearchEventArgs : EventArgs
    {
        public SearchInfo SeachInfo { get; set; }
    }

    /// <summary>
    /// 一括置換の１行（検索文字列 → 置換文字列）
    /// </summary>
    public class ReplaceItem
    {
        public string SearchText { get; set; }
        public string ReplaceText { get; set; }
    }
}
