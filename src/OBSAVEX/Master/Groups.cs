using System.Windows.Forms;

namespace OBSAVEX.Master
{
    public class Groups : Form
    {
    }
}
