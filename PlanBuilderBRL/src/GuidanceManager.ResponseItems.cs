/*
 * Reads the response tree held by GuidanceManager (headings, subheadings, questions, content
 * items) and turns parts of it into flat lists and sortable binding lists. The supplier helpers
 * split the headings at the one labelled "Unapproved Suppliers": some read only the headings
 * before it, some only those after it, and one can do either. The GetResponseItems family copies
 * the records from the filtered lists built elsewhere in the class. GetVulnerabilities, GetProdR
 * and GetProdStep can hand back the response's own lists, so edits made by callers, including the
 * normalising done by GetSortablePS and GetSortableVulnerabilities, stay in the response.
 * SetVerifyProdR replaces the stored product-step list, so lists fetched before it no longer match
 * what the response holds.
 */
using PlanBuilderDAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Management;

namespace PlanBuilderBRL
{
	public partial class GuidanceManager
	{
        /// <summary>
        /// Builds one row per checklist entry of every content item labelled "2c" that is marked
        /// ignore or doingNow, walking all headings. Each row gets a sort value, and rows that
        /// share a value form one group. Returns an empty list when no response is loaded.
        /// </summary>
        public List<SupplyChainCheckBox> GetSupplyChainCBL()
        {
            List<SupplyChainCheckBox> list = new List<SupplyChainCheckBox>();

            if (Response!=null && Response.items!=null)
            {
                foreach (HeadingXML head in Response.items)
                {
                    foreach (SubHeadingXML subHead in head.items)
                    {
                        foreach (QuestionXML question in subHead.items)
                        {
                            foreach (ContentItemXML contentItem in question.items)
                            {
                                // Content items marked neither ignore nor doingNow add no rows,
                                // even when they are labelled "2c".
                                if (contentItem != null && contentItem.itemNumberLabel == "2c" && (contentItem.ignore || contentItem.doingNow))
                                {
                                    // These three values are set once per content item, not once
                                    // per checklist row. When a row's number matches no case, it
                                    // keeps counter1 and cbStatus from the row before it.
                                    int sort = 1;
                                    int counter1 = 1;
                                    bool cbStatus = false;

                                    foreach (CheckListXML item in contentItem.checkList)
                                    {
                                        if (contentItem.ignore)
                                        {
                                            // Takes the text from the second character up to the
                                            // first ")". For "(6) ..." the ")" is at index 2, so
                                            // Substring(1, 1) gives "6", and "(10) ..." gives
                                            // "10". Content with no ")" gives a length of -2, and
                                            // Substring throws ArgumentOutOfRangeException.
                                            switch (item.content.Substring(1, (item.content.IndexOf(")") - 1)))
                                            {
                                                case "6":
                                                case "7":
                                                    counter1 = 2;
                                                    cbStatus = item.cb1;
                                                    break;
                                                case "10":
                                                    counter1 = 6;
                                                    cbStatus = item.cb1;
                                                    break;
                                                case "1":
                                                case "2":
                                                case "3":
                                                case "4":
                                                case "5":
                                                case "8":
                                                case "9":
                                                    counter1 = 0;
                                                    break;
                                            }
                                        }

                                        // This test comes after the ignore test, so when both
                                        // flags are set the doingNow numbering decides counter1
                                        // and cbStatus.
                                        if (contentItem.doingNow)
                                        {
                                            switch (item.content.Substring(1, (item.content.IndexOf(")") - 1)))
                                            {
                                                case "9":
                                                    counter1 = 5;
                                                    cbStatus = item.cb1;
                                                    break;
                                                case "7":
                                                case "8":
                                                case "15":
                                                    counter1 = 6;
                                                    cbStatus = item.cb1;
                                                    break;
                                                case "1":
                                                case "2":
                                                case "3":
                                                case "4":
                                                case "5":
                                                case "6":
                                                case "10":
                                                case "11":
                                                case "12":
                                                case "13":
                                                case "14":
                                                    counter1 = 0;
                                                    break;
                                            }
                                        }

                                        SupplyChainCheckBox s = new SupplyChainCheckBox();
                                        // The supplier name is the heading label up to the first
                                        // "@@@". A label without that marker makes IndexOf return
                                        // -1, and Substring(0, -1) throws.
                                        s.supplierName = head.label.Substring(0, head.label.IndexOf("@@@"));
                                        s.IngName = subHead.label;
                                        s.label = item.content;
                                        s.cbl1 = item.cb1;
                                        s.cbl2 = item.cb2;
                                        // The row takes the current sort value before it is
                                        // advanced, so the first row always gets 1.
                                        s.sort = sort;

                                        // Rows with counter1 at zero always advance sort. A
                                        // flagged row advances it only when its cb1 is checked.
                                        // Worked example for ignore with rows 1 to 8: rows 1 to 5
                                        // get 1 to 5. If row 6 is unchecked it gets 6 and sort
                                        // stays at 6. If row 7 is also unchecked it gets 6 too.
                                        // Row 8 gets 6 and moves sort to 7. An unchecked flagged
                                        // row therefore shares its sort value with the row after
                                        // it.
                                        if (counter1 == 0)
                                        {
                                            sort++;
                                        }
                                        else
                                        {
                                            if (cbStatus)
                                            {
                                                sort++;
                                            }
                                            else
                                            {
                                                counter1--;
                                            }
                                        }
                                        list.Add(s);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return list;
        }

        public void HazardResponseItemsBH(HeadingXML1 heading)
        {
            // Only the count of the heading's top-level items is checked. The nested
            // items[0].items[0] must also exist or the indexer throws. The BH, CH and PH variants
            // each clear a different pair of check boxes on the same nested item.
            if (heading.items.Count > 2) heading.items[2].items[0].items[0].cheBox1 = false;
            if (heading.items.Count > 2) heading.items[2].items[0].items[0].cheBox3 = false;
        }

        public void HazardResponseItemsCH(HeadingXML1 heading)
        {
            // Same nested target as HazardResponseItemsBH, but clears cheBox6 and cheBox8.
            if (heading.items.Count > 2) heading.items[2].items[0].items[0].cheBox6 = false;
            if (heading.items.Count > 2) heading.items[2].items[0].items[0].cheBox8 = false;
        }

        public void HazardResponseItemsPH(HeadingXML1 heading)
        {
            // Same nested target again, clearing cheBox11 and cheBox13.
            if (heading.items.Count > 2) heading.items[2].items[0].items[0].cheBox11 = false;
            if (heading.items.Count > 2) heading.items[2].items[0].items[0].cheBox13 = false;
        }

        /// <summary>
        /// Collects distinct subheading labels from the headings before "Unapproved Suppliers",
        /// skipping a fixed set of labels. Labels stay in the order they first appear.
        /// </summary>
        public List<string> GetFilteredResponseItems3ps()
        {
            List<string> list = new List<string>();

            if (Response != null && Response.items != null)
            {
                string subHeadLabel = "";

                foreach (HeadingXML heading in Response.items)
                {
                    // The break ends the walk at this heading, so neither it nor any later heading
                    // adds a label.
                    if(heading.label == "Unapproved Suppliers") break;

                    subHeadLabel = "";
                    foreach (SubHeadingXML subHead in heading.items)
                    {
                        // With bool operands, & gives the same result as &&. It only evaluates
                        // every comparison instead of stopping at the first false one.
                        if (subHead.label != "Supplier approval" && 
                            subHead.label != "Requirement for a supply-chain program" &&
                            subHead.label != "Using unapproved suppliers" &
                            subHead.label != "Potential Supplier Information" &
                            subHead.label != "Add Ingredient" &
                            subHead.label != "Written Procedures for Receiving Raw Materials & Ingredients" &
                            subHead.label != "Records checklist"
                            
                            )
                        {
                            subHeadLabel = subHead.label;

                            // IndexOf is a linear search, so removing duplicates costs O(n) per
                            // label. A label seen under an earlier heading is not added again.
                            if (list.IndexOf(subHeadLabel) == -1)
                                list.Add(subHeadLabel);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Collects distinct subheading labels from the headings after "Unapproved Suppliers", in
        /// the order they first appear. Unlike GetFilteredResponseItems3ps, it keeps "Supplier
        /// approval" and "Potential Supplier Information".
        /// </summary>
        public List<string> GetFilteredResponseItems3psUnapp()
        {
            bool bUnapp = false;
            List<string> list = new List<string>();          

            if (Response != null && Response.items != null)
            {
                string subHeadLabel = "";

                foreach (HeadingXML heading in Response.items)
                {                    

                    // The flag is set at the end of the loop body, so the "Unapproved Suppliers"
                    // heading itself is skipped and reading starts with the next heading.
                    if (bUnapp)
                    {
                        subHeadLabel = "";
                        foreach (SubHeadingXML subHead in heading.items)
                        {
                            if (subHead.label != "Requirement for a supply-chain program" &&
                                subHead.label != "Using unapproved suppliers" &&
                                subHead.label != "Add Ingredient" &&
                                subHead.label != "Written Procedures for Receiving Raw Materials & Ingredients" &&
                                subHead.label != "Records checklist" 
                                )
                            {
                                subHeadLabel = subHead.label;

                                if (list.IndexOf(subHeadLabel) == -1)
                                    list.Add(subHeadLabel);
                            }
                        }
                    }

                    // Once set, the flag stays true, so every later heading is read.
                    if (heading.label == "Unapproved Suppliers") bUnapp = true;                    
                }
            }

            return list;
        }

        /// <summary>
        /// Lists the labels of headings that contain a subheading labelled sup, in chunks of five.
        /// With unapprove false only the headings before "Unapproved Suppliers" are read. With it
        /// true only that heading and the ones after it are read.
        /// </summary>
        public List<string> GetResponseItemsSuppliers(string sup, bool unapprove)
        {
            List<string> list = new List<string>();
            // Each match appends the heading label and a comma. A heading with two matching
            // subheadings adds its label twice.
            string sList = "";            

            if (Response != null && Response.items != null)
            {
                int isort = 0;

                foreach (HeadingXML heading in Response.items)
                {     
                    // Reaching the marker heading flips the flag. Starting from false, the marker
                    // and everything after it are skipped. Starting from true, everything before
                    // the marker is skipped and reading begins at the marker itself.
                    if(heading.label == "Unapproved Suppliers")
                        unapprove = !unapprove;
                    
                    if (!unapprove)
                    {
                        foreach (SubHeadingXML subHead in heading.items)
                        {
                            if (subHead.label == sup)
                            {
                                sList = sList + heading.label + ",";
                                isort++;
                            }
                        }
                        // A chunk is stored only when the count is exactly 5, and an identical
                        // chunk already in the list is not added twice. If one heading carries the
                        // count from 4 to 6, the count never equals 5 again, so everything after
                        // it stays in the trailing string.
                        if (isort == 5)
                        {
                            if (list.IndexOf(sList) == -1)
                                list.Add(sList);
                            
                            isort = 0;
                            sList = "";
                        }
                    }
                }
            }
            // The leftover chunk, which may be empty, is always added, followed by four empty
            // strings. Example: seven matches in headings A to G give ["A,B,C,D,E,", "F,G,", "",
            // "", "", ""]. With no response loaded the result is five empty strings.
            list.Add(sList);
            sList = "";
            list.Add(sList);
            list.Add(sList);
            list.Add(sList);
            list.Add(sList);

            return list;
        }

        /// <summary>
        /// Returns null for a null vulnerability or when nothing matches. Without a columnParaNum,
        /// a record must match both the index and the root heading number. With one, it matches on
        /// columnParaNum alone, and the first match in list order wins.
        /// </summary>
        public ContentItemRecord GetResponseItem(VulnerabilityXML vulnerability)
        {
            ContentItemRecord responseItem = null;

            if (vulnerability != null)
            {
                // Each branch calls GetResponseItems again, so the record list is rebuilt on every
                // lookup.
                if (string.IsNullOrEmpty(vulnerability.columnParaNum))
                    responseItem = (from ContentItemRecord item in GetResponseItems()
                                    where item.itemNumberLabel == vulnerability.index && 
                                    item.rootHeadingNumber == vulnerability.rootHeadingNumber
                                    select item).FirstOrDefault(); 
                else
                    responseItem = (from ContentItemRecord item in GetResponseItems()
                                    where item.columnParaNum == vulnerability.columnParaNum
                                    select item).FirstOrDefault();
            }
            return responseItem;
        }

        /// <summary>
        /// Returns a new list holding the records, or an empty list when no filtered list exists.
        /// </summary>
        public List<ContentItemRecord> GetResponseItems()
        {
            List<ContentItemRecord> list = new List<ContentItemRecord>();
            
            SimpleFilteredList<ContentItemRecord> filteredList = GetFilteredResponseItems();
           
            if (filteredList != null)
            {
                // When filter text is set, the records come from UnfilteredList, so the active
                // filter does not narrow this result. Otherwise the filtered list is enumerated as
                // it stands.
                if (!string.IsNullOrEmpty(filteredList.Filter))
                {
                    var items = from ContentItemRecord item in filteredList.UnfilteredList
                                select item;

                    list = items.ToList();
                }
                else
                {
                    var items = from ContentItemRecord item in filteredList
                                select item;

                    list = items.ToList();
                }
            }
            return list;
        }


        /// <summary>
        /// Unlike GetResponseItems, this reads the report list as it stands and never switches to
        /// UnfilteredList, so any filter on it carries into the result.
        /// </summary>
        public List<ContentItemRecord> GetResponseItems_Report()
        {
            List<ContentItemRecord> list = new List<ContentItemRecord>();

            SimpleFilteredList<ContentItemRecord> filteredList = GetFilteredResponseItems_report();

            if (filteredList != null)
            {
                    IEnumerable<ContentItemRecord> items = from ContentItemRecord item in filteredList
                                                           select item;
                    list = items.ToList();
            }
            return list;
        }

        /// <summary>
        /// Same as GetResponseItems_Report, but reads the list from
        /// GetFilteredResponseItems_report1.
        /// </summary>
        public List<ContentItemRecord> GetResponseItems_Report1()
        {
            List<ContentItemRecord> list = new List<ContentItemRecord>();

            SimpleFilteredList<ContentItemRecord> filteredList = GetFilteredResponseItems_report1();

            if (filteredList != null)
            {                
                    IEnumerable<ContentItemRecord> items = from ContentItemRecord item in filteredList                                                           
                                                           select item;
                    list = items.ToList();
            }

            return list;
        }

        /// <summary>
        /// Same pattern as GetResponseItems, for ContentItemRecord1 records from
        /// GetFilteredResponseItems1. Set filter text makes it read UnfilteredList.
        /// </summary>
        public List<ContentItemRecord1> GetResponseItems1()
        {
            List<ContentItemRecord1> list = new List<ContentItemRecord1>();

            SimpleFilteredList<ContentItemRecord1> filteredList = GetFilteredResponseItems1();

            if (filteredList != null)
            {
                if (!string.IsNullOrEmpty(filteredList.Filter))
                {
                    var items = from ContentItemRecord1 item in filteredList.UnfilteredList                                
                                select item;

                    list = items.ToList();
                }
                else
                {
                    var items = from ContentItemRecord1 item in filteredList                                
                                select item;

                    list = items.ToList();
                }
            }
            return list;
        }

        /// <summary>
        /// Same pattern over GetFilteredResponseItems2.
        /// </summary>
        public List<ContentItemRecord1> GetResponseItems2()
        {
            List<ContentItemRecord1> list = new List<ContentItemRecord1>();

            SimpleFilteredList<ContentItemRecord1> filteredList = GetFilteredResponseItems2();

            if (filteredList != null)
            {
                if (!string.IsNullOrEmpty(filteredList.Filter))
                {
                    var items = from ContentItemRecord1 item in filteredList.UnfilteredList                               
                                select item;

                    list = items.ToList();
                }
                else
                {
                    var items = from ContentItemRecord1 item in filteredList
                                select item;

                    list = items.ToList();
                }
            }
            return list;
        }

        /// <summary>
        /// Same pattern over GetFilteredResponseItems3.
        /// </summary>
        public List<ContentItemRecord1> GetResponseItems3()
        {
            List<ContentItemRecord1> list = new List<ContentItemRecord1>();

            SimpleFilteredList<ContentItemRecord1> filteredList = GetFilteredResponseItems3();

            if (filteredList != null)
            {
                if (!string.IsNullOrEmpty(filteredList.Filter))
                {
                    var items = from ContentItemRecord1 item in filteredList.UnfilteredList                                
                                select item;

                    list = items.ToList();
                }
                else
                {
                    var items = from ContentItemRecord1 item in filteredList
                                select item;

                    list = items.ToList();
                }
            }
            return list;
        }

        public List<HazardAnalysisDS> GetResponseItems3hc()
        {
            List<ContentItemRecord1> list = new List<ContentItemRecord1>();

            List<HazardAnalysisDS> l = new List<HazardAnalysisDS>();

            SimpleFilteredList<ContentItemRecord1> filteredList = GetFilteredResponseItems3();

            if (filteredList != null)
            {
                    var items = from ContentItemRecord1 item in filteredList
                                select item;

                    list = items.ToList();
            }

            return l;
        }

        /// <summary>
        /// Same pattern over GetFilteredResponseItems4.
        /// </summary>
        public List<ContentItemRecord1> GetResponseItems4()
        {
            List<ContentItemRecord1> list = new List<ContentItemRecord1>();

            SimpleFilteredList<ContentItemRecord1> filteredList = GetFilteredResponseItems4();

            if (filteredList != null)
            {
                if (!string.IsNullOrEmpty(filteredList.Filter))
                {
                    var items = from ContentItemRecord1 item in filteredList.UnfilteredList                               
                                select item;

                    list = items.ToList();
                }
                else
                {
                    var items = from ContentItemRecord1 item in filteredList
                                select item;

                    list = items.ToList();
                }
            }
            return list;
        }

        /// <summary>
        /// Same pattern over GetFilteredResponseItems5, with the records ordered by headingLabel.
        /// OrderBy is stable, so records with the same heading keep their source order.
        /// </summary>
        public List<ContentItemRecord1> GetResponseItems5()
        {
            List<ContentItemRecord1> list = new List<ContentItemRecord1>();

            SimpleFilteredList<ContentItemRecord1> filteredList = GetFilteredResponseItems5();

            if (filteredList != null)
            {
                if (!string.IsNullOrEmpty(filteredList.Filter))
                {
                    var items = from ContentItemRecord1 item in filteredList.UnfilteredList                               
                                orderby item.headingLabel
                                select item;

                    list = items.ToList();
                }
                else
                {
                    var items = from ContentItemRecord1 item in filteredList
                                orderby item.headingLabel
                                select item;

                    list = items.ToList();
                }
            }
            return list;
        }

        /// <summary>
        /// Same pattern over GetFilteredResponseItems6.
        /// </summary>
        public List<ContentItemRecord1> GetResponseItems6()
        {
            List<ContentItemRecord1> list = new List<ContentItemRecord1>();

            SimpleFilteredList<ContentItemRecord1> filteredList = GetFilteredResponseItems6();

            if (filteredList != null)
            {
                if (!string.IsNullOrEmpty(filteredList.Filter))
                {
                    var items = from ContentItemRecord1 item in filteredList.UnfilteredList                                
                                select item;

                    list = items.ToList();
                }
                else
                {
                    var items = from ContentItemRecord1 item in filteredList
                                select item;

                    list = items.ToList();
                }
            }
            return list;
        }

        /// <summary>
        /// Same pattern over GetFilteredResponseItems7.
        /// </summary>
        public List<ContentItemRecord1> GetResponseItems7()
        {
            List<ContentItemRecord1> list = new List<ContentItemRecord1>();

            SimpleFilteredList<ContentItemRecord1> filteredList = GetFilteredResponseItems7();

            if (filteredList != null)
            {
                if (!string.IsNullOrEmpty(filteredList.Filter))
                {
                    var items = from ContentItemRecord1 item in filteredList.UnfilteredList                               
                                select item;

                    list = items.ToList();
                }
                else
                {
                    var items = from ContentItemRecord1 item in filteredList
                                select item;

                    list = items.ToList();
                }
            }
            return list;
        }

        /// <summary>
        /// Same pattern over GetFilteredResponseItems8.
        /// </summary>
        public List<ContentItemRecord1> GetResponseItems8()
        {
            List<ContentItemRecord1> list = new List<ContentItemRecord1>();

            SimpleFilteredList<ContentItemRecord1> filteredList = GetFilteredResponseItems8();

            if (filteredList != null)
            {
                if (!string.IsNullOrEmpty(filteredList.Filter))
                {
                    var items = from ContentItemRecord1 item in filteredList.UnfilteredList                                
                                select item;

                    list = items.ToList();
                }
                else
                {
                    var items = from ContentItemRecord1 item in filteredList
                                select item;

                    list = items.ToList();
                }
            }
            return list;
        }

        /// <summary>
        /// Same pattern over GetFilteredResponseItems9.
        /// </summary>
        public List<ContentItemRecord1> GetResponseItems9()
        {
            List<ContentItemRecord1> list = new List<ContentItemRecord1>();

            SimpleFilteredList<ContentItemRecord1> filteredList = GetFilteredResponseItems9();

            if (filteredList != null)
            {
                if (!string.IsNullOrEmpty(filteredList.Filter))
                {
                    var items = from ContentItemRecord1 item in filteredList.UnfilteredList                                
                                select item;

                    list = items.ToList();
                }
                else
                {
                    var items = from ContentItemRecord1 item in filteredList
                                select item;

                    list = items.ToList();
                }
            }
            return list;
        }

        /// <summary>
        /// Keeps only the high-priority vulnerabilities, in stored order, without renumbering or
        /// re-sorting them. The items are the response's own objects.
        /// </summary>
        public SortableVulnerabilityXMLBindingList<VulnerabilityXML> GetSortablePlanVulnerabilities()
        {
            SortableVulnerabilityXMLBindingList<VulnerabilityXML> sortableList = new SortableVulnerabilityXMLBindingList<VulnerabilityXML>();
            List<VulnerabilityXML> list = GetVulnerabilities();

            foreach (VulnerabilityXML vuln in list)
            {
                if(vuln.highPriority)
                    sortableList.Add(vuln);
            }
            return sortableList;
        }

        /// <summary>
        /// Copies every stored product step into a sortable binding list in stored order. Because
        /// the objects are shared, edits made through the binding list change the response.
        /// </summary>
        public SortablePSBindingList<PSProdSteps> GetSortablePlanPS()
        {
            SortablePSBindingList<PSProdSteps> sortableList = new SortablePSBindingList<PSProdSteps>();

            List<PSProdSteps> list = GetProdR();

            foreach (PSProdSteps vuln in list)
            {               
                    sortableList.Add(vuln);
            }
            return sortableList;
        }

        /// <summary>
        /// A null processName takes every step. Any other value, including "", keeps only steps
        /// whose ProductName is equal to it, so steps with a null name never match "".
        /// </summary>
        public SortablePSBindingList<PSProdSteps> GetSortablePS(string processName = null)
        {
            SortablePSBindingList<PSProdSteps> sortableList = new SortablePSBindingList<PSProdSteps>();
            List<PSProdSteps> list = new List<PSProdSteps>();

            

            if (processName == null)
            {
                list = GetProdR();
            }
            else
            {
                list = GetProdR().Where(v => v.ProductName == processName).ToList();

            }
            int counter = 1;

            // This loop edits the stored step objects, because GetProdR returns the response's own
            // list. The changes stay after this call returns.
            foreach (PSProdSteps vuln in list)
            {
                if (String.IsNullOrEmpty(vuln.ProductName))
                {
                    vuln.ProductName = "";
                }
                // Only blank step numbers are numbered, counting 1, 2 and so on in list order.
                // Steps numbered "3", "", "" end up as "3", "1", "2". A generated number can
                // repeat an existing one.
                if (String.IsNullOrEmpty(vuln.StepNumber))
                {
                    vuln.StepNumber = string.Format("{0}", counter);
                    counter++;
                }
            }

            // Sorted by product name, then numerically by step number. Non-numeric text makes
            // Convert.ToInt32 throw once the query is enumerated.
            var vulnerabilities = from v in list                                 
                                  orderby v.ProductName, Convert.ToInt32(v.StepNumber) 
                                  select v;

            // The query runs here, so this is where Convert.ToInt32 can throw. Steps with equal
            // keys keep their list order.
            foreach (PSProdSteps vuln in vulnerabilities)
            {
                sortableList.Add(vuln);
            }

            return sortableList;

        }

        /// <summary>
        /// Same steps as GetSortablePS, applied to vulnerabilities using processName and
        /// processNumber. Blank names become "", blank numbers are assigned 1, 2 and so on in
        /// order, and the stored objects keep these edits.
        /// </summary>
        public SortableVulnerabilityXMLBindingList<VulnerabilityXML> GetSortableVulnerabilities(string processName = null)
        {
            SortableVulnerabilityXMLBindingList<VulnerabilityXML> sortableList = new SortableVulnerabilityXMLBindingList<VulnerabilityXML>();
            List<VulnerabilityXML> list = new List<VulnerabilityXML>();

            if (processName == null)
            { 
                list = GetVulnerabilities(); 	
            }
            else
            {
                list = GetVulnerabilities().Where(v => v.processName == processName).ToList();

            }
            int counter = 1;

            foreach (VulnerabilityXML vuln in list)
            {
                if (String.IsNullOrEmpty(vuln.processName))
                {
                    vuln.processName = "";
                }
                if (String.IsNullOrEmpty(vuln.processNumber))
                {
                    vuln.processNumber = string.Format("{0}", counter);
                    counter++;
                }
            }

            // Orders by process name, then by processNumber read as an integer. Text that is not a
            // number throws when the query is enumerated at the foreach below.
            var vulnerabilities = from v in list
                                  orderby v.processName, Convert.ToInt32(v.processNumber)
                                  select v;

            foreach (VulnerabilityXML vuln in vulnerabilities)
            {
                sortableList.Add(vuln);
            }            
            
            return sortableList;
        }

        /// <summary>
        /// The first record is always a placeholder labelled "All" with no id set, so the result is
        /// never empty. After it comes one record per subheading, in tree order.
        /// </summary>
        public List<SubHeadingRecord> GetSubHeadings()
        {
            List<SubHeadingRecord> allRecords = new List<SubHeadingRecord>();
            allRecords.Add(new SubHeadingRecord() { label = "All" });

            if (Response != null && Response.items != null)
            {
                string strLabel;
                foreach (HeadingXML heading in Response.items)
                {
                    foreach (SubHeadingXML subHead in heading.items)
                    {
                        strLabel = subHead.label;
                        
                        // add first questions #.  
                        if (subHead.items != null && subHead.items.Count > 0)
                        {
                            // Only the first question gives its index. A subheading whose first
                            // question has index "3" and label "Receiving" becomes "3. Receiving".
                            // A missing or null first question leaves the plain label.
                            QuestionXML question = subHead.items[0];
                            if (question != null)
                                strLabel = question.index + ". " + subHead.label;
                        }
                        
                        allRecords.Add(new SubHeadingRecord() { id = subHead.id, label = strLabel });
                    }
                }
            }
            return allRecords;
        }

        /// <summary>
        /// Returns the response's own vulnerability list, so callers that change it change the
        /// response. When nothing is loaded, it returns a new empty list that is not attached to
        /// the response.
        /// </summary>
        public List<VulnerabilityXML> GetVulnerabilities()
        {
            if (m_Response != null && m_Response.vulnerabilities != null)
                return m_Response.vulnerabilities;
            return new List<VulnerabilityXML>();
        }

        /// <summary>
        /// The default "" returns the stored list itself. Any other value returns a new list of the
        /// matching steps. A null prod does not equal "", so it keeps only steps whose ProductName
        /// is null.
        /// </summary>
        public List<PSProdSteps> GetProdStep(string prod = "")
        {
            List<PSProdSteps> listps = new List<PSProdSteps>();

            if (m_Response != null && m_Response.productSteps != null){
                if (prod != "")
                {
                    foreach (PSProdSteps ps in m_Response.productSteps)
                    {
                        if (ps.ProductName == prod)
                            listps.Add(ps);
                    }
                }
                else listps = m_Response.productSteps;
            }
            return listps;
        }

        /// <summary>
        /// Returns the stored product-step list itself, or a new unattached empty list when nothing
        /// is loaded.
        /// </summary>
        public List<PSProdSteps> GetProdR()
        {
            if (m_Response != null && m_Response.productSteps != null)
            {
                return m_Response.productSteps;
            }
            return new List<PSProdSteps>();
        }

        /// <summary>
        /// Rebuilds the product-step list. Steps of the given product are replaced by new objects
        /// that copy only iid, ProductName, StepName and StepNumber. Any other members take the
        /// defaults of a new PSProdSteps.
        /// </summary>
        public List<PSProdSteps> SetVerifyProdR(string product)
        {
            List<PSProdSteps> listps = new List<PSProdSteps>();

            if (m_Response != null && m_Response.productSteps != null)
            {
                PSProdSteps psNew;
                foreach (PSProdSteps ps in m_Response.productSteps)
                {
                    psNew = new PSProdSteps();
                    if (ps.ProductName == product)
                    {
                        psNew.iid = ps.iid;
                        psNew.ProductName = ps.ProductName;
                        psNew.StepName = ps.StepName;
                        psNew.StepNumber = ps.StepNumber;
                    }
                    else
                    {
                        // Steps of other products are kept as the same objects, not copies.
                        psNew = ps;
                    }
                    listps.Add(psNew);
                }
                // The response now holds this new list. Lists fetched earlier through GetProdR or
                // GetProdStep still point to the old one.
                m_Response.productSteps = listps;
                return m_Response.productSteps;
            }
            // With no response or no product steps, nothing is stored and a new empty list is
            // returned.
            return new List<PSProdSteps>();
        }
	}
    }
