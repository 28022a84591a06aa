/*
 * Looks up headings, subheadings and questions in the loaded response and builds flat lists from
 * its nested heading, subheading, question and content-item trees. Heading finders either use a
 * subheading's parentID as a key into one of the per-section ID dictionaries, or split a
 * colon-separated heading string into a heading label and a first-subheading label, scan one items
 * collection and then swap in the dictionary entry stored under the found heading's id. The
 * FindSubHeading overloads climb two levels, from content to question to subheading, through one
 * dictionary each. Most GetFilteredResponseItems methods build their SimpleFilteredList on the
 * first call and cache it in an m_ResponseItems field, so later calls return that same list; the
 * report variants rebuild on every call. The remaining methods derive action items, the document
 * list, a facility-number string, checklist flags and hazard checklist rows from the same response
 * and company data.
 */
using System;
using System.Collections.Generic;
using PlanBuilderDAL;
using System.Linq;

namespace PlanBuilderBRL
{
    public partial class GuidanceManager
    {
        /// <summary>
        /// Scans m_Response.items1 for a heading whose iid equals st_heading. The loop never
        /// breaks, so when several headings share the iid the last one in the collection is the one
        /// kept. Null input, a missing response or items1, or no match all return null.
        /// </summary>
        public HeadingXML1 FindHeading3hp(string st_heading)
        {
            HeadingXML1 heading = null;
            if (st_heading == null)
                return heading;

            if (m_Response != null && m_Response.items1 != null)
            {
                foreach (HeadingXML1 h in m_Response.items1)
                {
                    if (h.iid == st_heading)
                        heading = h;
                }
            }
            // The matched heading is replaced by the entry stored under its id in
            // m_ResponseBy3IDs. Because of the as cast, an entry that is not a HeadingXML1 gives
            // null. A missing key leaves the scanned heading as the result.
            object obj;
            if (heading != null && m_ResponseBy3IDs.TryGetValue(heading.id, out obj))
            {
                heading = obj as HeadingXML1;
            }
            return heading;
        }

        /// <summary>
        /// Finds the parent heading by using subheading.parentID as the key into m_ResponseBy4IDs.
        /// It returns null for a null subheading, an absent key, or an entry that is not a
        /// HeadingXML1.
        /// </summary>
        public HeadingXML1 FindHeading4(SubHeadingXML1 subheading)
        {
            HeadingXML1 heading = null;
            if (subheading == null)
                return heading;

            object obj;
            if (m_ResponseBy4IDs.TryGetValue(subheading.parentID, out obj))
            {
                heading = obj as HeadingXML1;
            }
            return heading;
        }

        /// <summary>
        /// Same parent lookup as FindHeading4, but keyed into m_ResponseBy5IDs. It returns null
        /// when the subheading is null, the key is absent or the entry is not a HeadingXML1.
        /// </summary>
        public HeadingXML1 FindHeading5(SubHeadingXML1 subheading)
        {
            HeadingXML1 heading = null;
            if (subheading == null)
                return heading;

            object obj;
            if (m_ResponseBy5IDs.TryGetValue(subheading.parentID, out obj))
            {
                heading = obj as HeadingXML1;
            }
            return heading;
        }

        /// <summary>
        /// Same parent lookup as FindHeading4, but keyed into m_ResponseBy6IDs, with the same null
        /// results for a null subheading, an absent key or an entry of another type.
        /// </summary>
        public HeadingXML1 FindHeading6(SubHeadingXML1 subheading)
        {
            HeadingXML1 heading = null;
            if (subheading == null)
                return heading;
            object obj;
            if (m_ResponseBy6IDs.TryGetValue(subheading.parentID, out obj))
            {
                heading = obj as HeadingXML1;
            }
            return heading;
        }

