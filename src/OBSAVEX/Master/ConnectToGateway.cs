using System.Windows.Forms;

namespace OBSAVEX.Master
{
    public class ConnectToGateway : Form
    {
        public static void FillStatus(string s) { }
    }
}
