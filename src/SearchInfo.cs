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
