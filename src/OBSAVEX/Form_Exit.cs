using System.Windows.Forms;

namespace OBSAVEX
{
    public class Form_Exit : Form
    {
        public bool IsExit() { return false; }
    }
}
