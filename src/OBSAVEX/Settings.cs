using System.Windows.Forms;

namespace OBSAVEX
{
    public class Settings : Form
    {
    }
}