        /// <summary>
        /// Splits st_heading into a heading label (label1) and a subheading label (label2). It then
        /// finds the heading in m_Response.items6 whose label equals label1 and whose first
        /// subheading's label equals label2, and finally resolves it through m_ResponseBy6IDs.
        /// </summary>
        public HeadingXML1 FindHeading6a(string st_heading) 
        {
            HeadingXML1 heading = null;
            if (st_heading == null)
                return heading;
            string label1;
            string label2;
            // i moves to the first, second and third colon in turn, and n is the position of a
            // fourth colon, or -1 if there is none. For "A: B: C: D: E" the colons sit at 1, 4, 7
            // and 10, so n is 10.
            int i = st_heading.IndexOf(":");
            i = st_heading.IndexOf(":", i + 1);
            i = st_heading.IndexOf(":", i + 1);
            int n = st_heading.IndexOf(":", i + 1);
            // With a fourth colon and HazardAnalysisC equal to "import", the text is cut at that
            // fourth colon. label2 skips the colon and the one character after it. For "A: B: C:
            // D: E" this gives label1 "A: B: C: D" and label2 "E".
            if (n > 0 && m_Response.HazardAnalysisC == "import")
            {
                label1 = st_heading.Substring(0, st_heading.IndexOf(":", i + 1));
                label2 = st_heading.Substring(st_heading.IndexOf(":", i + 1)+2);
            }
            else
            {
                // Otherwise i marks the ": " in front of the hazard type word, and the cut is made
                // at the colon that follows that word. For "Mixing: Chemical: Lead", i is 6 and
                // the next colon is at 16, so label1 is "Mixing: Chemical" and label2 is "Lead".
                i = st_heading.IndexOf(": Chemical:");
                if (i < 0)
                    i = st_heading.IndexOf(": Biological:");
                if (i < 0)
                    i = st_heading.IndexOf(": Physical:");
                // If none of the three markers is found, i stays -1, so IndexOf searches from
                // position 0. The text is then cut at its first colon.
                label1 = st_heading.Substring(0, st_heading.IndexOf(":", i + 1));
                label2 = st_heading.Substring(st_heading.IndexOf(":", i + 1) + 2);
            }

            SubHeadingXML1 subheading;
            if (m_Response != null && m_Response.items6 != null)
            {
                foreach (HeadingXML1 h in m_Response.items6)
                {
                    // Only the first subheading of each heading takes part in the match, so every
                    // heading in items6 needs at least one item. As in FindHeading3hp, the last
                    // heading that matches is the one kept.
                    subheading = h.items[0] as SubHeadingXML1;
                    if (h.label == label1)
                        if (subheading.label == label2)
                            heading = h;
                }
            }
            object obj;
            // The scanned heading is swapped for the entry stored under its id in
            // m_ResponseBy6IDs. If that key is absent, the scanned heading itself is returned.
            if (heading != null && m_ResponseBy6IDs.TryGetValue(heading.id, out obj))
            {
                heading = obj as HeadingXML1;
            }
            return heading;
        }

        public HeadingXML1 FindHeading2(SubHeadingXML1 subheading)
        {
            HeadingXML1 heading = null;
            if (subheading == null)
                return heading;

            object obj;
            if (m_ResponseBy2IDs.TryGetValue(subheading.parentID, out obj))
            {
                heading = obj as HeadingXML1;
            }
            return heading;
        }

        /// <summary>
        /// Parses st_heading exactly as FindHeading6a does, for example "Mixing: Chemical: Lead"
        /// into "Mixing: Chemical" and "Lead". It searches m_Response.items4 and resolves the found
        /// heading's id through m_ResponseBy2IDs.
        /// </summary>
        public HeadingXML1 FindHeading2a(string st_heading)
        {
            HeadingXML1 heading = null;
            if (st_heading == null)
                return heading;
            string label1;
            string label2;
            int i = st_heading.IndexOf(":");
            i = st_heading.IndexOf(":", i + 1);
            i = st_heading.IndexOf(":", i + 1);
            int n = st_heading.IndexOf(":", i + 1);
            // The same split rule as FindHeading6a: the fourth colon is used only when
            // HazardAnalysisC is "import"; otherwise the cut follows the Chemical, Biological or
            // Physical marker.
            if (n > 0 && m_Response.HazardAnalysisC == "import")
            {
                label1 = st_heading.Substring(0, st_heading.IndexOf(":", i + 1));
                label2 = st_heading.Substring(st_heading.IndexOf(":", i + 1) + 2);
            }
            else
            {
                i = st_heading.IndexOf(": Chemical:");
                if (i < 0)
                    i = st_heading.IndexOf(": Biological:");
                if (i < 0)
                    i = st_heading.IndexOf(": Physical:");
                label1 = st_heading.Substring(0, st_heading.IndexOf(":", i + 1));
                label2 = st_heading.Substring(st_heading.IndexOf(":", i + 1) + 2);
            }

            SubHeadingXML1 subheading;
            if (m_Response != null && m_Response.items4 != null)
            {
                foreach (HeadingXML1 h in m_Response.items4)
                {
                    // Matching compares label1 with the heading label and label2 with the label of
                    // the heading's first subheading. A later match overwrites an earlier one.
                    subheading = h.items[0] as SubHeadingXML1;
                    if (h.label == label1)
                        if (subheading.label == label2)
                            heading = h;
                }
            }
            object obj;
            if (heading != null && m_ResponseBy2IDs.TryGetValue(heading.id, out obj))
            {
                heading = obj as HeadingXML1;
            }
            return heading;
        }

