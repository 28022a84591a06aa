/*
 * Turns the plan response into WinForms tree nodes, keeps per-section maps from item id to object,
 * and deletes headings, subheadings and content items by id. Each delete method looks the id up in
 * its section's map and ignores it unless the object's exact type matches. It finds the parent
 * where one is needed and hands the edit to ResponseEditorManager.Instance. It then calls that
 * section's Create...ByIDs method, sets ResponseUpdated and nulls the matching m_ResponseItems
 * cache, and it returns silently while its map is null. EmbedGuidanceInNewResponse copies a
 * guidance tree into a response, and DirectoryCopy copies a folder tree on disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using PlanBuilderDAL;

namespace PlanBuilderBRL
{
    public partial class GuidanceManager
    {
        #region Helper methods

        /// <summary>
        /// Builds a flat map from id to object over all four levels of m_Response.items6: heading,
        /// subheading, question and content item, walked depth first. Once the map exists it is
        /// cleared and refilled rather than replaced, so any other reference to the same
        /// SortedDictionary sees the new contents. SortedDictionary.Add throws ArgumentException if
        /// two items anywhere in the section share an id, and ArgumentNullException on a null id,
        /// leaving the map partly filled. Values are stored as object, so readers must check the
        /// type before casting, as the delete methods do.
        /// </summary>
        private void CreateResponse6ByIDs()
        {
            // The first call creates the map; later calls empty it so entries for items no longer
            // in items6 do not survive.
            if (m_ResponseBy6IDs == null)
            {
                m_ResponseBy6IDs = new SortedDictionary<string, object>();
            }
            else
            {
                m_ResponseBy6IDs.Clear();
            }

            // A null items6, or a null items list at any level below it, makes the foreach throw
            // NullReferenceException.
            foreach (HeadingXML1 heading in m_Response.items6)
            {
                // Example: heading H1 holding subheading S1, question Q1 and content items C1 and
                // C2 gives five keys, H1, S1, Q1, C1 and C2, each mapped to its own object.
                m_ResponseBy6IDs.Add(heading.id, heading);
                foreach (SubHeadingXML1 subHeading in heading.items)
                {
                    m_ResponseBy6IDs.Add(subHeading.id, subHeading);
                    foreach (QuestionXML1 question in subHeading.items)
                    {
                        m_ResponseBy6IDs.Add(question.id, question);
                        foreach (ContentItemXML1 contentItem in question.items)
                        {
                            m_ResponseBy6IDs.Add(contentItem.id, contentItem);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same four-level walk as CreateResponse6ByIDs, over m_Response.items7 into
        /// m_ResponseBy7IDs, with the same rule that a repeated id anywhere in the section throws
        /// on Add.
        /// </summary>
        private void CreateResponse7ByIDs()
        {
            if (m_ResponseBy7IDs == null)
            {
                m_ResponseBy7IDs = new SortedDictionary<string, object>();
            }
            else
            {
                // Clearing keeps the existing dictionary instance instead of allocating a new one.
                m_ResponseBy7IDs.Clear();
            }

            foreach (HeadingXML1 heading in m_Response.items7)
            {
                m_ResponseBy7IDs.Add(heading.id, heading);
                foreach (SubHeadingXML1 subHeading in heading.items)
                {
                    m_ResponseBy7IDs.Add(subHeading.id, subHeading);
                    foreach (QuestionXML1 question in subHeading.items)
                    {
                        m_ResponseBy7IDs.Add(question.id, question);
                        foreach (ContentItemXML1 contentItem in question.items)
                        {
                            m_ResponseBy7IDs.Add(contentItem.id, contentItem);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds m_ResponseBy8IDs from m_Response.items8 with the same walk and the same
        /// duplicate-id and null-id behaviour.
        /// </summary>
        private void CreateResponse8ByIDs()
        {
            if (m_ResponseBy8IDs == null)
            {
                m_ResponseBy8IDs = new SortedDictionary<string, object>();
            }
            else
            {
                m_ResponseBy8IDs.Clear();
            }

            foreach (HeadingXML1 heading in m_Response.items8)
            {
                m_ResponseBy8IDs.Add(heading.id, heading);
                foreach (SubHeadingXML1 subHeading in heading.items)
                {
                    m_ResponseBy8IDs.Add(subHeading.id, subHeading);
                    foreach (QuestionXML1 question in subHeading.items)
                    {
                        m_ResponseBy8IDs.Add(question.id, question);
                        foreach (ContentItemXML1 contentItem in question.items)
                        {
                            m_ResponseBy8IDs.Add(contentItem.id, contentItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds m_ResponseBy9IDs from m_Response.items9. FindHeading9 and
        /// DeleteResponseSubHeading9 read this map, so it must be built before either is used.
        /// </summary>
        private void CreateResponse9ByIDs()
        {
            if (m_ResponseBy9IDs == null)
            {
                m_ResponseBy9IDs = new SortedDictionary<string, object>();
            }
            else
            {
                m_ResponseBy9IDs.Clear();
            }

            // Ids of all four levels share one key space, so a question and one of its own content
            // items with the same id still collide.
            foreach (HeadingXML1 heading in m_Response.items9)
            {
                m_ResponseBy9IDs.Add(heading.id, heading);
                foreach (SubHeadingXML1 subHeading in heading.items)
                {
                    m_ResponseBy9IDs.Add(subHeading.id, subHeading);
                    foreach (QuestionXML1 question in subHeading.items)
                    {
                        m_ResponseBy9IDs.Add(question.id, question);
                        foreach (ContentItemXML1 contentItem in question.items)
                        {
                            m_ResponseBy9IDs.Add(contentItem.id, contentItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a two-level tree from Response.items: one root node per HeadingXML with one child
        /// per SubHeadingXML, and no question or content nodes. Each node's Name is the item's id,
        /// so key-based TreeNodeCollection lookups such as Find can locate it, and Tag holds the
        /// source object for casting back. Returns an empty list when Response or its items is
        /// null, but a heading with a null items list throws.
        /// </summary>
        public List<TreeNode> CreateTreeNodeList()
        {
            List<TreeNode> treeNodes = new List<TreeNode>();
            if (Response != null && Response.items != null)
            {
                TreeNode rootNode;
                string text;
                TreeNode treeNode;

                foreach (HeadingXML heading in Response.items)
                {
                    rootNode = new TreeNode(heading.label);
                    rootNode.Name = heading.id;
                    rootNode.Tag = heading;
                    treeNodes.Add(rootNode);

                    foreach (SubHeadingXML subheading in heading.items)
                    {
                        text = subheading.label;

                        // A subheading with no questions shows its bare label, and one with
                        // questions is numbered. Example: index "2" and label "Budget" give "2.
                        // Budget".
                        if (subheading.items != null && subheading.items.Count > 0)
                        {
                            text = subheading.index + ". " + subheading.label;
                        }
                        treeNode = new TreeNode(text);
                        treeNode.Name = subheading.id;
                        treeNode.Tag = subheading;
                        rootNode.Nodes.Add(treeNode);
                    }
                }
            }
            // Roots come out in the same order as Response.items.
            return treeNodes;
        }

        /// <summary>
        /// Treats a record as complete when any of the ignore, doingNow or six check box flags is
        /// set, or when comment is non-null whatever its text. Example: all flags false and comment
        /// null gives false, while only checkBox4 true gives true. record must be non-null, or the
        /// first field access throws.
        /// </summary>
        private bool IsComplete1(ContentItemRecord1 record)
        {
            bool isComplete = false;
            if (record.ignore || record.doingNow || record.checkBox1 || record.checkBox2 || record.checkBox3 || record.checkBox4 || record.checkBox5 || record.checkBox6
                || record.comment != null)
                isComplete = true;
            return isComplete;
        }

        /// <summary>
        /// Builds a three-level tree: headings of Response.items3 as roots, their subheadings as
        /// children, and under each subheading the records from Instance.GetResponseItems1 whose
        /// parentID equals that subheading's id. The records are fetched before Response is
        /// checked, so the fetch runs even when an empty list is returned. A record whose parentID
        /// matches no subheading in items3 gets no node.
        /// </summary>
        public List<TreeNode> CreateTreeNodeList1()
        {
            List<TreeNode> treeNodes = new List<TreeNode>();
            TreeNode firstTreeNode = null;
            List<ContentItemRecord1> planRecords = Instance.GetResponseItems1();

            if (Response != null && Response.items3 != null)
            {

                foreach (HeadingXML1 heading in Response.items3)
                {
                    TreeNode rootNode = new TreeNode(heading.label);
                    rootNode.Name = heading.id;
                    rootNode.Tag = heading;
                    treeNodes.Add(rootNode);

                    foreach (SubHeadingXML1 subheading in heading.items)
                    {
                        string text = subheading.label;

                        // Do not incorporate index if no items in subheading
                        //
                        if (subheading.items != null && subheading.items.Count > 0)
                        {
                    
                            // Numbering also needs a non-null first question and an index that is
                            // not the empty string; otherwise the plain label stays.
                            QuestionXML1 firstQ = subheading.items[0];
                            if (firstQ != null)
                                if (subheading.index != "")
                                    text = subheading.index + ". " + subheading.label;

                        }

                        TreeNode headingNode = new TreeNode(text);
                        headingNode.Name = subheading.id;
                        headingNode.Tag = subheading;
                        rootNode.Nodes.Add(headingNode);

                        // Where scans all records once per subheading, so the cost grows with
                        // subheadings times records. Records with the same parentID keep their
                        // list order.
                        foreach (ContentItemRecord1 plan in planRecords.Where(x => x.parentID == subheading.id))
                        {
                            // Plan nodes show the formatted measure statement and are keyed by the
                            // record id, with the record itself in Tag.
                            TreeNode planNode = new TreeNode(plan.measureFormattedStatement);
                            planNode.Name = plan.id;                           
                            planNode.Tag = plan;
                            bool isComplete = IsComplete1(plan);
                            // Every plan node gets the image key "Empty", which the TreeView
                            // resolves against its ImageList.
                            planNode.ImageKey = "Empty";
                            headingNode.Nodes.Add(planNode);
                            if (firstTreeNode == null)
                                firstTreeNode = planNode;
                        }
                    }
                }
            }

             // Only the roots are returned; subheading and plan nodes reach the caller through
             // each root's Nodes collection.
             return treeNodes;
        }

        /// <summary>
        /// Same three-level build as CreateTreeNodeList1, but it pairs the headings of
        /// Response.items1 with records from Instance.GetResponseItems3. Numbering, node keys and
        /// image key follow the same rules.
        /// </summary>
        public List<TreeNode> CreateTreeNodeList3()
        {
            List<TreeNode> treeNodes = new List<TreeNode>();
            TreeNode firstTreeNode = null;
            List<ContentItemRecord1> planRecords = Instance.GetResponseItems3();

            if (Response != null && Response.items1 != null)
            {

                foreach (HeadingXML1 heading in Response.items1)
                {
                    TreeNode rootNode = new TreeNode(heading.label);
                    rootNode.Name = heading.id;
                    rootNode.Tag = heading;
                    treeNodes.Add(rootNode);

                    foreach (SubHeadingXML1 subheading in heading.items)
                    {
                        string text = subheading.label;

                        // Do not incorporate index if no items in subheading
                        //
                        if (subheading.items != null && subheading.items.Count > 0)
                        {

                            QuestionXML1 firstQ = subheading.items[0];
                            if (firstQ != null)
                                if (subheading.index != "")
                                    text = subheading.index + ". " + subheading.label;

                        }

                        TreeNode headingNode = new TreeNode(text);
                        headingNode.Name = subheading.id;
                        headingNode.Tag = subheading;
                        rootNode.Nodes.Add(headingNode);

                        // Only records whose parentID equals this subheading id are attached, so
                        // records belonging to other parents are left out here.
                        foreach (ContentItemRecord1 plan in planRecords.Where(x => x.parentID == subheading.id))
                        {
                            TreeNode planNode = new TreeNode(plan.measureFormattedStatement);
                            planNode.Name = plan.id;
                            planNode.Tag = plan;
                            bool isComplete = IsComplete1(plan);
                            planNode.ImageKey = "Empty";
                            headingNode.Nodes.Add(planNode);
                            if (firstTreeNode == null)
                                firstTreeNode = planNode;
                        }
                    }
                }
            }

            return treeNodes;
        }


        /// <summary>
        /// Same three-level build, pairing the headings of Response.items2 with records from
        /// Instance.GetResponseItems4.
        /// </summary>
        public List<TreeNode> CreateTreeNodeList4()
        {
            List<TreeNode> treeNodes = new List<TreeNode>();
            TreeNode firstTreeNode = null;
            List<ContentItemRecord1> planRecords = Instance.GetResponseItems4();

            if (Response != null && Response.items2 != null)
            {

                foreach (HeadingXML1 heading in Response.items2)
                {
                    TreeNode rootNode = new TreeNode(heading.label);
                    rootNode.Name = heading.id;
                    rootNode.Tag = heading;
                    treeNodes.Add(rootNode);

                    foreach (SubHeadingXML1 subheading in heading.items)
                    {
                        string text = subheading.label;

                        // Do not incorporate index if no items in subheading
                        //
                        if (subheading.items != null && subheading.items.Count > 0)
                        {

                            QuestionXML1 firstQ = subheading.items[0];
                            if (firstQ != null)
                                if (subheading.index != "")
                                    text = subheading.index + ". " + subheading.label;

                        }

                        TreeNode headingNode = new TreeNode(text);
                        headingNode.Name = subheading.id;
                        headingNode.Tag = subheading;
                        rootNode.Nodes.Add(headingNode);

                        // A record is attached under every subheading whose id equals its
                        // parentID, so repeated subheading ids would show it more than once.
                        foreach (ContentItemRecord1 plan in planRecords.Where(x => x.parentID == subheading.id))
                        {
                            TreeNode planNode = new TreeNode(plan.measureFormattedStatement);
                            planNode.Name = plan.id;
                            planNode.Tag = plan;
                            bool isComplete = IsComplete1(plan);
                            planNode.ImageKey = "Empty";
                            headingNode.Nodes.Add(planNode);
                            if (firstTreeNode == null)
                                firstTreeNode = planNode;
                        }
                    }
                }
            }

            return treeNodes;
        }

        /// <summary>
        /// Creates the tree node list2.
        /// </summary>
        /// <returns></returns>
        public List<TreeNode> CreateTreeNodeList2()
        {
            // Reads the headings of Response.items2 and records from Instance.GetResponseItems2.
            // Unlike the other builders, subheadings keep their plain label with no index prefix,
            // and plan nodes show measureStatement rather than measureFormattedStatement.
            List<TreeNode> treeNodes = new List<TreeNode>();
            TreeNode firstTreeNode = null;
            List<ContentItemRecord1> planRecords = Instance.GetResponseItems2();

            if (Response != null && Response.items2 != null)
            {

                foreach (HeadingXML1 heading in Response.items2)
                {
                    TreeNode rootNode = new TreeNode(heading.label);
                    rootNode.Name = heading.id;
                    rootNode.Tag = heading;
                    treeNodes.Add(rootNode);

                    foreach (SubHeadingXML1 subheading in heading.items)
                    {
                        string text = subheading.label;

                        if (subheading.items != null && subheading.items.Count > 0)
                        {

                            QuestionXML1 firstQ = subheading.items[0];
                            if (firstQ != null)
                                text = subheading.label;

                        }

                        // The subheading node is keyed by id and carries the SubHeadingXML1 in
                        // Tag, like in the other builders.
                        TreeNode headingNode = new TreeNode(text);
                        headingNode.Name = subheading.id;
                        headingNode.Tag = subheading;
                        rootNode.Nodes.Add(headingNode);

                        foreach (ContentItemRecord1 plan in planRecords.Where(x => x.parentID == subheading.id))
                        {
                            TreeNode planNode = new TreeNode(plan.measureStatement);
                            planNode.Name = plan.id;
                            planNode.Tag = plan;
                            bool isComplete = IsComplete1(plan);
                            planNode.ImageKey = "Empty";
                            headingNode.Nodes.Add(planNode);
                            if (firstTreeNode == null)
                                firstTreeNode = planNode;
                        }
                    }
                }
            }

            return treeNodes;
        }

        /// <summary>
        /// Same shape as CreateTreeNodeList1, with records from GetResponseItems5 and the headings
        /// of Response.items5.
        /// </summary>
        public List<TreeNode> CreateTreeNodeList5()
        {
            // Builds the tree for section 5 from Response.items5 and Instance.GetResponseItems5,
            // using the same numbering and node rules.
            List<TreeNode> treeNodes = new List<TreeNode>();
            TreeNode firstTreeNode = null;
            List<ContentItemRecord1> planRecords = Instance.GetResponseItems5();

            if (Response != null && Response.items5 != null)
            {

                foreach (HeadingXML1 heading in Response.items5)
                {
                    TreeNode rootNode = new TreeNode(heading.label);
                    rootNode.Name = heading.id;
                    rootNode.Tag = heading;
                    treeNodes.Add(rootNode);

                    foreach (SubHeadingXML1 subheading in heading.items)
                    {
                        string text = subheading.label;

                        // Do not incorporate index if no items in subheading
                        //
                        if (subheading.items != null && subheading.items.Count > 0)
                        {

                            QuestionXML1 firstQ = subheading.items[0];
                            if (firstQ != null)
                                if (subheading.index != "")
                                    text = subheading.index + ". " + subheading.label;

                        }

                        // Each subheading node is added to its root before its plan nodes are
                        // added to it, so a subheading with no matching records stays a leaf.
                        TreeNode headingNode = new TreeNode(text);
                        headingNode.Name = subheading.id;
                        headingNode.Tag = subheading;
                        rootNode.Nodes.Add(headingNode);

                        foreach (ContentItemRecord1 plan in planRecords.Where(x => x.parentID == subheading.id))
                        {
                            TreeNode planNode = new TreeNode(plan.measureFormattedStatement);
                            planNode.Name = plan.id;
                            planNode.Tag = plan;
                            bool isComplete = IsComplete1(plan);
                            planNode.ImageKey = "Empty";
                            headingNode.Nodes.Add(planNode);
                            if (firstTreeNode == null)
                                firstTreeNode = planNode;
                        }
                    }
                }
            }

            return treeNodes;
        }

        /// <summary>
        /// Builds the same tree for section 6 from Response.items6 and Instance.GetResponseItems6.
        /// This method reads Response, while CreateResponse6ByIDs reads m_Response.
        /// </summary>
        public List<TreeNode> CreateTreeNodeList6()
        {
            List<TreeNode> treeNodes = new List<TreeNode>();
            TreeNode firstTreeNode = null;
            List<ContentItemRecord1> planRecords = Instance.GetResponseItems6();

            if (Response != null && Response.items6 != null)
            {

                foreach (HeadingXML1 heading in Response.items6)
                {
                    TreeNode rootNode = new TreeNode(heading.label);
                    rootNode.Name = heading.id;
                    rootNode.Tag = heading;
                    treeNodes.Add(rootNode);

                    foreach (SubHeadingXML1 subheading in heading.items)
                    {
                        string text = subheading.label;

                        // Do not incorporate index if no items in subheading
                        //
                        if (subheading.items != null && subheading.items.Count > 0)
                        {

                            QuestionXML1 firstQ = subheading.items[0];
                            if (firstQ != null)
                                if (subheading.index != "")
                                    text = subheading.index + ". " + subheading.label;

                        }

                        TreeNode headingNode = new TreeNode(text);
                        headingNode.Name = subheading.id;
                        headingNode.Tag = subheading;
                        rootNode.Nodes.Add(headingNode);

                        foreach (ContentItemRecord1 plan in planRecords.Where(x => x.parentID == subheading.id))
                        {
                            TreeNode planNode = new TreeNode(plan.measureFormattedStatement);
                            planNode.Name = plan.id;
                            planNode.Tag = plan;
                            bool isComplete = IsComplete1(plan);
                            planNode.ImageKey = "Empty";
                            headingNode.Nodes.Add(planNode);
                            if (firstTreeNode == null)
                                firstTreeNode = planNode;
                        }
                    }
                }
            }

            return treeNodes;
        }

        /// <summary>
        /// Copies every file of sourceDirName into destDirName and, when copySubDirs is true,
        /// repeats for each subdirectory by recursion so the whole tree is copied. Example: with
        /// source A holding f.txt and subfolder B holding g.txt, copying to C with copySubDirs true
        /// gives C\f.txt and C\B\g.txt; with false, only C\f.txt. Files are copied without
        /// overwrite, so a same-named file already in the destination throws IOException and stops
        /// the copy partway.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();
            
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory doesn't exist, create it. 
            if (!Directory.Exists(destDirName))
            {
                // CreateDirectory also makes any missing parent folders of destDirName.
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, false);
            }

            // If copying subdirectories, copy them and their contents to new location. 
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    // The flag is passed down unchanged, so every nesting level is copied, and
                    // each recursive call creates its own destination folder on entry.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        #endregion

        /// <summary>
        /// Deletes one ContentItemXML from the main response by id. It looks the id up in
        /// m_ResponseByIDs, finds the owning subheading with FindSubHeading, takes that
        /// subheading's first question, and passes the item and that question to
        /// ResponseEditorManager.DeleteContent. An unknown id, an object of any other exact type, a
        /// subheading that cannot be found or a null first question all end without a change.
        /// </summary>
        public void DeleteResponseContentItem(string curId)
        {
            if (m_ResponseByIDs == null)
            {
                // Wiped out by the user,
                // this is a bad scenario
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            // TryGetValue leaves curObject null when the id is absent. A null curId throws
            // ArgumentNullException from the SortedDictionary.
            m_ResponseByIDs.TryGetValue(curId, out curObject);

            // The GetType comparison requires exactly ContentItemXML, so a derived type is
            // rejected too.
            if (curObject == null || curObject.GetType() != typeof(ContentItemXML))
            {
                return;
            }
            ContentItemXML curContentItem = (ContentItemXML)curObject;
            SubHeadingXML curSubHeading = this.FindSubHeading(curContentItem);
            if (curSubHeading == null)
            {
                return;
            }
            // Only the first question of the subheading is used. A subheading with an empty items
            // list throws ArgumentOutOfRangeException here.
            QuestionXML curQuestion = curSubHeading.items[0];
            int contentIndex = -1;
            if (curQuestion != null)
            {
                contentIndex = curQuestion.items.IndexOf(curContentItem);
            }
            else
            {
                return;
            }

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            // m_Response and curQuestion are passed by ref, so DeleteContent can replace either
            // reference.
            curRem.DeleteContent(ref m_Response, curContentItem, ref curQuestion);
            // CreateResponseByIDs runs only after the edit is made. Then ResponseUpdated is set
            // and the cached m_ResponseItems is dropped.
            CreateResponseByIDs();
            ResponseUpdated = true;
            m_ResponseItems = null;
        }

        /// <summary>
        /// Deletes a HeadingXML from m_Response.items by id, but only while at least two headings
        /// exist, so this method never removes the last one. Example: with three headings a valid
        /// id is deleted, while with one the call returns and nothing changes.
        /// </summary>
        public void DeleteResponseHeading(string curId)
        {
            if (m_ResponseByIDs == null || m_Response.items.Count < 2)
            {
                // Wiped out by the user,
                // this is a bad scenario
                // or there is only 1 remaining
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            m_ResponseByIDs.TryGetValue(curId, out curObject);

            // Only an exact HeadingXML passes, so a subheading or content item id taken from the
            // same map is ignored.
            if (curObject == null || curObject.GetType() != typeof(HeadingXML))
            {
                return;
            }
            HeadingXML curHeading = (HeadingXML)curObject;

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            // A heading needs no parent lookup, so it goes straight to DeleteHeading with the
            // response passed by ref.
            curRem.DeleteHeading(ref m_Response, curHeading);
            CreateResponseByIDs();
            ResponseUpdated = true;
            m_ResponseItems = null;
        }

        /// <summary>
        /// Deletes a HeadingXML1 from m_Response.items3 using the m_ResponseBy1IDs map, with the
        /// same rule that items3 must hold at least two headings. Afterwards CreateResponse1ByIDs
        /// is called and m_ResponseItems1 is nulled.
        /// </summary>
        public void DeleteResponseHeading1(string curId)
        {
            if (m_ResponseBy1IDs == null || m_Response.items3.Count < 2)
            {
                // Wiped out by the user,
                // this is a bad scenario
                // or there is only 1 remaining
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            m_ResponseBy1IDs.TryGetValue(curId, out curObject);

            // HeadingXML1 must match exactly. A map built the way CreateResponse6ByIDs builds one
            // also holds SubHeadingXML1, QuestionXML1 and ContentItemXML1 entries, and those are
            // ignored.
            if (curObject == null || curObject.GetType() != typeof(HeadingXML1))
            {
                return;
            }
            HeadingXML1 curHeading = (HeadingXML1)curObject;

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            curRem.DeleteHeading1(ref m_Response, curHeading);
            CreateResponse1ByIDs();
            ResponseUpdated = true;
            m_ResponseItems1 = null;
        }

        /// <summary>
        /// Deletes a HeadingXML1 found in m_ResponseBy3IDs through DeleteHeading3. Unlike
        /// DeleteResponseHeading1, no heading count is checked before the call.
        /// </summary>
        public void DeleteResponseHeading3(string curId)
        {
            if (m_ResponseBy3IDs == null)
            {
                // Wiped out by the user,
                // this is a bad scenario
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            m_ResponseBy3IDs.TryGetValue(curId, out curObject);

            if (curObject == null || curObject.GetType() != typeof(HeadingXML1))
            {
                return;
            }
            HeadingXML1 curHeading = (HeadingXML1)curObject;

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            curRem.DeleteHeading3(ref m_Response, curHeading);
            CreateResponse3ByIDs();
            ResponseUpdated = true;
            // m_ResponseItems3 is the cache paired with the m_ResponseBy3IDs map.
            m_ResponseItems3 = null;
        }

        /// <summary>
        /// Section 5 form of the heading delete: it uses the map m_ResponseBy5IDs and the editor
        /// call DeleteHeading5, then calls CreateResponse5ByIDs and nulls m_ResponseItems5.
        /// </summary>
        public void DeleteResponseHeading5(string curId)
        {
            if (m_ResponseBy5IDs == null)
            {
                // Wiped out by the user,
                // this is a bad scenario
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            m_ResponseBy5IDs.TryGetValue(curId, out curObject);

            if (curObject == null || curObject.GetType() != typeof(HeadingXML1))
            {
                return;
            }
            HeadingXML1 curHeading = (HeadingXML1)curObject;

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            curRem.DeleteHeading5(ref m_Response, curHeading);
            CreateResponse5ByIDs();
            ResponseUpdated = true;
            m_ResponseItems5 = null;
        }

        /// <summary>
        /// Section 6 form of the heading delete. The follow-up CreateResponse6ByIDs clears
        /// m_ResponseBy6IDs and walks m_Response.items6 again, so it throws if the edited section
        /// holds a duplicate or null id.
        /// </summary>
        public void DeleteResponseHeading6(string curId)
        {
            if (m_ResponseBy6IDs == null)
            {
                // Wiped out by the user,
                // this is a bad scenario
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            m_ResponseBy6IDs.TryGetValue(curId, out curObject);

            if (curObject == null || curObject.GetType() != typeof(HeadingXML1))
            {
                return;
            }
            HeadingXML1 curHeading = (HeadingXML1)curObject;

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            curRem.DeleteHeading6(ref m_Response, curHeading);
            CreateResponse6ByIDs();
            ResponseUpdated = true;
            m_ResponseItems6 = null;
        }

        /// <summary>
        /// Section 2 form of the heading delete, using m_ResponseBy2IDs, DeleteHeading2,
        /// CreateResponse2ByIDs and m_ResponseItems2.
        /// </summary>
        public void DeleteResponseHeading2(string curId)
        {
            if (m_ResponseBy2IDs == null)
            {
                // Wiped out by the user,
                // this is a bad scenario
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            m_ResponseBy2IDs.TryGetValue(curId, out curObject);

            if (curObject == null || curObject.GetType() != typeof(HeadingXML1))
            {
                return;
            }
            HeadingXML1 curHeading = (HeadingXML1)curObject;

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            curRem.DeleteHeading2(ref m_Response, curHeading);
            CreateResponse2ByIDs();
            ResponseUpdated = true;
            m_ResponseItems2 = null;
        }

        /// <summary>
        /// Deletes a SubHeadingXML from the main response. FindHeading supplies the parent heading,
        /// and both go to DeleteSubHeading, with the heading passed by ref. A missing id, a wrong
        /// exact type or a parent that cannot be found returns without change.
        /// </summary>
        public void DeleteResponseSubHeading(string curId)
        {
            if (m_ResponseByIDs == null)
            {
                // Wiped out by the user,
                // this is a bad scenario
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            m_ResponseByIDs.TryGetValue(curId, out curObject);

            if (curObject == null || curObject.GetType() != typeof(SubHeadingXML))
            {
                return;
            }
            SubHeadingXML curSubHeading = (SubHeadingXML)curObject;
            HeadingXML curHeading = this.FindHeading(curSubHeading);
            int subHeadingIndex = -1;
            if (curHeading != null)
            {
                subHeadingIndex = curHeading.items.IndexOf(curSubHeading);
            }
            else
            {
                return;
            }

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            // curHeading is passed by ref, so DeleteSubHeading can hand back a different heading
            // object.
            curRem.DeleteSubHeading(ref m_Response, curSubHeading, ref curHeading);
            CreateResponseByIDs();
            ResponseUpdated = true;
            m_ResponseItems = null;
        }

        /// <summary>
        /// Section 4 form of the subheading delete: it looks the id up in m_ResponseBy4IDs and
        /// finds the parent with FindHeading4. After the delete it calls CreateResponse4ByIDs and
        /// nulls m_ResponseItems4.
        /// </summary>
        public void DeleteResponseSubHeading4(string curId)
        {
            if (m_ResponseBy4IDs == null)
            {
                // Wiped out by the user,
                // this is a bad scenario
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            m_ResponseBy4IDs.TryGetValue(curId, out curObject);

            if (curObject == null || curObject.GetType() != typeof(SubHeadingXML1))
            {
                return;
            }
            SubHeadingXML1 curSubHeading = (SubHeadingXML1)curObject;
            HeadingXML1 curHeading = this.FindHeading4(curSubHeading);
            int subHeadingIndex = -1;
            if (curHeading != null)
            {
                subHeadingIndex = curHeading.items.IndexOf(curSubHeading);
            }
            else
            {
                return;
            }

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            curRem.DeleteSubHeading4(ref m_Response, curSubHeading, ref curHeading);
            CreateResponse4ByIDs();
            ResponseUpdated = true;
            m_ResponseItems4 = null;
        }

        /// <summary>
        /// Section 3 form of the subheading delete: the id and its parent come from
        /// m_ResponseBy3IDs and FindHeading3. Afterwards CreateResponse3ByIDs runs and
        /// m_ResponseItems3 is nulled.
        /// </summary>
        public void DeleteResponseSubHeading3(string curId)
        {
            if (m_ResponseBy3IDs == null)
            {
                // Wiped out by the user,
                // this is a bad scenario
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            m_ResponseBy3IDs.TryGetValue(curId, out curObject);

            if (curObject == null || curObject.GetType() != typeof(SubHeadingXML1))
            {
                return;
            }
            SubHeadingXML1 curSubHeading = (SubHeadingXML1)curObject;
            HeadingXML1 curHeading = this.FindHeading3(curSubHeading);
            int subHeadingIndex = -1;
            if (curHeading != null)
            {
                subHeadingIndex = curHeading.items.IndexOf(curSubHeading);
            }
            else
            {
                return;
            }

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            curRem.DeleteSubHeading4(ref m_Response, curSubHeading, ref curHeading);
            CreateResponse3ByIDs();
            ResponseUpdated = true;
            m_ResponseItems3 = null;
        }

        /// <summary>
        /// Section 9 form of the subheading delete. FindHeading9 resolves the parent through
        /// m_ResponseBy9IDs, so that map must already hold both the subheading and its heading.
        /// Afterwards CreateResponse9ByIDs rebuilds the map from m_Response.items9.
        /// </summary>
        public void DeleteResponseSubHeading9(string curId)
        {
            if (m_ResponseBy9IDs == null)
            {
                // Wiped out by the user,
                // this is a bad scenario
                return;
            }
            // Now lookup the object by ID to see what it is and what copy we will be deleting
            //
            object curObject;
            m_ResponseBy9IDs.TryGetValue(curId, out curObject);

            if (curObject == null || curObject.GetType() != typeof(SubHeadingXML1))
            {
                return;
            }
            SubHeadingXML1 curSubHeading = (SubHeadingXML1)curObject;
            HeadingXML1 curHeading = this.FindHeading9(curSubHeading);
            int subHeadingIndex = -1;
            if (curHeading != null)
            {
                subHeadingIndex = curHeading.items.IndexOf(curSubHeading);
            }
            else
            {
                return;
            }

            ResponseEditorManager curRem = ResponseEditorManager.Instance;
            curRem.DeleteSubHeading4(ref m_Response, curSubHeading, ref curHeading);
            CreateResponse9ByIDs();
            ResponseUpdated = true;
            m_ResponseItems9 = null;
        }

        /// <summary>
        /// Finds the heading.
        /// </summary>
        /// <param name="curSubHeading">The cur sub heading.</param>
        /// <returns></returns>
        public HeadingXML1 FindHeading9(SubHeadingXML1 curSubHeading)
        {
            // Finds a subheading's heading by looking its parentID up in m_ResponseBy9IDs rather
            // than walking items9. Returns null for a null subheading, an absent parentID, or an
            // entry that is not a HeadingXML1, because as yields null on a type mismatch. The map
            // must already be built, and a null parentID throws ArgumentNullException from
            // TryGetValue.
            HeadingXML1 curHeading = null;
            if (curSubHeading == null)
            {
                // Not good
                //
                return curHeading;
            }
            object curHeadingObject;
            if (m_ResponseBy9IDs.TryGetValue(curSubHeading.parentID, out curHeadingObject))
            {
                curHeading = curHeadingObject as HeadingXML1;
            }
            return curHeading;
        }

        /// <summary>
        /// Copies a guidance tree into response level by level: GuidanceHeadingXML to HeadingXML,
        /// subheadings to SubHeadingXML, questions to QuestionXML and content items to
        /// ContentItemXML. Ids, indexes and versions carry over, and each child's parentID is set
        /// to its new parent's id, which equals the guidance id. New headings are appended to
        /// response.items, so that list must already exist, and any headings already in it stay.
        /// </summary>
        public void EmbedGuidanceInNewResponse(ref ResponseXML response, GuidanceXML guidance)
        {
            // With null guidance or null guidance.items the response is left untouched, including
            // includesGuidance and version.
            if (guidance != null && guidance.items != null)
            {
                response.includesGuidance = true;
                response.version = guidance.version;

                HeadingXML plannerHeading;
                SubHeadingXML plannerSubHeading;
                QuestionXML plannerQuestion;
                ContentItemXML plannerContentItem;

                foreach (GuidanceHeadingXML guide in guidance.items)
                {
                    plannerHeading = new HeadingXML() { id = guide.id, index = guide.index, label = guide.label, version = guide.version };
                    plannerHeading.items = new List<SubHeadingXML>();

                    // Null child lists in the guidance become empty lists in the copy, so later
                    // walks over heading.items, such as in CreateTreeNodeList, do not meet a null
                    // list.
                    if (guide.subHeadings != null)
                    {
                        foreach (GuidanceSubHeadingXML guideSubheading in guide.subHeadings)
                        {
                            plannerSubHeading = new SubHeadingXML() { id = guideSubheading.id, parentID = plannerHeading.id, index = guideSubheading.index, label = guideSubheading.label, version = guideSubheading.version };
                            plannerSubHeading.items = new List<QuestionXML>();

                            if (guideSubheading.items != null)
                            {
                                foreach (GuidanceQuestionXML guideQuestion in guideSubheading.items)
                                {
                                    // The guidance question text becomes the question's label, and
                                    // explanation is copied as is.
                                    plannerQuestion = new QuestionXML()
                                    { 
                                        id = guideQuestion.id, parentID = plannerSubHeading.id, index = guideQuestion.index, label = guideQuestion.question, explanation = guideQuestion.explanation,
                                        version = guideQuestion.version
                                    };
                                    plannerQuestion.items = new List<ContentItemXML>();

                                    if (guideQuestion.items != null)
                                    {
                                        foreach (GuidanceItemContentXML item in guideQuestion.items)
                                        {
                                            // In this copy, index is renamed to itemNumberLabel
                                            // and additionalContent to sampleContent. The check
                                            // box flags, the measure and why statements and
                                            // checkList copy across under their own names.
                                            plannerContentItem = new ContentItemXML()
                                            { 
                                                id = item.id, parentID = plannerQuestion.id, itemNumberLabel = item.index, measureStatement = item.measureStatement, 
                                                whyStatement = item.whyStatement, checkBoxYes = item.checkBoxYes, checkBox1 = item.checkBox1, checkBox2 = item.checkBox2,
                                                checkBox3 = item.checkBox3, checkBox4 = item.checkBox4, checkBox5 = item.checkBox5, checkBox6 = item.checkBox6,
                                                sampleContent = item.additionalContent, version = item.version, checkList = item.checkList
                                            };
                                            plannerQuestion.items.Add(plannerContentItem);
                                        }
                                    }

                                    plannerSubHeading.items.Add(plannerQuestion);
                                }
                            }

                            plannerHeading.items.Add(plannerSubHeading);
                        }
                    }

                    // A heading is added to the response only after its whole subtree has been
                    // built.
                    response.items.Add(plannerHeading);
                }
            }
        }
    }
}
