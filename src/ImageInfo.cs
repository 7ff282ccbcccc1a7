/*
 * Models the OCR regions drawn over an image in the editor. RectInfo keeps a rectangle in
 * displayed pixels with its zoom scale, converts it to source-image pixels and back, and hit-tests
 * a point against its body, edges and corners. OCRRectList holds the rectangles in drawing order
 * and identifies them by RectNo, keeping those numbers in step on swap and removal. It also
 * rotates every rectangle with the image and rescales all of them when the zoom changes. The enums
 * name editor modes, hit-test results and rotation directions, and RectModeInfo carries the
 * current mode and active number.
 */
using System;
using System.Collections.Generic;

namespace GoDriveOCR
{
    public enum RectMode
    {
        OCRRect,
        OCRRectOrder,
        Edit,
        Eraser,
        MoveRect,
        Resize,
        Tilte,
    }

    public enum SubMode
    {
        State0,
        State1,
        State2,
        State3,
    }

    /// <summary>
    /// Result of the hit tests below: OutOfRect for a miss, Inside for the body, and one value for
    /// each edge and each corner.
    /// </summary>
    public enum RectState
    {
        OutOfRect,
        Inside,
        Left,
        Right,
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }

    public enum RectType
    {
        SellRect,
        OCRRect,
        OCRRectBackground,
    }

    public enum Rotation
    {
        Left,
        Right,
    }

    /// <summary>
    /// 編集する１つの画像（またはPDF）
    /// </summary>
    public class ImageInfo
    {
        public bool Pdf { get; set; }
        public string EditFileName { get; set; }     // 作業用ファイル（フルパス）
        public string DispName { get; set; }         // 表示用ファイル名
        public string OCRLanguage { get; set; }
        public string Text { get; set; } = "";      // 認識結果
        public OCRRectList OCRRectList { get; set; }
    }

    /// <summary>
    /// 矩形（表示上のピクセル）とその倍率。
    /// sX～sHeightは元画像のピクセル、oX～oHeightは倍率を変えた時に表示上の値を計算し直す元の値。
    /// </summary>
    public class RectInfo
    {
        /// <summary>
        /// CheckRectRangeで辺・角とみなす距離（DrawRectMarkerのマーカーの大きさ）
        /// </summary>
        private const int Margin = 3;

        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public float Scale { get; set; }
        /// <summary>
        /// The miss result of OCRRectList.CheckRectRange uses 0 here.
        /// </summary>
        public int RectNo { get; set; }
        public RectState State { get; set; }
        /// <summary>
        /// Set while the rectangle is being dragged; Add clears it and Replace carries it over to
        /// the new instance.
        /// </summary>
        public bool Proceeding { get; set; }

        /// <summary>
        /// oScaleの倍率での表示上の値。呼び出し側はX等と同じ値を入れる。
        /// </summary>
        public int oX { get; set; }
        public int oY { get; set; }
        public int oWidth { get; set; }
        public int oHeight { get; set; }
        private float oScale;

        /// <summary>
        /// 前回SetZoomPosした時（または作成時）の表示上の値とその倍率。
        /// X等が直接変えられていたら（移動中の画像など）、その値を新しい元の値にする。
        /// </summary>
        private int lastX, lastY, lastWidth, lastHeight;
        private float lastScale;

        // 元画像のピクセル。表示上の値は元画像の位置 T を (int)(T * Scale) にしたもの（GetAccuratePos）
        public int sX { get { return ToSource(X, Scale); } }
        public int sY { get { return ToSource(Y, Scale); } }
        /// <summary>
        /// Both edges are converted and then subtracted instead of converting Width, so sX + sWidth
        /// always equals the converted right edge. At scale 3, X=1 and Width=1 give sX=1 and
        /// sWidth=0, because displayed pixels 1 and 2 both fall inside source pixel 1.
        /// </summary>
        public int sWidth { get { return ToSource(X + Width, Scale) - ToSource(X, Scale); } }
        public int sHeight { get { return ToSource(Y + Height, Scale) - ToSource(Y, Scale); } }

        public RectInfo(int x, int y, int width, int height, float scale, int rectNo, RectState state)
        {
            // All three sets start out equal, so the first SetZoomPos sees no direct edit and
            // scales from these values at this scale.
            this.X = this.oX = this.lastX = x;
            this.Y = this.oY = this.lastY = y;
            this.Width = this.oWidth = this.lastWidth = width;
            this.Height = this.oHeight = this.lastHeight = height;
            this.Scale = this.oScale = this.lastScale = scale;
            this.RectNo = rectNo;
            this.State = state;
            this.Proceeding = false;
        }

