namespace OBSAVEX
{
    /// <summary>
    /// Combo box of the forms: ZallaRio's bound combo box with the source table, display member
    /// and parent control that the designers set.
    /// </summary>
    public class ELVAROComboBox : ZallaRio.ELVAROComboBox
    {
        public string zDataSource { get; set; }         // Table the items are read from
        public string zDisplayMember { get; set; }      // Column shown in the list
        public string zParentControlName { get; set; }
    }

    /// <summary>
    /// Caption label of the forms, shaped as ZallaRio's bound label.
    /// </summary>
    internal class ELVAROLabelType2 : ZallaRio.ELVAROLabel
    {
    }
}
