namespace PlanBuilderBRL
{
    // Row types that the report binding sources are declared with. At run time each source holds
    // the section's ContentItemRecord1 list.

    public class HazardAnalysisDS { }

    public class GMPDS { }

    public class ProcessPreventiveDS { }

    public class FoodAllergenDS { }

    public class SanitationDS { }

    public class RecallDS { }

    public class RecordKeepingDS { }

    public class ReanalysisDS { }

    public class PreliminaryDS { }
}
