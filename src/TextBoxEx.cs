/*
 * Extends TextBox with its own undo and redo stacks and optional end-of-line marks. OnTextChanged
 * records the previous text whenever the content changes. Undo and Redo move whole states between
 * the two stacks through Restore, and Ctrl+Z and Ctrl+Y are routed to them instead of the
 * control's own undo. SetAlltoBuff opens a bulk section that merges assignments to Text into one
 * undo step. After each WM_PAINT the marks are drawn over the text when ShowEOL is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GoDriveOCR
{
    /// <summary>
    /// 認識結果の編集用テキストボックス。改行マークの表示と、独自の元に戻す／やり直しバッファを持つ。
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private const int WM_PAINT = 0x000F;
        private const int BuffMax = 100;        // 元に戻せる回数
        /// <summary>
        /// The Mono.Runtime type exists under Mono only, so this tells Mono apart from the .NET
        /// Framework.
        /// </summary>
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// バッファに保存する１つの状態（テキストとキャレット位置）
        /// </summary>
        private struct TextState
        {
            public string Text;
            public int Pos;
        }

        private List<TextState> UndoBuff = new List<TextState>();
        private List<TextState> RedoBuff = new List<TextState>();
        /// <summary>
        /// State as of the last change seen; OnTextChanged pushes it as the before-state of the
        /// next recorded change.
        /// </summary>
        private TextState Current = new TextState() { Text = "", Pos = 0 };
        private bool Restoring = false;     // Undo/Redo中は記録しない
        private bool Bulk = false;          // SetAlltoBuff後の一括変更中は記録しない
        private bool Assigning = false;     // Textプロパティへの代入中

        private bool _showEOL = false;
        public bool ShowEOL
        {
            get { return this._showEOL; }
            set
            {
                if (this._showEOL != value)
                {
                    this._showEOL = value;
                    this.Invalidate();
                }
            }
        }

        // 変更の無かった一括処理の前の状態（今と同じ内容）は数えない。連続する状態は必ず異なる。
        public bool Undoable
        {
            get
            {
                int n = this.UndoBuff.Count;
                // Example: SetAlltoBuff on "abc" followed by replacements that found nothing
                // leaves ["abc"] while the text is still "abc", so nothing can be undone.
                return n > 1 || (n == 1 && this.UndoBuff[0].Text != base.Text);
            }
        }
        public bool Redoable { get { return this.RedoBuff.Count > 0; } }

        /// <summary>
        /// プログラムからの代入（置換など）を区別するために代入中の印を付ける。
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                this.Assigning = true;
                try
                {
                    base.Text = value;
                }
                finally
                {
                    this.Assigning = false;
                }
            }
        }

        /// <summary>
        /// 一括変更の前に現在のテキスト全体をバッファに入れる。
        /// 続くプログラムからの変更（置換の繰り返しなど）は、キー入力か元に戻すまで１回分として扱う。
        /// </summary>
        public void SetAlltoBuff()
        {
            this.Current = new TextState() { Text = base.Text, Pos = this.SelectionStart };
            this.PushUndo(this.Current);
            this.RedoBuff.Clear();
            this.Bulk = true;
        }

        public new void Undo()
        {
            if (!this.Undoable) return;
            // A top entry equal to the current text, left there by SetAlltoBuff, is dropped so
            // that one Undo always changes the text. Example: after typing "b" into "a", UndoBuff
            // holds "a" and the text is "ab"; Undo moves "ab" to RedoBuff and restores "a", and
            // Redo reverses that.
            if (this.UndoBuff[this.UndoBuff.Count - 1].Text == base.Text)
            {
                this.UndoBuff.RemoveAt(this.UndoBuff.Count - 1);
            }
            this.RedoBuff.Add(new TextState() { Text = base.Text, Pos = this.SelectionStart });
            TextState st = this.UndoBuff[this.UndoBuff.Count - 1];
            this.UndoBuff.RemoveAt(this.UndoBuff.Count - 1);
            this.Restore(st);
        }

        public void Redo()
        {
            if (!this.Redoable) return;
            this.UndoBuff.Add(new TextState() { Text = base.Text, Pos = this.SelectionStart });
            TextState st = this.RedoBuff[this.RedoBuff.Count - 1];
            this.RedoBuff.RemoveAt(this.RedoBuff.Count - 1);
            this.Restore(st);
        }

        private void Restore(TextState st)
        {
            // Restoring stays true while base.Text raises TextChanged, so OnTextChanged records
            // nothing. Afterwards Current is the restored state, and the next edit pushes it.
            this.Restoring = true;
            try
            {
                base.Text = st.Text;
                this.SelectionStart = Math.Min(st.Pos, st.Text.Length);
                this.SelectionLength = 0;
                this.ScrollToCaret();
            }
            finally
            {
                this.Restoring = false;
            }
            this.Current = st;
            this.Bulk = false;
        }

        private void PushUndo(TextState st)
        {
            // 直前と同じ内容は重ねない
            if (this.UndoBuff.Count > 0 && this.UndoBuff[this.UndoBuff.Count - 1].Text == st.Text) return;
            this.UndoBuff.Add(st);
            // Beyond BuffMax entries the oldest state is dropped.
            if (this.UndoBuff.Count > BuffMax)
            {
                this.UndoBuff.RemoveAt(0);
            }
        }

        /// <summary>
        /// 変更のたびに変更前の状態をバッファに入れる。
        /// 表示前（コンストラクタでの初期テキスト）は記録せず、初期状態とする。
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            string text = base.Text;
            if (!this.Restoring && text != this.Current.Text)
            {
                // Changes made before the handle exists, and assignments made during a bulk
                // section, only update Current. Example: after SetAlltoBuff on "abc", replacements
                // to "xbc" and then "xyc" push nothing, so one Undo returns to "abc".
                if (this.Created && !(this.Bulk && this.Assigning))
                {
                    this.PushUndo(this.Current);
                    this.RedoBuff.Clear();
                }
                if (!this.Assigning)
                {
                    this.Bulk = false;  // キー入力で一括変更は終わり
                }
                this.Current = new TextState() { Text = text, Pos = this.SelectionStart };
            }
            if (this._showEOL)
            {
                this.Invalidate();
            }
            base.OnTextChanged(e);
        }

        /// <summary>
        /// キーボードの元に戻す／やり直しも独自のバッファで行う。
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Handled before the control's own key processing, so the edit control's built-in undo
            // never runs.
            if (keyData == (Keys.Control | Keys.Z))
            {
                this.Undo();
                return true;
            }
            if (keyData == (Keys.Control | Keys.Y))
            {
                this.Redo();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Monoのテキストボックスは既定のContextMenuを持ち、ContextMenuStripより優先されるので外す。
        /// （Windowsでは元々nullなので何も変わらない）
        /// </summary>
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            if (this.ContextMenuStrip != null)
            {
                this.ContextMenu = null;
            }
            base.OnContextMenuStripChanged(e);
        }

        protected override void WndProc(ref Message m)
        {
            // The base paint runs first, so the marks land on top of the finished text.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && this._showEOL)
            {
                this.DrawEOL();
            }
        }

        /// <summary>
        /// 各行の末尾（改行の位置）に改行マークを描く。
        /// </summary>
        private void DrawEOL()
        {
            string text = base.Text;
            if (text.IndexOf('\n') < 0) return;

            int h = this.Font.Height;
            // MonoのGetPositionFromCharIndexはスクロール量を引かずに足して返すので、先頭文字の位置で戻す
            int dy = IsMono ? -2 * this.GetPositionFromCharIndex(0).Y : 0;
            using (Graphics g = this.CreateGraphics())
            using (Pen pen = new Pen(Color.FromArgb(0x40, 0x80, 0xC0), 1))
            {
                int pos = text.IndexOf('\n');
                while (pos >= 0)
                {
                    // CRLFならCRの位置が行末
                    int eol = (pos > 0 && text[pos - 1] == '\r') ? pos - 1 : pos;
                    Point p = this.GetPositionFromCharIndex(eol);
                    p.Y += dy;
                    // Line ends come in text order, so once a mark's top is below the client area,
                    // the rest are too. Marks lying wholly above the view are skipped.
                    if (p.Y > this.ClientSize.Height) break;
                    if (p.Y + h >= 0)
                    {
                        // ↲ の形：縦線、横線、矢じり
                        int x = p.X + 3;
                        // Sizes follow the font height: with h=15, w is 5 and the vertical stroke
                        // runs from y+3 to y+11 at x+5, then the foot runs back to x and ends in a
                        // two-pixel arrowhead.
                        int w = Math.Max(h / 3, 5);
                        int top = p.Y + h / 4;
                        int bottom = p.Y + h * 3 / 4;
                        g.DrawLine(pen, x + w, top, x + w, bottom);
                        g.DrawLine(pen, x + w, bottom, x, bottom);
                        g.DrawLine(pen, x, bottom, x + w / 2, bottom - w / 2);
                        g.DrawLine(pen, x, bottom, x + w / 2, bottom + w / 2);
                    }
                    pos = text.IndexOf('\n', pos + 1);
                }
            }
        }
    }
}
