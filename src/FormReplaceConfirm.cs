using System;
using System.Windows.Forms;

namespace GoDriveOCR
{
    public class FormReplaceConfirm : Form
    {
    }
}
