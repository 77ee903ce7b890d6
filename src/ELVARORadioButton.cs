/*
 * Radio button that starts with black text in 8-point Verdana.
 */
using System.Windows.Forms;

class ELVARORadioButton : RadioButton
{
    public ELVARORadioButton()
    {
        this.ForeColor = System.Drawing.Color.Black;
        this.Font = new System.Drawing.Font("Verdana", 8);
    }
}