        /// <summary>
        /// Parses st_heading the same way as FindHeading6a, matches against m_Response.items5 and
        /// resolves the found heading's id through m_ResponseBy5IDs.
        /// </summary>
        public HeadingXML1 FindHeading5a(string st_heading)
        {
            HeadingXML1 heading = null;
            if (st_heading == null)
                return heading;
            string label1;
            string label2;
            int i = st_heading.IndexOf(":");
            i = st_heading.IndexOf(":", i + 1);
            i = st_heading.IndexOf(":", i + 1);
            int n = st_heading.IndexOf(":", i + 1);
            if (n > 0 && m_Response.HazardAnalysisC == "import")
            {
                label1 = st_heading.Substring(0, st_heading.IndexOf(":", i + 1));
                label2 = st_heading.Substring(st_heading.IndexOf(":", i + 1) + 2);
            }
            else
            {
                i = st_heading.IndexOf(": Chemical:");
                if (i < 0)
                    i = st_heading.IndexOf(": Biological:");
                if (i < 0)
                    i = st_heading.IndexOf(": Physical:");
                label1 = st_heading.Substring(0, st_heading.IndexOf(":", i + 1));
                label2 = st_heading.Substring(st_heading.IndexOf(":", i + 1) + 2);
            }

            SubHeadingXML1 subheading;
            if (m_Response != null && m_Response.items5 != null)
            {
                foreach (HeadingXML1 h in m_Response.items5)
                {
                    // Each heading in items5 must have at least one item for h.items[0] to be
                    // read. The last heading whose label pair matches is the one kept.
                    subheading = h.items[0] as SubHeadingXML1;
                    if (h.label == label1)
                        if (subheading.label == label2)
                            heading = h;
                }
            }
            object obj;
            if (heading != null && m_ResponseBy5IDs.TryGetValue(heading.id, out obj))
            {
                heading = obj as HeadingXML1;
            }
            return heading;
        }

        /// <summary>
        /// Walks every heading, subheading and question in nested order and returns the first
        /// QuestionXML whose index equals the argument. Null questions are skipped. It returns null
        /// when the response or its items are missing or nothing matches.
        /// </summary>
        public QuestionXML FindQuestionByIndex(string index)
        {
            QuestionXML question = null;
            if ((m_Response != null) && (m_Response.items != null))
            {
                foreach (HeadingXML heading in m_Response.items)
                {
                    foreach (SubHeadingXML subheading in heading.items)
                    {
                        foreach (QuestionXML q in subheading.items)
                        {
                            if (q != null && q.index == index)
                            {
                                question = q;
                                return question;
                            }
                        }
                    }
                }
            }

            return question;
        }

        /// <summary>
        /// Climbs two levels through m_ResponseByIDs. content.parentID gives the question, and that
        /// question's parentID gives the subheading. A missing key, or an entry of the wrong type
        /// at either step, returns null. Any exception raised during the lookups is caught and also
        /// yields null.
        /// </summary>
        public SubHeadingXML FindSubHeading(ContentItemXML content)
        {
            SubHeadingXML subheading = null;
            if (content == null)
                return subheading;

            try
            {
                object obj;
                if (m_ResponseByIDs.TryGetValue(content.parentID, out obj))
                {
                    QuestionXML q = obj as QuestionXML;
                    if (q != null)
                    {
                        if (m_ResponseByIDs.TryGetValue(q.parentID, out obj))
                        {
                            subheading = obj as SubHeadingXML;
                        }
                    }
                }
            }
            catch
            {
            }
            return subheading;
        }
        /// <summary>
        /// The same two-step climb as the ContentItemXML overload, but for the XML1 types and
        /// through m_ResponseBy1IDs. Failures at either step, and caught exceptions, give null.
        /// </summary>
        public SubHeadingXML1 FindSubHeading(ContentItemXML1 content)
        {
            SubHeadingXML1 subheading = null;
            if (content == null)
                return subheading;

            try
            {
                object obj;
                if (m_ResponseBy1IDs.TryGetValue(content.parentID, out obj))
                {
                    QuestionXML1 q = obj as QuestionXML1;
                    if (q != null)
                    {
                        if (m_ResponseBy1IDs.TryGetValue(q.parentID, out obj))
                        {
                            subheading = obj as SubHeadingXML1;
                        }
                    }
                }
            }
            catch
            {
            }
            return subheading;
        }

        /// <summary>
        /// Starts from content.questionID instead of a parent id, so the first lookup lands
        /// directly on the question. The second lookup, using the question's parentID in
        /// m_ResponseByIDs, yields the subheading.
        /// </summary>
        public SubHeadingXML FindSubHeading(ContentItemRecord content)
        {
            SubHeadingXML subheading = null;
            if (content == null)
                return subheading;

            try
            {
                object obj;
                if (m_ResponseByIDs.TryGetValue(content.questionID, out obj))
                {
                    QuestionXML q = obj as QuestionXML;
                    if (q != null)
                    {
                        if (m_ResponseByIDs.TryGetValue(q.parentID, out obj))
                        {
                            subheading = obj as SubHeadingXML;
                        }
                    }
                }
            }
            catch
            {
            }
            return subheading;
        }

        /// <summary>
        /// Record overload for the XML1 types. content.questionID and then the question's parentID
        /// are both looked up in m_ResponseBy3IDs. A miss, a wrong type or an exception gives null.
        /// </summary>
        public SubHeadingXML1 FindSubHeading(ContentItemRecord1 content)
        {
            SubHeadingXML1 subheading = null;
            if (content == null)
                return subheading;

            try
            {
                object obj;
                if (m_ResponseBy3IDs.TryGetValue(content.questionID, out obj))
                {
                    QuestionXML1 q = obj as QuestionXML1;
                    if (q != null)
                    {
                        if (m_ResponseBy3IDs.TryGetValue(q.parentID, out obj))
                        {
                            subheading = obj as SubHeadingXML1;
                        }
                    }
                }
            }
            catch
            {
            }
            return subheading;
        }

