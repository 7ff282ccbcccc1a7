using System;
using System.Windows.Forms;

namespace GoDriveOCR
{
    public class FormSearch : Form
    {
        public delegate void SearchEventHandler(SearchEventArgs e);
        public event SearchEventHandler SearchEvent;

        public FormSearch(SearchInfo searchInfo)
        {
            throw new NotImplementedException();
        }
    }
}
