using System.Windows.Forms;

namespace OBSAVEX.Master
{
    public class Address_Book : Form
    {
    }
}
