using System;
using System.Windows.Forms;

namespace GoDriveOCR
{
    public class FormReplace : Form
    {
        public delegate void ReplaceEventHandler(SearchEventArgs e);
        public event ReplaceEventHandler ReplaceEvent;

        public FormReplace(SearchInfo searchInfo)
        {
            throw new NotImplementedException();
        }
    }
}