        /// <summary>
        /// Same as the ContentItemRecord1 overload of FindSubHeading, except both lookups go
        /// through m_ResponseBy4IDs.
        /// </summary>
        public SubHeadingXML1 FindSubHeading4(ContentItemRecord1 content)
        {
            SubHeadingXML1 subheading = null;
            if (content == null)
                return subheading;

            try
            {
                object obj;
                if (m_ResponseBy4IDs.TryGetValue(content.questionID, out obj))
                {
                    QuestionXML1 q = obj as QuestionXML1;
                    if (q != null)
                    {
                        if (m_ResponseBy4IDs.TryGetValue(q.parentID, out obj))
                        {
                            subheading = obj as SubHeadingXML1;
                        }
                    }
                }
            }
            catch
            {
            }
            return subheading;
        }

        /// <summary>
        /// Returns a new sortable list on each call. It holds one ActionItemRecord per response
        /// item whose gap flag is set, in the order GetResponseItems yields them, built from that
        /// item's measureFormattedStatement and actionSteps.
        /// </summary>
        public SortableBindingList<ActionItemRecord> GetActionItems()
        {
            SortableBindingList<ActionItemRecord> actionItems = new SortableBindingList<ActionItemRecord>();

            List<ContentItemRecord> items = GetResponseItems().Where(i => i.gap).ToList();
            foreach (ContentItemRecord item in items)
            {

                actionItems.Add(new ActionItemRecord(item.measureFormattedStatement,item.actionSteps));
            }

            var PSItems = GetSortablePS(null).ToList();
            foreach (PSProdSteps psr in PSItems)
            {
                string pName = (String.IsNullOrEmpty(psr.ProductName) ? "" : psr.ProductName);
                string sNumber = (String.IsNullOrEmpty(psr.StepNumber) ? "" : psr.StepNumber);
                string sName = (String.IsNullOrEmpty(psr.StepName) ? "" : psr.StepName);
                string narrative = String.Format("{0} - {1}. {2}", pName, sNumber, sName);
            }

            var VulnItems = GetSortableVulnerabilities(null).Where(i=> i.highPriority).ToList();
            foreach (VulnerabilityXML vul in VulnItems)
            {
                string pName = (String.IsNullOrEmpty(vul.processName) ? "" : vul.processName);
                string sNumber = (String.IsNullOrEmpty(vul.processNumber) ? "" : vul.processNumber);
                string sName = (String.IsNullOrEmpty(vul.unitOperations) ? "" : vul.unitOperations);
                string mitigation = (String.IsNullOrEmpty(vul.mitigationSuggestions) ? "" : vul.mitigationSuggestions);
                string narrative = String.Format("{0} - {1}. {2}", pName, sNumber, sName);
            }
            return actionItems;
        }

        /// <summary>
        /// Returns the response's own documents list rather than a copy, so changes a caller makes
        /// to it change the response. When the response or its list is missing, a new empty list is
        /// returned instead, never null.
        /// </summary>
        public List<DocumentXML> GetDocuments()
        {
            if (m_Response != null && m_Response.documents != null)
            {
                return m_Response.documents;
            }

            return new List<DocumentXML>();
        }

