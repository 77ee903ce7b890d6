using System.Windows.Forms;

namespace OBSAVEX
{
    public class Login : Form
    {
    }
}
