namespace PlanBuilderBRL
{
    /// <summary>
    /// One row of a mitigation strategy search: its text, node name and link.
    /// </summary>
    public class MitigationQueryResult
    {
        public MitigationQueryResult(string text, string node, string href)
        {
            Text = text;
            HREF = href;
        }

        public string Text { get; private set; }
        public string HREF { get; private set; }
    }

    /// <summary>
    /// A recommended mitigation strategy read from the page of a search result.
    /// </summary>
    public class RecommendedMitigationStrategy
    {
        public RecommendedMitigationStrategy(string queryResultText, string strategyName, string objective, string liText)
        {
            QueryResultText = queryResultText;
            StrategyName = strategyName;
            Objective = objective;
            Text = liText;
        }

        public string QueryResultText { get; private set; }
        public string StrategyName { get; private set; }
        public string Objective { get; private set; }
        public string Text { get; private set; }
    }
}