        /// <summary>
        /// 表示上の値を元画像のピクセルにする。(int)(T * scale) の逆で、倍率1.4の99は71になる。
        /// 倍率が1未満で複数の T が同じ値になる時は一番小さい T。
        /// </summary>
        private static int ToSource(int value, float scale)
        {
            // The 0.001 absorbs float error. 1.4f is slightly below 1.4, so 7 / 1.4f is about
            // 5.00000008, and a plain ceiling would give 6 although (int)(5 * 1.4) is 7; with the
            // offset the result is 5.
            return (int)Math.Ceiling(value / (double)scale - 0.001);
        }

        /// <summary>
        /// 点が矩形のどこにあるか。角・辺はマーカーの位置の前後Margin以内、それ以外の内側はInside。
        /// 幅か高さが0の矩形はOutOfRect。
        /// </summary>
        public RectState CheckRectRange(int x, int y)
        {
            // Zero-size rectangles, such as the miss result, never match.
            if (this.Width <= 0 || this.Height <= 0)
            {
                return RectState.OutOfRect;
            }
            int right = this.X + this.Width;
            int bottom = this.Y + this.Height;
            bool left = Math.Abs(x - this.X) <= Margin;
            bool rightEdge = Math.Abs(x - right) <= Margin;
            bool top = Math.Abs(y - this.Y) <= Margin;
            bool bottomEdge = Math.Abs(y - bottom) <= Margin;
            bool inX = x > this.X - Margin && x < right + Margin;
            bool inY = y > this.Y - Margin && y < bottom + Margin;

            if (!inX || !inY)
            {
                return RectState.OutOfRect;
            }
            // Corners are tested before edges, and left and top before right and bottom, so in a
            // rectangle narrower than 2 * Margin a point near both sides reports the left side.
            // Example: with X=10, Y=10, Width=100 and Height=50, the point (12, 61) is within 3 of
            // the left and bottom edges and gives BottomLeft, while (50, 30) gives Inside.
            if (top && left) return RectState.TopLeft;
            if (top && rightEdge) return RectState.TopRight;
            if (bottomEdge && left) return RectState.BottomLeft;
            if (bottomEdge && rightEdge) return RectState.BottomRight;
            if (left) return RectState.Left;
            if (rightEdge) return RectState.Right;
            if (top) return RectState.Top;
            if (bottomEdge) return RectState.Bottom;
            return RectState.Inside;
        }

        /// <summary>
        /// Scaleを変えた後に表示上の値を計算し直す。元画像のピクセルに戻してから新しい倍率を掛けるので、
        /// 縮小・拡大を繰り返しても位置はずれない。
        /// </summary>
        public void SetZoomPos()
        {
            // A direct change to X, Y, Width or Height since the last call, such as a drag,
            // becomes the new base. It is recorded at the scale in force when the change was made.
            if (this.X != this.lastX || this.Y != this.lastY || this.Width != this.lastWidth || this.Height != this.lastHeight)
            {
                this.oX = this.X;
                this.oY = this.Y;
                this.oWidth = this.Width;
                this.oHeight = this.Height;
                this.oScale = this.lastScale;
            }
            // Back at the base scale, the stored values are copied exactly, so zooming out and
            // back in returns the same pixels without rounding drift.
            if (this.Scale == this.oScale)
            {
                this.X = this.oX;
                this.Y = this.oY;
                this.Width = this.oWidth;
                this.Height = this.oHeight;
            }
            else
            {
                // Otherwise the base edges are converted to source pixels and multiplied by the
                // new scale. Example: oX=99 and oWidth=21 at oScale 1.4 give source edges 71 and
                // 86, so at Scale 2 X=142 and Width=30, and returning to 1.4 restores 99 and 21.
                this.X = (int)(ToSource(this.oX, this.oScale) * this.Scale);
                this.Y = (int)(ToSource(this.oY, this.oScale) * this.Scale);
                this.Width = (int)(ToSource(this.oX + this.oWidth, this.oScale) * this.Scale) - this.X;
                this.Height = (int)(ToSource(this.oY + this.oHeight, this.oScale) * this.Scale) - this.Y;
            }
            // Recording the values just set lets the next call tell a later direct edit apart from
            // its own output.
            this.lastX = this.X;
            this.lastY = this.Y;
            this.lastWidth = this.Width;
            this.lastHeight = this.Height;
            this.lastScale = this.Scale;
        }
    }

