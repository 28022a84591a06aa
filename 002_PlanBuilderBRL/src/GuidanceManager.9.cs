namespace PlanBuilderBRL
{
    public partial class GuidanceManager
    {
    }
}
