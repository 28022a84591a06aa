/*
 * Drives a hidden WinForms WebBrowser that queries a mitigation web database and scrapes the
 * returned HTML into result objects. Each public call clears its result field, navigates, then
 * blocks in a polling loop that pumps Windows messages so the browser can finish loading. The
 * DocumentCompleted handler routes each page by its query string, "?search=" or "?card=", to the
 * matching parser and stores the result, which ends the wait. The strategies call also records the
 * selected query result, whose Text the card parser copies into every item. One shared instance,
 * created on first access, owns the browser and all result fields.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using PlanBuilderDAL;
using System.Collections.Generic;

namespace PlanBuilderBRL
{
    /// <summary>
    /// Pairs the search text taken from the loaded URL with the rows parsed from that page; the
    /// constructor copies the given list, so later changes to the caller's list don't show here.
    /// </summary>
    public class QueryResultsCompletedArgs
    {
        public QueryResultsCompletedArgs(string criteria, List<MitigationQueryResult> items)
        {
            m_Critiera = criteria;
            m_Items = new List<MitigationQueryResult>(items);
        }

        public string Criteria
        {
            get { return m_Critiera; }
        }

        public List<MitigationQueryResult> Items
        {
            get { return m_Items; }
        }

        private string m_Critiera = null;
        private List<MitigationQueryResult> m_Items = null;
    }

    /// <summary>
    /// Carries the strategies scraped from one card page. The parser fills it through Items after
    /// construction, which works because the getter returns the stored list itself.
    /// </summary>
    public class RecommendedMitigationStrategiesCompletedArgs
    {
        public RecommendedMitigationStrategiesCompletedArgs(List<RecommendedMitigationStrategy> items)
        {
            m_Items = new List<RecommendedMitigationStrategy>(items);
        }

        public List<RecommendedMitigationStrategy> Items
        {
            get { return m_Items; }
        }

        private List<RecommendedMitigationStrategy> m_Items = null;
    }

    public class WebClientManager
    {
        /// <summary>
        /// Private, so instances come only from Instance; the browser is created once and its
        /// handler stays attached for the object's lifetime.
        /// </summary>
        private WebClientManager()
        {
            // Hook the document completed events
            m_WebBrowser = new WebBrowser();
            m_WebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wb_DocumentCompleted);
        }

        /// <summary>
        /// Returns null for a null argument, and also when no "?card=" page completes within 180
        /// seconds, because the field cleared here is then still null.
        /// </summary>
        public RecommendedMitigationStrategiesCompletedArgs GetRecommendedMitigationStrategies(MitigationQueryResult result)
        {
            if (result == null) return null;

            lock (m_ThisLock)
            {
                m_SelectedMitigationQueryResult = result;
                m_RecommendedMitigationStrategies = null;
            }
            string url = GuidanceManager.Instance.ConfigItemValue("MitigationDBURL");
            // The configured value is the search URL; swapping its "search.cfm?search=" part for
            // the row's href gives the card page address, and the handler parses it only if its
            // query starts with "?card=".
            url = url.Replace("search.cfm?search=", result.HREF);
            // Script errors on the card page raise no dialogs while the wait loop pumps messages.
            m_WebBrowser.ScriptErrorsSuppressed = true;
            m_WebBrowser.Navigate(url);
            WaitForRecommendedMitigationStrategies(180);
            return m_RecommendedMitigationStrategies;
        }

        /// <summary>
        /// Escapes the user's text, appends it to the configured search URL and waits up to 180
        /// seconds; returns null if no "?search=" page completes in time.
        /// </summary>
        public QueryResultsCompletedArgs QueryTORRIVANMitigationDB(string query)
        {
            // "%" is escaped first, because escaping "*" first would turn its "%25" into "%2525".
            // For example, "raw milk*" becomes "raw+milk%25", so "*" and "%" both reach the server
            // as "%25".
            query = query.Replace("%", "%25");
            query = query.Replace("*", "%25");
            query = query.Replace(' ', '+');

            lock (m_ThisLock)
            {
                m_QueryResults = null;
            }
            string url = GuidanceManager.Instance.ConfigItemValue("MitigationDBURL");
            url = url + query;
            m_WebBrowser.Navigate(url);
            WaitForQueryResults(180);
            return m_QueryResults;
        }

        /// <summary>
        /// Scans every table whose text contains "NodeCategory" and walks two levels of children to
        /// reach rows, reading each row's children by position. Index 1 supplies the node text and
        /// the first href in its HTML; index 2 supplies the description. Rows without a non-empty
        /// index-1 cell are dropped, and a null document yields an empty list.
        /// </summary>
        private List<MitigationQueryResult> ParseQueryResults(HtmlDocument doc)
        {
            List<MitigationQueryResult> results = new List<MitigationQueryResult>();
            if (doc == null)
                return results;

            HtmlElementCollection htmlTableElements = doc.GetElementsByTagName("table");
            foreach (HtmlElement element in htmlTableElements)
            {
                String tableTagName = element.TagName;

                if (!String.IsNullOrEmpty(element.InnerText) && element.InnerText.Contains("NodeCategory"))
                {
                    foreach (HtmlElement he0 in element.Children)
                    {
                        foreach (HtmlElement he1 in he0.Children)
                        {
                            int i = 0;
                            String text = null;
                            String node = null;
                            String href = null;
                            foreach (HtmlElement he2 in he1.Children)
                            {
                                if (he2.TagName == "TD")
                                {
                                    switch (i)
                                    {
                                        case 1:
                                            node = he2.InnerText;
                                            // The lazy Singleline match takes the first quoted
                                            // href value, even across line breaks; with no match,
                                            // href stays null.
                                            Match nodematch = Regex.Match(he2.InnerHtml, "href=\\\"(.*?)\\\"", RegexOptions.Singleline);
                                            if (nodematch.Success)
                                                href = nodematch.Groups[1].Value;
                                            break;
                                        case 2:
                                            text = he2.InnerText;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                // The counter advances for every child, TD or not, so positions
                                // count all child elements of the row.
                                ++i;
                            }
                            if (!String.IsNullOrEmpty(node))
                            {
                                results.Add(new MitigationQueryResult(text, node, href));
                            }
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Finds divs whose Id equals nodeID and walks their children in document order. A
        /// "card_section" child sets the current strategy and objective, and each list item under a
        /// later "card_info" child becomes one strategy carrying those values. A "card_info" before
        /// any "card_section" yields items with null strategy and objective; when nothing matches,
        /// the result is empty, never null.
        /// </summary>
        private RecommendedMitigationStrategiesCompletedArgs ParseRecommendedMitigationStrategies(HtmlDocument doc, String nodeID)
        {
            RecommendedMitigationStrategiesCompletedArgs results = new RecommendedMitigationStrategiesCompletedArgs(new List<RecommendedMitigationStrategy>());

            if (doc == null)
                return results;

            String recommendedMitigationStrategy = null;
            String objective = null;

            HtmlElementCollection htmlDivElements = doc.GetElementsByTagName("div");
            foreach (HtmlElement divElement in htmlDivElements)
            {
                if (divElement.Id == nodeID)
                {
                    foreach (HtmlElement child in divElement.Children)
                    {
                        // WebBrowser elements expose the HTML class attribute under its DOM name
                        // "className".
                        String className = child.GetAttribute("className");
                        if (!String.IsNullOrEmpty(className))
                        {
                            if (className == "card_section")
                            {
                                // For example, "Cook<BR>Objective: Heat" splits into "Cook" and
                                // "Heat". RemoveEmptyEntries drops gaps from doubled breaks, and
                                // fewer than two parts leaves the previous values in place.
                                String cardSection = child.InnerHtml.Replace("<BR>", "|");
                                String[] cardSections = cardSection.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                if (cardSections.Length > 1)
                                {
                                    recommendedMitigationStrategy = cardSections[0];
                                    objective = cardSections[1].Replace("Objective: ", "");
                                }
                            }
                            else if (className == "card_info")
                            {
                                foreach (HtmlElement htmlUlElement in child.Children)
                                {
                                    foreach (HtmlElement htmlLIElement in htmlUlElement.Children)
                                    {
                                        RecommendedMitigationStrategy strategy = new RecommendedMitigationStrategy(
                                                                m_SelectedMitigationQueryResult.Text,
                                                                recommendedMitigationStrategy,
                                                                objective,
                                                                htmlLIElement.InnerText);
                                        results.Items.Add(strategy);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Polls every 100 ms, with DoEvents letting the browser load and raise DocumentCompleted
        /// on this thread. With 180 seconds, false comes after 1802 sleeps, about 180 seconds plus
        /// message handling time; true means the field was set.
        /// </summary>
        private bool WaitForQueryResults(int seconds)
        {
            int tics = 0;

            while (m_QueryResults == null)
            {

                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
                if (tics > (seconds * 10))
                    return (false);
                tics++;
            }

            return (true);
        }
        /// <summary>
        /// Same polling scheme and limit as WaitForQueryResults, watching the strategies field
        /// instead.
        /// </summary>
        private bool WaitForRecommendedMitigationStrategies(int seconds)
        {
            int tics = 0;

            while (m_RecommendedMitigationStrategies == null)
            {

                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
                if (tics > (seconds * 10))
                    return (false);
                tics++;
            }

            return (true);
        }

        /// <summary>
        /// Pages whose query starts with neither prefix are ignored, so the waiting call keeps
        /// polling until its limit.
        /// </summary>
        private void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser wb = sender as WebBrowser;
            if (e.Url.Query.StartsWith("?search="))
            {
                // "?search=" is 8 characters long, so criteria is the escaped query as sent, for
                // example "raw+milk%25".
                string criteria = e.Url.Query.Substring(8); // ?search=
                List<MitigationQueryResult> results = ParseQueryResults(wb.Document);
                lock (m_ThisLock)
                {
                    m_QueryResults = new QueryResultsCompletedArgs(criteria, results);
                }
            }
            else if (e.Url.Query.StartsWith("?card="))
            {
                // "?card=" is 6 characters long, so "?card=42" gives the div id "node42".
                string nodeID = "node" + e.Url.Query.Substring(6); // ?card=
                RecommendedMitigationStrategiesCompletedArgs recommendedMitigationStrategies = ParseRecommendedMitigationStrategies(wb.Document, nodeID);
                lock (m_ThisLock)
                {
                    m_RecommendedMitigationStrategies = recommendedMitigationStrategies;
                }
            }
        }

        /// <summary>
        /// Created on the first read without locking; the WebBrowser inside is created on whichever
        /// thread makes that read.
        /// </summary>
        public static WebClientManager Instance
        {
            get
            {
                if (c_Instance == null)
                    c_Instance = new WebClientManager();
                return c_Instance;
            }
        }

        private static WebClientManager c_Instance = null;
        /// <summary>
        /// Static, so it is shared by all uses of the class; it serializes the resets and the
        /// handler's writes of the result fields.
        /// </summary>
        private static readonly object m_ThisLock = new object();

        QueryResultsCompletedArgs m_QueryResults = null;
        RecommendedMitigationStrategiesCompletedArgs m_RecommendedMitigationStrategies = null;
        WebBrowser m_WebBrowser = null;
        /// <summary>
        /// Set by GetRecommendedMitigationStrategies before navigating; the card parser reads its
        /// Text for each strategy it builds.
        /// </summary>
        MitigationQueryResult m_SelectedMitigationQueryResult = null;
    }

}
