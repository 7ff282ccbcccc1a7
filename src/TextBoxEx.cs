using System;
using System.Windows.Forms;

namespace GoDriveOCR
{
    public class TextBoxEx : TextBox
    {
        public bool ShowEOL { get; set; }
        public bool Undoable { get { throw new NotImplementedException(); } }
        public bool Redoable { get { throw new NotImplementedException(); } }
        public void SetAlltoBuff() { throw new NotImplementedException(); }
        public new void Undo() { throw new NotImplementedException(); }
        public void Redo() { throw new NotImplementedException(); }
    }
}
