using System.Windows.Forms;

namespace OBSAVEX.Master
{
    public class GSM_GATEWAY_MASTER : Form
    {
    }
}