        /// <summary>
        /// Joins "description: number" for every facility identifier number where both parts are
        /// non-empty; records with an empty or null part are skipped. Two records give "A: 1,  B:
        /// 2". No company or no list gives an empty string.
        /// </summary>
        public string GetFacilityIdentificationNumbersAsString()
        {
            string text = "";
            if (m_Company != null && m_Company.facilityIdentifierNumbers != null)
            {
                List<FacilityIdentifierNumberXML> collection = m_Company.facilityIdentifierNumbers;
                int count1 = 0;
                foreach (FacilityIdentifierNumberXML record in collection)
                {
                    if (!string.IsNullOrEmpty(record.description) && !string.IsNullOrEmpty(record.number))
                    {
                        // count1 counts only the records actually written, so the separator (a
                        // comma and two spaces) goes between kept entries and never comes first.
                        if (count1 > 0)
                        {
                            text += ",  ";
                        }
                        text = text + record.description + ": " + record.number;
                        count1++;
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Builds m_ResponseItems only when it is null; after that, every call returns the same
        /// cached list. Later changes to Response's structure are not picked up while the field
        /// holds a list. When Response or its items are missing, the cached list is empty.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord> GetFilteredResponseItems()
        {
            if (m_ResponseItems == null)
            {
                m_ResponseItems = new SimpleFilteredList<ContentItemRecord>();
                if (Response != null && Response.items != null)
                {
                    foreach (HeadingXML h in Response.items) 
                    {
                        foreach (SubHeadingXML sh in h.items)
                        {
                            foreach (QuestionXML q in sh.items)
                            {
                                foreach (ContentItemXML c in q.items) 
                                {
                                    if (c != null)
                                    {
                                        // Each record keeps its own heading, subheading and
                                        // question along with the content item. Null content items
                                        // are skipped, but headings, subheadings and questions are
                                        // not checked for null.
                                        ContentItemRecord record = new ContentItemRecord(c, h,sh,q);
                                        m_ResponseItems.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
                // Filter is set to an empty string and then to null, ending with no filter. The
                // same two-step reset follows every list built in this file.
                m_ResponseItems.Filter = "";
                m_ResponseItems.Filter = null;
            }

            return m_ResponseItems;
        }

        /// <summary>
        /// Sets exportComment to check2 on every content item whose itemNumberLabel starts with
        /// "2a", across the whole response. Items with other labels are left unchanged.
        /// </summary>
        public void SetCheckListResponseItems(bool check2)
        {
            if (Response != null && Response.items != null)
            {
                foreach (HeadingXML h in Response.items)
                {
                    foreach (SubHeadingXML sh in h.items)
                    {
                        foreach (QuestionXML q in sh.items)
                        {
                            foreach (ContentItemXML c in q.items)
                            {
                                // itemNumberLabel must be non-null and at least two characters
                                // long here, or Substring throws.
                                if (c.itemNumberLabel.Substring(0, 2) == "2a")
                                {
                                    c.exportComment = check2;
                                    // The shared instance's ResponseUpdated flag is raised only
                                    // when at least one "2a" item is found. It is raised even if
                                    // exportComment already had that value.
                                    Instance.ResponseUpdated = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new report list on each call, with no caching. It walks all content items in
        /// order and carries state between them: the context of the last "2c" item, and the
        /// checkbox flags of the last "3i" item. Results therefore depend on those items coming
        /// before the "3" items they govern.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord> GetFilteredResponseItems_report()
        {
            SimpleFilteredList<ContentItemRecord> items = new SimpleFilteredList<ContentItemRecord>();
            HeadingXML hItem = new HeadingXML();
            SubHeadingXML shItem = new SubHeadingXML();
            QuestionXML qItem = new QuestionXML();
            bool check1 = false;
            bool check2 = false;
            if (Response != null && Response.items != null)
            {
                foreach (HeadingXML h in Response.items)
                {
                    foreach (SubHeadingXML sh in h.items)
                    {
                        foreach (QuestionXML q in sh.items)
                        {
                            foreach (ContentItemXML c in q.items)
                            {
                                if (c != null)
                                {
                                    // Contains matches anywhere in the label, so "3" lets through
                                    // any label holding that digit. Labels containing "6" pass
                                    // this outer test but are added only if they also meet the
                                    // inclusion test below.
                                    if (c.itemNumberLabel.Contains("2c") ||
                                        c.itemNumberLabel.Contains("3") ||
                                        c.itemNumberLabel.Contains("4") ||
                                        c.itemNumberLabel.Contains("6"))
                                    {
                                        // A "2c" item stores its own heading, subheading and
                                        // question before the inclusion test. Every later record
                                        // is tied to that 2c question until another "2c" item
                                        // appears.
                                        if (c.itemNumberLabel.Contains("2c"))
                                        {
                                            hItem = h;
                                            shItem = sh;
                                            qItem = q;
                                        }
                                        // check1 and check2 keep the flags of the most recent "3i"
                                        // item. They are read before the test, so a 3j, 3k or 3l
                                        // item only sees the flags of a 3i that came earlier in
                                        // the walk.
                                        if (c.itemNumberLabel.Contains("3i"))
                                        {
                                            check1 = c.checkBox1;
                                            check2 = c.checkBox2;
                                        }
                                        // An item is added when it is a "2c" or "4a" item, or when
                                        // the first item of the stored 2c question marks it for
                                        // inclusion. ignore selects 3a, 3b, 3f and 3g. doingNow
                                        // selects 3b–3f, 3h, 3i and 3m. It also adds 3j and 3l
                                        // when checkBox1 of the latest 3i is set, and 3k when
                                        // checkBox2 is set. Before any 2c question is stored,
                                        // only 2c and 4a items are added.
                                        if ((qItem.items.Count > 0 && ((qItem.items[0].ignore && (c.itemNumberLabel.Contains("3a") || c.itemNumberLabel.Contains("3b") || c.itemNumberLabel.Contains("3f") || c.itemNumberLabel.Contains("3g"))) ||
                                            (qItem.items[0].doingNow && (c.itemNumberLabel.Contains("3b") || c.itemNumberLabel.Contains("3c") || c.itemNumberLabel.Contains("3d") || c.itemNumberLabel.Contains("3e") || c.itemNumberLabel.Contains("3f") || c.itemNumberLabel.Contains("3h") || c.itemNumberLabel.Contains("3i") || c.itemNumberLabel.Contains("3m"))) ||
                                            (qItem.items[0].doingNow && check1 && (c.itemNumberLabel.Contains("3j") || c.itemNumberLabel.Contains("3l"))) ||
                                            (qItem.items[0].doingNow && check2 && (c.itemNumberLabel.Contains("3k"))))) ||
                                            c.itemNumberLabel.Contains("2c") ||
                                            c.itemNumberLabel.Contains("4a"))
                                        {
                                            // The record is built with the stored 2c context, not
                                            // with the item's own heading, subheading and
                                            // question. Only questionLabel comes from the current
                                            // heading.
                                            ContentItemRecord record = new ContentItemRecord(c, hItem, shItem, qItem);
                                            // Takes the text after the first "@@@" in the current
                                            // heading label, so "Step@@@Receiving" gives
                                            // "Receiving". Without the marker, IndexOf returns -1
                                            // and the label loses its first two characters.
                                            record.questionLabel = h.label.Substring(h.label.IndexOf("@@@") + 3);
                                            items.Add(record);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            items.Filter = "";
            items.Filter = null;
            return items;
        }

        /// <summary>
        /// Returns a new list on each call holding every non-null content item whose label contains
        /// "2c", each with its own heading, subheading and question.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord> GetFilteredResponseItems_report1()
        {
            SimpleFilteredList<ContentItemRecord> items = new SimpleFilteredList<ContentItemRecord>();
            HeadingXML hItem = new HeadingXML();
            SubHeadingXML shItem = new SubHeadingXML();
            QuestionXML qItem = new QuestionXML();
            if (Response != null && Response.items != null)
            {
                foreach (HeadingXML h in Response.items)
                {
                    foreach (SubHeadingXML sh in h.items)
                    {
                        foreach (QuestionXML q in sh.items)
                        {
                            foreach (ContentItemXML c in q.items)
                            {
                                if (c != null)
                                {
                                    if (c.itemNumberLabel.Contains("2c"))
                                    {
                                        ContentItemRecord record = new ContentItemRecord(c, h, sh, q);
                                        items.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            items.Filter = "";
            items.Filter = null;
            return items;
        }

        /// <summary>
        /// Lazily builds and caches m_ResponseItems1 from Response.items3, flattening it into
        /// ContentItemRecord1 entries and skipping null content items. Later calls return the same
        /// list.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord1> GetFilteredResponseItems1()
        {
            if (m_ResponseItems1 == null)
            {
                m_ResponseItems1 = new SimpleFilteredList<ContentItemRecord1>();
                if (Response != null && Response.items3 != null)
                {
                    foreach (HeadingXML1 h in Response.items3)
                    {
                        foreach (SubHeadingXML1 sh in h.items)
                        {
                            foreach (QuestionXML1 q in sh.items)
                            {
                                foreach (ContentItemXML1 c in q.items)
                                {
                                    if (c != null)
                                    {
                                        ContentItemRecord1 record = new ContentItemRecord1(c, h, sh, q);
                                        m_ResponseItems1.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
                m_ResponseItems1.Filter = "";
                m_ResponseItems1.Filter = null;
            }

            return m_ResponseItems1;
        }

        /// <summary>
        /// Lazily builds and caches m_ResponseItems2 from Response.items4, in the same way as
        /// GetFilteredResponseItems1.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord1> GetFilteredResponseItems2()
        {
            if (m_ResponseItems2 == null)
            {
                m_ResponseItems2 = new SimpleFilteredList<ContentItemRecord1>();
                if (Response != null && Response.items4 != null)
                {
                    foreach (HeadingXML1 h in Response.items4)
                    {
                        foreach (SubHeadingXML1 sh in h.items)
                        {
                            foreach (QuestionXML1 q in sh.items)
                            {
                                foreach (ContentItemXML1 c in q.items)
                                {
                                    if (c != null)
                                    {
                                        ContentItemRecord1 record = new ContentItemRecord1(c, h, sh, q);
                                        m_ResponseItems2.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
                m_ResponseItems2.Filter = "";
                m_ResponseItems2.Filter = null;
            }

            return m_ResponseItems2;
        }

        /// <summary>
        /// Lazily builds and caches m_ResponseItems3 from Response.items1, the same collection that
        /// FindHeading3hp scans.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord1> GetFilteredResponseItems3()
        {
            if (m_ResponseItems3 == null)
            {
                m_ResponseItems3 = new SimpleFilteredList<ContentItemRecord1>();
                if (Response != null && Response.items1 != null)
                {
                    foreach (HeadingXML1 h in Response.items1)
                    {
                        foreach (SubHeadingXML1 sh in h.items)
                        {
                            foreach (QuestionXML1 q in sh.items)
                            {
                                foreach (ContentItemXML1 c in q.items)
                                {
                                    if (c != null)
                                    {
                                        ContentItemRecord1 record = new ContentItemRecord1(c, h, sh, q);
                                        m_ResponseItems3.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
                m_ResponseItems3.Filter = "";
                m_ResponseItems3.Filter = null;
            }

            return m_ResponseItems3;
        }

        /// <summary>
        /// Lazily builds and caches m_ResponseItems4 from Response.items2. If items2 is missing,
        /// the cached list stays empty.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord1> GetFilteredResponseItems4()
        {
            if (m_ResponseItems4 == null)
            {
                m_ResponseItems4 = new SimpleFilteredList<ContentItemRecord1>();
                if (Response != null && Response.items2 != null)
                {
                    foreach (HeadingXML1 h in Response.items2)
                    {
                        foreach (SubHeadingXML1 sh in h.items)
                        {
                            foreach (QuestionXML1 q in sh.items)
                            {
                                foreach (ContentItemXML1 c in q.items)
                                {
                                    if (c != null)
                                    {
                                        ContentItemRecord1 record = new ContentItemRecord1(c, h, sh, q);
                                        m_ResponseItems4.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
                m_ResponseItems4.Filter = "";
                m_ResponseItems4.Filter = null;
            }

            return m_ResponseItems4;
        }

        /// <summary>
        /// Lazily builds and caches m_ResponseItems5 from Response.items5. The cached list is
        /// reused until m_ResponseItems5 is null again.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord1> GetFilteredResponseItems5()
        {
            if (m_ResponseItems5 == null)
            {
                m_ResponseItems5 = new SimpleFilteredList<ContentItemRecord1>();
                if (Response != null && Response.items5 != null)
                {
                    foreach (HeadingXML1 h in Response.items5)
                    {
                        foreach (SubHeadingXML1 sh in h.items)
                        {
                            foreach (QuestionXML1 q in sh.items)
                            {
                                foreach (ContentItemXML1 c in q.items)
                                {
                                    if (c != null)
                                    {
                                        ContentItemRecord1 record = new ContentItemRecord1(c, h, sh, q);
                                        m_ResponseItems5.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
                m_ResponseItems5.Filter = "";
                m_ResponseItems5.Filter = null;
            }

            return m_ResponseItems5;
        }

        /// <summary>
        /// Lazily builds and caches m_ResponseItems6 from Response.items6, the collection that
        /// FindHeading6a matches labels against.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord1> GetFilteredResponseItems6()
        {
            if (m_ResponseItems6 == null)
            {
                m_ResponseItems6 = new SimpleFilteredList<ContentItemRecord1>();
                if (Response != null && Response.items6 != null)
                {
                    foreach (HeadingXML1 h in Response.items6)
                    {
                        foreach (SubHeadingXML1 sh in h.items)
                        {
                            foreach (QuestionXML1 q in sh.items)
                            {
                                foreach (ContentItemXML1 c in q.items)
                                {
                                    if (c != null)
                                    {
                                        ContentItemRecord1 record = new ContentItemRecord1(c, h, sh, q);
                                        m_ResponseItems6.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
                m_ResponseItems6.Filter = "";
                m_ResponseItems6.Filter = null;
            }

            return m_ResponseItems6;
        }

        /// <summary>
        /// Lazily builds and caches m_ResponseItems7 from Response.items7, using the same nested
        /// walk and null-item skip.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord1> GetFilteredResponseItems7()
        {
            if (m_ResponseItems7 == null)
            {
                m_ResponseItems7 = new SimpleFilteredList<ContentItemRecord1>();
                if (Response != null && Response.items7 != null)
                {
                    foreach (HeadingXML1 h in Response.items7)
                    {
                        foreach (SubHeadingXML1 sh in h.items)
                        {
                            foreach (QuestionXML1 q in sh.items)
                            {
                                foreach (ContentItemXML1 c in q.items)
                                {
                                    if (c != null)
                                    {
                                        ContentItemRecord1 record = new ContentItemRecord1(c, h, sh, q);
                                        m_ResponseItems7.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
                m_ResponseItems7.Filter = "";
                m_ResponseItems7.Filter = null;
            }

            return m_ResponseItems7;
        }

        /// <summary>
        /// Lazily builds and caches m_ResponseItems8 from Response.items8, using the same nested
        /// walk and null-item skip.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord1> GetFilteredResponseItems8()
        {
            if (m_ResponseItems8 == null)
            {
                m_ResponseItems8 = new SimpleFilteredList<ContentItemRecord1>();
                if (Response != null && Response.items8 != null)
                {
                    foreach (HeadingXML1 h in Response.items8)
                    {
                        foreach (SubHeadingXML1 sh in h.items)
                        {
                            foreach (QuestionXML1 q in sh.items)
                            {
                                foreach (ContentItemXML1 c in q.items)
                                {
                                    if (c != null)
                                    {
                                        ContentItemRecord1 record = new ContentItemRecord1(c, h, sh, q);
                                        m_ResponseItems8.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
                m_ResponseItems8.Filter = "";
                m_ResponseItems8.Filter = null;
            }

            return m_ResponseItems8;
        }

        /// <summary>
        /// Lazily builds and caches m_ResponseItems9 from Response.items9, using the same nested
        /// walk and null-item skip.
        /// </summary>
        public SimpleFilteredList<ContentItemRecord1> GetFilteredResponseItems9()
        {
            if (m_ResponseItems9 == null)
            {
                m_ResponseItems9 = new SimpleFilteredList<ContentItemRecord1>();
                if (Response != null && Response.items9 != null)
                {
                    foreach (HeadingXML1 h in Response.items9)
                    {
                        foreach (SubHeadingXML1 sh in h.items)
                        {
                            foreach (QuestionXML1 q in sh.items)
                            {
                                foreach (ContentItemXML1 c in q.items)
                                {
                                    if (c != null)
                                    {
                                        ContentItemRecord1 record = new ContentItemRecord1(c, h, sh, q);
                                        m_ResponseItems9.Add(record);
                                    }
                                }
                            }
                        }
                    }
                }
                m_ResponseItems9.Filter = "";
                m_ResponseItems9.Filter = null;
            }

            return m_ResponseItems9;
        }

        /// <summary>
        /// Builds a new list of hazard checklist rows, one group per heading in Response.items1
        /// except the one labelled "Hazard Analysis". Each group ends up with at least one row for
        /// each of the three hazard types: Biological, Chemical and Physical.
        /// </summary>
        public List<HACheckBox> GetFilteredResponseItems3hc()
        {
            List<HACheckBox> CheckList = new List<HACheckBox>();

            if (Response != null && Response.items1 != null)
            {
                foreach (HeadingXML1 h in Response.items1)
                {
                    if (h.label != "Hazard Analysis")
                    {
                        // Each stored checklist entry is copied field by field into a new
                        // HACheckBox. The heading label becomes ProcessStepName.
                        foreach (HACheckListXML1 c in h.CheckList)
                        {
                            HACheckBox hacb = new HACheckBox();
                            hacb.ProcessStepName = h.label;
                            hacb.HazardType = c.HazardType;
                            hacb.HazardName = c.HazardName;
                            hacb.HazardComment = c.HazardComment;
                            hacb.cb2aY = c.cb2aY;
                            hacb.cb2aN = c.cb2aN;
                            hacb.PreventiveControlName = c.PreventiveControlName;
                            hacb.PreventiveControlComment = c.PreventiveControlComment;
                            hacb.cb2dY = c.cb2dY;
                            hacb.cb2dN = c.cb2dN;
                            CheckList.Add(hacb);
                        }
                        // With no stored entries, three rows come from the first content item of
                        // the first question of the first subheading, which must exist. checkBox1
                        // and 2 mark Biological, 3 and 4 Chemical, and 5 and 6 Physical, as YES or
                        // NO.
                        if (h.CheckList.Count == 0)
                        {
                            ContentItemXML1 c = h.items[0].items[0].items[0];
                            HACheckBox hacb = new HACheckBox();
                            hacb.ProcessStepName = h.label;
                            hacb.HazardType = "Biological";
                            // If both boxes of a pair are set, the NO assignment runs last and
                            // wins. If neither is set, the bare type name stays.
                            if (c.checkBox1)
                            {
                                hacb.HazardType = "Biological - YES";
                            }
                            if (c.checkBox2)
                            {
                                hacb.HazardType = "Biological - NO";
                            }
                            CheckList.Add(hacb);
                            hacb = new HACheckBox();
                            hacb.ProcessStepName = h.label;
                            hacb.HazardType = "Chemical";
                            if (c.checkBox3)
                            {
                                hacb.HazardType = "Chemical - YES";
                            }
                            if (c.checkBox4)
                            {
                                hacb.HazardType = "Chemical - NO";
                            }
                            CheckList.Add(hacb);
                            hacb = new HACheckBox();
                            hacb.ProcessStepName = h.label;
                            hacb.HazardType = "Physical";
                            if (c.checkBox5)
                            {
                                hacb.HazardType = "Physical - YES";
                            }
                            if (c.checkBox6)
                            {
                                hacb.HazardType = "Physical - NO";
                            }
                            CheckList.Add(hacb);
                        }

                        // Fills any gap: every hazard type with no row for this step name gets a
                        // "NO" row. For example, a checklist holding only Chemical entries adds
                        // "Biological - NO" and "Physical - NO". After the three fallback rows
                        // above, nothing is added.
                        bool addBio = true;
                        bool addChem = true;
                        bool addPhy = true;
                        foreach (HACheckBox hacb in CheckList)
                        {
                            // Rows are matched by ProcessStepName across the whole list built so
                            // far, so two headings with the same label count each other's rows.
                            if (hacb.ProcessStepName == h.label)
                            {
                                // The type is recognised by its first five characters, so every
                                // HazardType in the list must be non-null and at least five
                                // characters long, or Substring throws.
                                if (hacb.HazardType.Substring(0, 5) == "Biolo")
                                    addBio = false;
                                if (hacb.HazardType.Substring(0, 5) == "Chemi")
                                    addChem = false;
                                if (hacb.HazardType.Substring(0, 5) == "Physi")
                                    addPhy = false;
                            }
                        }
                        if (addBio)
                        {
                            HACheckBox hacb = new HACheckBox();
                            hacb.ProcessStepName = h.label;
                            hacb.HazardType = "Biological - NO";
                            CheckList.Add(hacb);
                        }
                        if (addChem)
                        {
                            HACheckBox hacb = new HACheckBox();
                            hacb.ProcessStepName = h.label;
                            hacb.HazardType = "Chemical - NO";
                            CheckList.Add(hacb);
                        }
                        if (addPhy)
                        {
                            HACheckBox hacb = new HACheckBox();
                            hacb.ProcessStepName = h.label;
                            hacb.HazardType = "Physical - NO";
                            CheckList.Add(hacb);
                        }
                    }
                }
            }

            return CheckList;
        }


    }
}