    /// <summary>
    /// ＯＣＲ範囲の枠１つ
    /// </summary>
    public class OCRRect
    {
        /// <summary>
        /// 渡された矩形そのもの（コピーしない）。呼び出し側はSellRectを包んでStateを読み書きする。
        /// </summary>
        public RectInfo Rect { get; set; }

        public OCRRect(RectInfo rect)
        {
            this.Rect = rect;
        }
    }

    /// <summary>
    /// ＯＣＲ範囲の枠の一覧。枠の番号（Rect.RectNo）は1から順に振られている。
    /// </summary>
    public class OCRRectList
    {
        public List<OCRRect> List { get; } = new List<OCRRect>();

        public void Add(OCRRect rect)
        {
            rect.Rect.Proceeding = false;
            this.List.Add(rect);
        }

        /// <summary>
        /// 番号rectNoの枠を矩形rectに置き換える（移動した枠のrectはRectNoが0なので番号は付け直す）。
        /// </summary>
        public void Replace(RectInfo rect, int rectNo)
        {
            // Only the first rectangle with that number is replaced, and nothing changes if none
            // has it. The new RectInfo starts its zoom base from the passed values at the passed
            // scale.
            foreach (OCRRect orect in this.List)
            {
                if (orect.Rect.RectNo == rectNo)
                {
                    bool proceeding = orect.Rect.Proceeding;
                    orect.Rect = new RectInfo(rect.X, rect.Y, rect.Width, rect.Height, rect.Scale, rectNo, rect.State);
                    orect.Rect.Proceeding = proceeding;
                    return;
                }
            }
        }

        public bool Contain(int rectNo)
        {
            return this.List.Exists(r => r.Rect.RectNo == rectNo);
        }

        /// <summary>
        /// 点にある枠とその位置（State）を返す。後から描かれた（上にある）枠が先。
        /// どの枠にもない時はRectNo 0、StateがOutOfRectの枠を返す（nullは返さない）。
        /// 順序変更モードでは枠の内側（辺・角も含む）だけをInsideとして返す。
        /// </summary>
        public OCRRect CheckRectRange(int x, int y, RectMode mode)
        {
            for (int i = this.List.Count - 1; i >= 0; i--)
            {
                RectInfo r = this.List[i].Rect;
                RectState state = r.CheckRectRange(x, y);
                if (state != RectState.OutOfRect)
                {
                    if (mode == RectMode.OCRRectOrder)
                    {
                        state = RectState.Inside;
                    }
                    // A new RectInfo is returned, so writing State or position on the result
                    // leaves the stored rectangle untouched.
                    return new OCRRect(new RectInfo(r.X, r.Y, r.Width, r.Height, r.Scale, r.RectNo, state));
                }
            }
            return new OCRRect(new RectInfo(0, 0, 0, 0, 1, 0, RectState.OutOfRect));
        }

        /// <summary>
        /// 番号rectNoの枠を処理中（ドラッグ中）にする。処理中の枠はDrawOCRRectで描かない。
        /// </summary>
        public void Proseeding(int rectNo, bool proceeding)
        {
            // Every rectangle with that number is updated, not only the first.
            foreach (OCRRect orect in this.List)
            {
                if (orect.Rect.RectNo == rectNo)
                {
                    orect.Rect.Proceeding = proceeding;
                }
            }
        }

        /// <summary>
        /// 枠rectNoの番号をnewRectNoにし、newRectNoだった枠にはrectNoを付ける（入れ替え）。
        /// </summary>
        public void ChangeRectNo(int rectNo, int newRectNo)
        {
            if (rectNo == newRectNo)
            {
                return;
            }
            // Both rectangles are found before either number changes; a search made after the
            // first update would find the renumbered rectangle again. Example: numbers 1, 2, 3 and
            // ChangeRectNo(1, 3) give 3, 2, 1, while list order, and with it drawing and hit-test
            // order, stays the same.
            OCRRect target = this.List.Find(r => r.Rect.RectNo == rectNo);
            OCRRect other = this.List.Find(r => r.Rect.RectNo == newRectNo);
            // If no rectangle has newRectNo, the target simply takes that number.
            if (other != null)
            {
                other.Rect.RectNo = rectNo;
            }
            if (target != null)
            {
                target.Rect.RectNo = newRectNo;
            }
        }

