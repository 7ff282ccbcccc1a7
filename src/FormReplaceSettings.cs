using System;
using System.Windows.Forms;

namespace GoDriveOCR
{
    public class FormReplaceSettings : Form
    {
        public FormReplaceSettings(AppSettings appConfig, SearchInfo searchInfo)
        {
            throw new NotImplementedException();
        }
    }
}
