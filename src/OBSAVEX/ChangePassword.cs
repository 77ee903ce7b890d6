using System.Windows.Forms;

namespace OBSAVEX
{
    public class ChangePassword : Form
    {
    }
}