        /// <summary>
        /// 番号activeRectNoの枠を消し、後ろの枠の番号を１つずつ詰める。
        /// 戻り値は次にアクティブになる番号：同じ番号になった次の枠、最後の枠を消した時はその前の枠、
        /// 枠がなくなったら0。該当する枠がない時は何もせずactiveRectNoを返す。
        /// </summary>
        public int RemoveActive(int activeRectNo)
        {
            int index = this.List.FindIndex(r => r.Rect.RectNo == activeRectNo);
            if (index < 0)
            {
                return activeRectNo;
            }
            this.List.RemoveAt(index);
            foreach (OCRRect orect in this.List)
            {
                // Renumbering keeps the numbers contiguous from 1, which the Math.Min below relies
                // on.
                if (orect.Rect.RectNo > activeRectNo)
                {
                    orect.Rect.RectNo--;
                }
            }
            // Example: with numbers 1 to 4, removing 2 renumbers 3 and 4 to 2 and 3, Count becomes
            // 3, and 2 is returned for the former third rectangle. Removing 4 returns 3, and
            // removing the only rectangle returns 0.
            return Math.Min(activeRectNo, this.List.Count);
        }

        public void RemoveAll()
        {
            this.List.Clear();
        }

        /// <summary>
        /// 画像を90度回転した時に枠も回す。width/heightは回転後の画像の表示上の大きさ（PicImage）。
        /// 枠の値は今の倍率の表示上の値（PicImage_ZoomでSetZoomPos済み）。
        /// 左回転：(x, y) → (y, 回転後の高さ - x)、右回転：(x, y) → (回転後の幅 - y, x)。
        /// </summary>
        public void Rotate(int width, int height, Rotation rotation)
        {
            foreach (OCRRect orect in this.List)
            {
                RectInfo r = orect.Rect;
                // 元画像のピクセルで回す
                int imageWidth = (int)Math.Ceiling(width / (double)r.Scale - 0.001);
                int imageHeight = (int)Math.Ceiling(height / (double)r.Scale - 0.001);
                int x, y;
                if (rotation == Rotation.Left)
                {
                    // Example: a left rotation of a 200×100 image at scale 1 leaves a height of
                    // 200, so a rectangle at sX=20, sY=10, 30 wide and 40 high moves to x=10 and
                    // y=200-50=150, and becomes 40 wide and 30 high.
                    x = r.sY;
                    y = imageHeight - (r.sX + r.sWidth);
                }
                else
                {
                    x = imageWidth - (r.sY + r.sHeight);
                    y = r.sX;
                }
                // A quarter turn swaps width and height.
                int w = r.sHeight;
                int h = r.sWidth;
                // A rectangle reaching past the image can produce negative coordinates; these are
                // clamped to 0 and the size is kept.
                if (x < 0) x = 0;
                if (y < 0) y = 0;
                // Each edge goes back to displayed pixels as (int)(T * Scale), and the new
                // RectInfo resets its zoom base to these values.
                int dx = (int)(x * r.Scale);
                int dy = (int)(y * r.Scale);
                orect.Rect = new RectInfo(dx, dy, (int)((x + w) * r.Scale) - dx, (int)((y + h) * r.Scale) - dy, r.Scale, r.RectNo, r.State);
            }
        }

        /// <summary>
        /// 倍率を変えた時に全部の枠の表示上の値を計算し直す。
        /// </summary>
        public void SetZoomPos(float scale)
        {
            foreach (OCRRect orect in this.List)
            {
                // Scale must be set before SetZoomPos, which compares it with the base scale.
                orect.Rect.Scale = scale;
                orect.Rect.SetZoomPos();
            }
        }
    }

    /// <summary>
    /// 編集画面のモードと状態
    /// </summary>
    public class RectModeInfo
    {
        public RectMode RectMode { get; set; } = RectMode.OCRRect;
        public SubMode SubMode { get; set; } = SubMode.State0;
        public SubMode Move { get; set; } = SubMode.State0;     // 右ボタンでの画像移動
        /// <summary>
        /// Holds a RectNo; RemoveActive returns the number to use next, and 0 once the list is
        /// empty.
        /// </summary>
        public int ActiveRectNo { get; set; }
        public int PreActiveRectNo { get; set; }
        public bool OCRExecute { get; set; }
    }
}
