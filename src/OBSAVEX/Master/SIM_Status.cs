using System.Windows.Forms;

namespace OBSAVEX.Master
{
    public class SIM_Status : Form
    {
    }
}
