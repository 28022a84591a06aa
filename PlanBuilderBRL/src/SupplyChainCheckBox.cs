namespace PlanBuilderBRL
{
    /// <summary>
    /// One row of a supplier's checklist in the report: supplier, ingredient, the check item and
    /// its two boxes, and the row's sort number.
    /// </summary>
    public class SupplyChainCheckBox
    {
        public string supplierName { get; set; }
        public string IngName { get; set; }
        public string label { get; set; }
        public bool cbl1 { get; set; }
        public bool cbl2 { get; set; }
        public int sort { get; set; }
    }
}
