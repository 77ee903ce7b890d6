using System.Windows.Forms;

namespace ZallaRio
{
    /// <summary>
    /// Base form that names the target table and key for data-entry forms.
    /// </summary>
    public class ELVARODataFormDialog : Form
    {
        // This is added for control Programatically
        public string zTableName { get; set; }
        public string zKeyFieldText { get; set; }

        
    }
}
