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

    public class RectInfo
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public float Scale { get; set; }
        public int RectNo { get; set; }
        public RectState State { get; set; }
        public bool Proceeding { get; set; }

        public int oX { get; set; }
        public int oY { get; set; }
        public int oWidth { get; set; }
        public int oHeight { get; set; }

        public int sX { get { throw new NotImplementedException(); } }
        public int sY { get { throw new NotImplementedException(); } }
        public int sWidth { get { throw new NotImplementedException(); } }
        public int sHeight { get { throw new NotImplementedException(); } }

        public RectInfo(int x, int y, int width, int height, float scale, int rectNo, RectState state)
        {
            throw new NotImplementedException();
        }

        public RectState CheckRectRange(int x, int y)
        {
            throw new NotImplementedException();
        }

        public void SetZoomPos()
        {
            throw new NotImplementedException();
        }
    }

    public class OCRRect
    {
        public RectInfo Rect { get; set; }

        public OCRRect(RectInfo rect)
        {
            throw new NotImplementedException();
        }
    }

    public class OCRRectList
    {
        public List<OCRRect> List { get; } = new List<OCRRect>();

        public void Add(OCRRect rect) { throw new NotImplementedException(); }
        public void Replace(RectInfo rect, int rectNo) { throw new NotImplementedException(); }
        public bool Contain(int rectNo) { throw new NotImplementedException(); }
        public OCRRect CheckRectRange(int x, int y, RectMode mode) { throw new NotImplementedException(); }
        public void Proseeding(int rectNo, bool proceeding) { throw new NotImplementedException(); }
        public void ChangeRectNo(int rectNo, int newRectNo) { throw new NotImplementedException(); }
        public int RemoveActive(int activeRectNo) { throw new NotImplementedException(); }
        public void RemoveAll() { throw new NotImplementedException(); }
        public void Rotate(int width, int height, Rotation rotation) { throw new NotImplementedException(); }
        public void SetZoomPos(float scale) { throw new NotImplementedException(); }
    }

    /// <summary>
    /// 編集画面のモードと状態
    /// </summary>
    public class RectModeInfo
    {
        public RectMode RectMode { get; set; } = RectMode.OCRRect;
        public SubMode SubMode { get; set; } = SubMode.State0;
        public SubMode Move { get; set; } = SubMode.State0;     // 右ボタンでの画像移動
        public int ActiveRectNo { get; set; }
        public int PreActiveRectNo { get; set; }
        public bool OCRExecute { get; set; }
    }
}
