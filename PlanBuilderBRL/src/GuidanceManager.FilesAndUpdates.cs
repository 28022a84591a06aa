/*
 * Loads, saves and edits the plan response that the singleton GuidanceManager holds in m_Response,
 * and keeps the plan's on-disk companions and the application config in step with it. Loading a
 * plan resets the plan and documents folder paths, reads the XML and embeds guidance when the file
 * has none, then rebuilds the per-section ID maps. It also drops every cached item list and
 * detaches vulnerability links, then updates the recent-file list and makes sure a sibling .sqlite
 * self-assessment file exists. Edit methods find nodes through the ID maps, change them in place,
 * set ResponseUpdated and drop the cached item list of the section they touched. Config edits
 * write straight to m_ConfigFileName, and a failed write is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PlanBuilderDAL;
using System.IO;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Management;

namespace PlanBuilderBRL
{
    public partial class GuidanceManager
    {
        private static GuidanceManager c_Instance = null;


        #region ----------  Public Functions

        /// <summary>
        /// Returns the product names from the response's productSteps in stored order, or a new
        /// empty list when there is no response or no product steps.
        /// </summary>
        public List<string> GetProd()
        {
            if (m_Response != null && m_Response.productSteps != null)
            {
                List<string> products = new List<string>();
                foreach(PSProdSteps p in m_Response.productSteps)
                {
                    products.Add(p.ProductName); 
                }
                return products;
            }

            return new List<string>();
        }

        /// <summary>
        /// Returns a new list holding the entries of ha sorted by HazardType and then HazardName;
        /// ha itself is not reordered. OrderBy is a stable sort, so entries whose two keys both
        /// match keep their input order. A null ha, or a response with no items1, gives an empty
        /// list.
        /// </summary>
        public List<HACheckListXML1> GetHA( List<HACheckListXML1> ha)
        {
            if (ha != null && m_Response.items1 != null)
            {
                List<HACheckListXML1> haz = new List<HACheckListXML1>();
                IEnumerable<HACheckListXML1> haList = ha.OrderBy(v => v.HazardType).ThenBy(s => s.HazardName);
                foreach (HACheckListXML1 h in haList)
                {
                    
                        haz.Add(h);
                }
                return haz;

            }

            return new List<HACheckListXML1>();

        }
        public List<string> GetProductProcessName()
        {
            List<string> ProcessName = new List<string>(); 

            if (Response != null && Response.items3 != null)
            {
                foreach(HeadingXML1 h1 in Response.items3)
                   {
                    if (h1.label.IndexOf("@@@") > 1)
                        ProcessName.Add(h1.label.Substring(0, h1.label.IndexOf("@@@")));
                }
            }
            return ProcessName;
        }
        public void ClearVulnerabilities()
        {
            if (m_Response != null) m_Response.vulnerabilities = null;
        }
        /// <summary>
        /// Has ResponseEditorManager remove the signature from the response, flags the response as
        /// changed, and drops the cached item list so it is not read from the old response.
        /// </summary>
        public void ClearSignatureInfo()
        {
            ResponseEditorManager rem = ResponseEditorManager.Instance;

            rem.DeleteSign(ref m_Response);
            ResponseUpdated = true;
            m_ResponseItems = null;

        }
        /// <summary>
        /// Walks every heading, sub-heading, question and content item of the main section and
        /// gathers the checklists of content items whose number label is exactly "2b". The result
        /// keeps document order, and each item's checklist entries are appended as one block.
        /// </summary>
        public List<PlanBuilderDAL.CheckListXML> GetCheckList()
        {
            List<PlanBuilderDAL.CheckListXML> checkLists = new List<PlanBuilderDAL.CheckListXML>();

            if (Response != null && Response.items != null)
            {
                foreach (HeadingXML h in Response.items)
                {
                    foreach (SubHeadingXML sh in h.items)
                    {
                        foreach (QuestionXML q in sh.items)
                        {
                            foreach (ContentItemXML ci in q.items)
                            {
                                if (ci.itemNumberLabel == "2b")
                                {
                                    checkLists.AddRange(ci.checkList);
                                }
                            }
                        }
                    }
                }
            }

            return checkLists;
        }
        



        /// <summary>
        /// Returns the vulnerabilities as a list built by ToList from GetVulnerabilities, holding
        /// the same objects, for the report to use.
        /// </summary>
        public List<VulnerabilityXML> GetVulnerabilitiesForReport()
        {
            List<VulnerabilityXML> vulnerabilities = GetVulnerabilities().ToList();

            foreach (VulnerabilityXML vul in vulnerabilities)
            {
                if (vul.highPriority)
                {
                    vul.unitOperations = vul.unitOperations;
                }

            }


            return vulnerabilities;
        }





        /// <summary>
        /// True only when the response has a company whose companyName is neither null nor empty.
        /// </summary>
        public bool HasCompanyName()
        {
            bool hasCompanyName = false;

            if (m_Response != null && m_Response.company != null)
                hasCompanyName = !string.IsNullOrEmpty(m_Response.company.companyName);

            return hasCompanyName;
        }

        /// <summary>
        /// Counts the completed items in the filtered response list and returns true when that
        /// count equals the list size. Example: 5 items with 5 completed gives true, and with 4
        /// completed gives false. An empty list gives true, since 0 equals 0. The ignore count is
        /// gathered but plays no part in the result.
        /// </summary>
        public bool IsBroadMitigationStrategiesComplete()
        {
            bool broadMitigationStrategyComplete = false;

            SimpleFilteredList<ContentItemRecord> responceItems = GuidanceManager.Instance.GetFilteredResponseItems();

            int completeCnt = 0;
            int ignoreCnt = 0;

            foreach (var item in responceItems)
            {
                if (item.Completed)
                {
                    completeCnt += 1;
                }
                if (item.ignore)
                {
                    ignoreCnt += 1;
                }
            }


            if ( responceItems.Count() == completeCnt)
            {
                broadMitigationStrategyComplete = true;
            }
            return broadMitigationStrategyComplete;
        }

        /// <summary>
        /// True when the sub-heading has items and every one of them is completed.
        /// </summary>
        public bool Completed(string subHeadingId)
        {
            List<ContentItemRecord> items = GetResponseItems().Where(i => i.subHeadingID == subHeadingId).ToList();
            return items.Count > 0 && items.All(i => i.Completed);
        }

        /// <summary>
        /// Loads a GuidanceXML from the file and raises an exception naming the file when the
        /// loader returns null, so callers never receive a null guidance.
        /// </summary>
        public GuidanceXML LoadGuidanceFromFile(string filename)
        {
            GuidanceXML guidance = null;

            guidance = GuidanceXML.LoadFromFile(filename);

            if (guidance == null)
            {
                throw new Exception("Error Loading " + filename);
            }
            return guidance;
        }
        /// <summary>
        /// Same as LoadGuidanceFromFile, but for the GuidanceXML1 format.
        /// </summary>
        public GuidanceXML1 LoadGuidanceFromFile1(string filename)
        {
            GuidanceXML1 guidance = null;

            guidance = GuidanceXML1.LoadFromFile(filename);

            if (guidance == null)
            {
                throw new Exception("Error Loading " + filename);
            }

            return guidance;
        }

        /// <summary>
        /// Makes filename the current plan and resets all state that depended on the previous one.
        /// The order of the steps below matters: the ID maps must be rebuilt before the cached item
        /// lists are dropped, and the caches must be gone before vulnerability associations are
        /// cleared.
        /// </summary>
        public void LoadResponseFromFile(string filename)
        {
            // Runs first, so the plan and documents folder paths point to this plan's folders or
            // are null.
            UpdateDirectoryListing(filename);
            m_Response = ResponseXML.LoadFromFile(filename);
            // A response saved without guidance gets a copy of it embedded, taken from the custom
            // guidance file when the response is marked customGuidance and from the standard
            // guidance file otherwise.
            if ( !m_Response.includesGuidance)
            {
                GuidanceXML guidance = null;
                if (m_Response.customGuidance)
                {
                    guidance = LoadGuidanceFromFile(m_GuidanceCustomFileName);
                }
                else
                {
                    guidance = LoadGuidanceFromFile(m_GuidanceFileName);
                }

                EmbedGuidanceInExistingResponse(ref m_Response, guidance);
                
            }
            //Get items from all sections, including guidance
            CreateResponseByIDs();

            CreateResponse1ByIDs();//header1
            CreateResponse2ByIDs();//header2
            CreateResponse3ByIDs();//header3
            CreateResponse4ByIDs();//header4
            CreateResponse5ByIDs();//header5
            CreateResponse6ByIDs();//header6
            CreateResponse7ByIDs();//header7
            CreateResponse8ByIDs();//header8
            CreateResponse9ByIDs();//header9

            m_Response.responsePlan.ValidateDefaultEmergencyContacts();

            m_ResponseFileName = filename;

            // Clears and drops all ten cached item lists so that nothing from the previous plan
            // stays cached.
            if (m_ResponseItems != null)
                m_ResponseItems.Clear();
            m_ResponseItems = null;
            if (m_ResponseItems1 != null)
                m_ResponseItems1.Clear();
            m_ResponseItems1 = null;
            if (m_ResponseItems2 != null)
                m_ResponseItems2.Clear();
            m_ResponseItems2 = null;
            if (m_ResponseItems3 != null)
                m_ResponseItems3.Clear();
            m_ResponseItems3 = null;
            if (m_ResponseItems4 != null)
                m_ResponseItems4.Clear();
            m_ResponseItems4 = null;
            if (m_ResponseItems5 != null)
                m_ResponseItems5.Clear();
            m_ResponseItems5 = null;
            if (m_ResponseItems6 != null)
                m_ResponseItems6.Clear();
            m_ResponseItems6 = null;
            if (m_ResponseItems7 != null)
                m_ResponseItems7.Clear();
            m_ResponseItems7 = null;
            if (m_ResponseItems8 != null)
                m_ResponseItems8.Clear();
            m_ResponseItems8 = null;
            if (m_ResponseItems9 != null)
                m_ResponseItems9.Clear();
            m_ResponseItems9 = null;

            // Run once the cached items are gone, so it reads the items of the plan just loaded.
            ClearAllVulnerabilityAssociations();

            UpdateRecentFileList(filename);

            // The company and signature fields are taken from the loaded response, so they follow
            // whichever plan was loaded last.
            if (m_Response != null)
                m_Company = m_Response.company;

            if (m_Response != null)
            {
                m_Signature = m_Response.signature;
            }
            // A freshly loaded plan starts with no pending changes in any section.
            ResponseUpdated = false;
            Response1Updated = false;
            Response2Updated = false;
            Response3Updated = false;
            Response4Updated = false;
            Response5Updated = false;
            Response6Updated = false;
            Response7Updated = false;
            Response8Updated = false;
            Response9Updated = false;

            //Derives the self-assessment file name and location from the plan file name
            try
            {
                // Example: "dir\plan.xml" gives the self-assessment file "dir\plan.sqlite". When
                // that file is absent, the master copy is copied in. Any exception here, such as a
                // path with no directory, is swallowed, so loading still succeeds.
                string pFilePath = Path.GetDirectoryName(m_ResponseFileName);
                string pFileName = Path.GetFileNameWithoutExtension(m_ResponseFileName);
                string pFileExtension = ".sqlite";
                m_SelfAssessmentFileName = Path.Combine(pFilePath, pFileName + pFileExtension);

                if (!File.Exists(m_SelfAssessmentFileName))
                {
                    CopyMasterSelfAssessmentToPlanDirectory(false);
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Makes sure the plan folder exists: a folder next to the plan file, named after the file
        /// without its extension ("dir\plan.xml" gives "dir\plan"). Once m_PlanDirectory is set it
        /// returns true without touching the disk. On failure it returns false and leaves the field
        /// null.
        /// </summary>
        public bool MakePlanDirectory()
        {
            bool isOK = false;

            if (m_PlanDirectory == null)
            {
                string planFileDir = Path.GetDirectoryName(m_ResponseFileName);
                string planDir = Path.Combine(planFileDir, Path.GetFileNameWithoutExtension(m_ResponseFileName));

                try
                {
                    // CreateDirectory also succeeds when the folder already exists, so the call is
                    // harmless on a second run.
                    Directory.CreateDirectory(planDir);
                    m_PlanDirectory = planDir;
                    isOK = true;
                }
                catch (Exception)
                {
                    return isOK;
                }
            }
            else
            {
                isOK = true;
            }

            return isOK;
        }

        /// <summary>
        /// Makes sure the DOCUMENTS subfolder of the plan folder exists, first creating the plan
        /// folder when needed. It returns false if either step fails and true if the path is
        /// already cached.
        /// </summary>
        public bool MakePlanDocumentsDirectory()
        {
            bool isOK = false;

            if (m_PlanDocumentsDirectory == null)
            {
                if (m_PlanDirectory == null)
                {
                    if (!MakePlanDirectory())
                    {
                        return isOK;
                    }
                }

                string docDir = Path.Combine(m_PlanDirectory, DOCUMENTS);

                try
                {
                    Directory.CreateDirectory(docDir);
                    m_PlanDocumentsDirectory = docDir;
                    isOK = true;
                }
                catch (Exception)
                {
                    return isOK;
                }
            }
            else
            {
                isOK = true;
            }
            return isOK;
        }

        /// <summary>
        /// Moves a content item to sit next to another content item, or to the top of a
        /// sub-heading, and returns the moved item's id. It returns null when either id is null,
        /// there is no ID map, or a node has the wrong type or is missing its sub-heading or first
        /// question.
        /// </summary>
        public string MoveResponseContent(string srcId, string dstId, bool insertAbove = false)
        {
            string retStr = null;

            if (srcId == null || dstId == null)
            {
                return retStr;
            }

            if (m_ResponseByIDs == null)
            {
                return retStr;
            }

            object objSrc;
            m_ResponseByIDs.TryGetValue(srcId, out objSrc);

            if (objSrc.GetType() != typeof(ContentItemXML))
                return retStr;

            ContentItemXML src = (ContentItemXML)objSrc;
            SubHeadingXML srcSubHeading = FindSubHeading(src);

            if (srcSubHeading == null)
                return retStr;

            // The first question of the sub-heading is the container the content items are removed
            // from.
            QuestionXML srcQuestion = srcSubHeading.items[0];


            SubHeadingXML dstSubHeading = null;
            ContentItemXML dst = null;

            m_ResponseByIDs.TryGetValue(dstId, out objSrc);

            // A content-item target sets the insert position from that item. A sub-heading target
            // puts the item first in that sub-heading. Any other node type stops the move.
            if (objSrc.GetType() == typeof(ContentItemXML))
            {
                dst = objSrc as ContentItemXML;
                dstSubHeading = FindSubHeading(dst);
            }
            else 
            if (objSrc.GetType() == typeof(SubHeadingXML))
            {
                dstSubHeading = objSrc as SubHeadingXML;
            }
            else
            {
                return retStr;
            }

            if (dstSubHeading == null)
                return retStr;


            ResponseEditorManager rem = ResponseEditorManager.Instance;

            ContentItemXML newConentItem = src;
            // The item is removed before the target index is read. When both items share a
            // question the index therefore counts without the source. Example: with [A,B,C],
            // moving A onto C gives [B,C], so C's index is 1.
            rem.DeleteContent(ref m_Response, src, ref srcQuestion);

            QuestionXML dstQuestion2 = dstSubHeading.items[0];
            int insert = -1;

            if (dstQuestion2 != null)
            {
                if (dst != null)
                {
                    insert = dstQuestion2.items.IndexOf(dst);
                }
                else
                {
                    insert = 0;
                    insertAbove = true;
                }
            }
            else
            {
                return retStr;
            }

            // The same item object is reparented to the destination question and inserted at the
            // index found above.
            newConentItem.parentID = dstQuestion2.id;
            rem.CreateNewContent(ref m_Response, newConentItem, ref dstQuestion2, insert, insertAbove);






            // The main section's ID map is rebuilt after the item moves.
            CreateResponseByIDs();


            ResponseUpdated = true;
            m_ResponseItems = null;

            retStr = newConentItem == null ? null : newConentItem.id;

            return retStr;
        }

        /// <summary>
        /// Each OnResponseNChanged method raises its event, if anything is subscribed, with a
        /// Refresh action and the shared GuidanceManager instance as the changed element.
        /// </summary>
        public virtual void OnResponseChanged()
        {
            if (ResponseChanged != null)
            {
                CollectionChangeEventArgs args = new CollectionChangeEventArgs
                        (CollectionChangeAction.Refresh, GuidanceManager.Instance);

                ResponseChanged(this, args);
            }

        }
        public virtual void OnResponse1Changed()
        {
            if (Response1Changed != null)
            {
                CollectionChangeEventArgs args = new CollectionChangeEventArgs
                        (CollectionChangeAction.Refresh, GuidanceManager.Instance);

                Response1Changed(this, args);
            }

        }
        public virtual void OnResponse2Changed()
        {
            if (Response2Changed != null)
            {
                CollectionChangeEventArgs args = new CollectionChangeEventArgs
                        (CollectionChangeAction.Refresh, GuidanceManager.Instance);

                Response2Changed(this, args);
            }

        }
        public virtual void OnResponse3Changed()
        {
            if (Response3Changed != null)
            {
                CollectionChangeEventArgs args = new CollectionChangeEventArgs
                        (CollectionChangeAction.Refresh, GuidanceManager.Instance);

                Response3Changed(this, args);
            }

        }
        public virtual void OnResponse4Changed()
        {
            if (Response4Changed != null)
            {
                CollectionChangeEventArgs args = new CollectionChangeEventArgs
                        (CollectionChangeAction.Refresh, GuidanceManager.Instance);

                Response4Changed(this, args);
            }

        }
        public virtual void OnResponse5Changed()
        {
            if (Response5Changed != null)
            {
                CollectionChangeEventArgs args = new CollectionChangeEventArgs
                        (CollectionChangeAction.Refresh, GuidanceManager.Instance);

                Response5Changed(this, args);
            }

        }
        public virtual void OnResponse6Changed()
        {
            if (Response6Changed != null)
            {
                CollectionChangeEventArgs args = new CollectionChangeEventArgs
                        (CollectionChangeAction.Refresh, GuidanceManager.Instance);

                Response6Changed(this, args);
            }

        }
        public virtual void OnResponse7Changed()
        {
            if (Response7Changed != null)
            {
                CollectionChangeEventArgs args = new CollectionChangeEventArgs
                        (CollectionChangeAction.Refresh, GuidanceManager.Instance);

                Response7Changed(this, args);
            }

        }
        public virtual void OnResponse8Changed()
        {
            if (Response8Changed != null)
            {
                CollectionChangeEventArgs args = new CollectionChangeEventArgs
                        (CollectionChangeAction.Refresh, GuidanceManager.Instance);

                Response8Changed(this, args);
            }

        }
        public virtual void OnResponse9Changed()
        {
            if (Response9Changed != null)
            {
                CollectionChangeEventArgs args = new CollectionChangeEventArgs
                        (CollectionChangeAction.Refresh, GuidanceManager.Instance);

                Response9Changed(this, args);
            }

        }

        /// <summary>
        /// Looks up an option by its exact name in the config. An option that is not listed counts
        /// as disabled.
        /// </summary>
        public bool OptionItemEnabled(string option)
        {
            bool enabled = false;
            OptionItemXML optionItem = Config.optionItems.FirstOrDefault(i => i.optionName == option);

            if (optionItem != null)
            {
                enabled = optionItem.enabled;
            }

            return enabled;
        }

        /// <summary>
        /// Folder set by UpdateDirectoryListing or MakePlanDirectory, and null when the current
        /// plan has none.
        /// </summary>
        public string PlanDirectory
        {
            get
            {
                return m_PlanDirectory;
            }
        }

        /// <summary>
        /// Reports only whether a plan folder path is held; the disk is not checked again.
        /// </summary>
        public bool PlanDirectoryExists()
        {
            bool isOK = false;

            if (m_PlanDirectory != null)
            {
                isOK = true;
            }

            return isOK;
        }

        /// <summary>
        /// Documents folder path, null until it is found on disk or created.
        /// </summary>
        public string PlanDocumentsDirectory
        {
            get
            {
                return m_PlanDocumentsDirectory;
            }
        }

        /// <summary>
        /// Reports only whether a documents folder path is held; the disk is not checked again.
        /// </summary>
        public bool PlanDocumentsDirectoryExists()
        {
            bool isOK = false;

            if (m_PlanDocumentsDirectory != null)
            {
                isOK = true;
            }

            return isOK;
        }

        /// <summary>
        /// Writes the response's guidance out to the custom guidance file, but only for responses
        /// marked customGuidance.
        /// </summary>
        public void SaveCustomGuidanceToFile()
        {
            if (m_Response.customGuidance)
            {
                GuidanceXML customGuidance = ExtractGuidanceFromResponse(m_Response);
                customGuidance.SaveToFile(m_GuidanceCustomFileName);
            }
        }




        /// <summary>
        /// Saves the response to filename and makes it the current plan file. The master
        /// self-assessment is copied on the first save, or when the base file name changes. That
        /// compare ignores case and directory, so "plan" to "PLAN" or the same name in another
        /// folder does not copy it, while "plan" to "plan2" does.
        /// </summary>
        public void SaveResponseToFile(string filename)
        {
            bool firstTime = m_ResponseFileName == null;
            bool planNamechanged = false;

            if (m_ResponseFileName != null)
            {
                string newName = Path.GetFileNameWithoutExtension(filename).ToUpper();
                string oldName = Path.GetFileNameWithoutExtension(m_ResponseFileName).ToUpper();

                if (String.Compare(newName,oldName) != 0)
                {
                    planNamechanged = true;
                }
            }

            m_Response.SaveToFile(filename);
            m_ResponseFileName = filename;

            if (firstTime || planNamechanged)
            {
                // This runs after m_ResponseFileName is updated, so the copy is made for the new
                // file name.
                CopyMasterSelfAssessmentToPlanDirectory(true);
            }

            SaveCustomGuidanceToFile();

            UpdateRecentFileList(filename);

            // Only the main section's flag is reset here.
            ResponseUpdated = false;
        }

        /// <summary>
        /// Sets exportComment on every item returned by GetResponseItems.
        /// </summary>
        public void SetExportAllComments(bool enabled)
        {
            foreach (var i in GetResponseItems())
            {
                i.exportComment = enabled;
            }
        }

        /// <summary>
        /// Sets radioBut1 on every vulnerability whose processName matches, or on all of them when
        /// ProcessName is "All".
        /// </summary>
        public void SetRadioBut1(string ProcessName, bool value)
        {
            List<VulnerabilityXML> vulnerabilities = GetVulnerabilities().ToList();
            foreach (VulnerabilityXML vul in vulnerabilities)
            {
                if (vul.processName == ProcessName || ProcessName == "All")
                 vul.radioBut1 = value;
            }
        }
        /// <summary>
        /// Sets radioBut2 on every vulnerability whose processName matches, or on all of them when
        /// ProcessName is "All".
        /// </summary>
        public void SetRadioBut2(string ProcessName, bool value)
        {
            List<VulnerabilityXML> vulnerabilities = GetVulnerabilities().ToList();
            foreach (VulnerabilityXML vul in vulnerabilities)
            {
                if (vul.processName == ProcessName || ProcessName == "All")
                  vul.radioBut2 = value;
            }
        }

        /// <summary>
        /// Spreads the import flag across all vulnerabilities: if at least one has isImported set,
        /// every one is set. Example: 3 vulnerabilities with 1 flagged end with 3 flagged; with
        /// none flagged, nothing changes. A null or empty list returns at once.
        /// </summary>
        public void SetVulnerabilitiesImportFlag()
        {
            if (m_Response.vulnerabilities == null || m_Response.vulnerabilities.Count == 0 )
            {
                return;
            }

            //Count the number of true flags
            int count = m_Response.vulnerabilities.Where(i => i.isImported == true).Count();

            //Do Nothing if no vulnerability carries the import flag
            if ( count == 0 )
            {
                return;
            }

            foreach (VulnerabilityXML i in m_Response.vulnerabilities)
            {
                i.isImported = true;
            }

        }

        /// <summary>
        /// Adds the config item when its name is not found, sets its value, and saves the config. A
        /// failed save is ignored, so the in-memory value stays changed.
        /// </summary>
        public void UpdateConfigItem(string itemName, string itemValue)
        {
            ConfigItemXML configItem = Config.configItems.FirstOrDefault(i => i.itemName == itemName);

            if (configItem == null)
            {
                configItem = new ConfigItemXML();
                configItem.itemName = itemName;
                configItem.itemValue = itemValue;
                Config.configItems.Add(configItem);
            }

            if (configItem != null)
            {
                configItem.itemValue = itemValue;

                try
                {
                    Config.SaveToFile(m_ConfigFileName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Resets both folder paths, then sets each one only when that folder already exists on
        /// disk. The documents folder is checked only when the plan folder exists.
        /// </summary>
        public void UpdateDirectoryListing(string planFilename)
        {
            string planFileDir = Path.GetDirectoryName(planFilename);
            string planDir = Path.Combine(planFileDir, Path.GetFileNameWithoutExtension(planFilename));
            m_PlanDirectory = null;
            m_PlanDocumentsDirectory = null;

            if (Directory.Exists(planDir))
            {
                m_PlanDirectory = planDir;
                string docDir = Path.Combine(planDir, DOCUMENTS);

                if (Directory.Exists(docDir))
                {
                    m_PlanDocumentsDirectory = docDir;
                }
            }
        }

        /// <summary>
        /// Adds the option when its name is not found, sets its enabled flag, and saves the config.
        /// A failed save is ignored.
        /// </summary>
        public void UpdateOptionItem(string option, bool enabled)
        {
            OptionItemXML optionItem = Config.optionItems.FirstOrDefault(i => i.optionName == option);

            if (optionItem == null)
            {
                optionItem = new OptionItemXML();
                optionItem.optionName = option;
                optionItem.enabled = enabled;
                Config.optionItems.Add(optionItem);
            }

            if (optionItem != null)
            {
                optionItem.enabled = enabled;

                try
                {
                    Config.SaveToFile(m_ConfigFileName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Puts filename at the front of the recent list and keeps up to six other entries in their
        /// old order, so the list holds at most seven. Example: [a,b,c] after opening b becomes
        /// [b,a,c]. Matching uses exact, case-sensitive string equality.
        /// </summary>
        public void UpdateRecentFileList(string filename)
        {
            List<string> files = new List<string>();

            foreach (string i in Config.recentFiles)
            {
                if (i != filename && files.Count < 6)
                    files.Add(i);
            }

            files.Insert(0, filename);

            Config.recentFiles = files.ToList();

            try
            {
                Config.SaveToFile(m_ConfigFileName);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Changes the measure, why and sample texts of the content item with this id in the main
        /// section's ID map and marks the response changed. The cached item list is kept.
        /// </summary>
        public void UpdateResponseContentItem(string id,
                                string measurementStatment,
                                string whyStatement,
                                string sampleContent)
        {
            if (m_ResponseByIDs == null)
            {
                return;
            }

            object objItem;
            m_ResponseByIDs.TryGetValue(id, out objItem);


            if (objItem.GetType() == typeof(ContentItemXML))
            {
                ContentItemXML item = objItem as ContentItemXML;
                item.measureStatement = measurementStatment;
                item.whyStatement = whyStatement;
                item.sampleContent = sampleContent;
                ResponseUpdated = true;
            }
        }

        /// <summary>
        /// Sets the label of a main-section heading. The UpdateResponseHeadingN methods that follow
        /// do the same for section N, through its own ID map and cached item list.
        /// </summary>
        public void UpdateResponseHeading(string id, string headingText)
        {
            if (m_ResponseByIDs == null)
            {
                return;
            }

            object objItem;
            m_ResponseByIDs.TryGetValue(id, out objItem);
            HeadingXML item = null;

            if (objItem.GetType() == typeof(HeadingXML))
            {
                item = objItem as HeadingXML;

                if (item == null)
                    return;

                item.label = headingText;

                ResponseUpdated = true;

                m_ResponseItems = null;
            }
        }
        public void UpdateResponseHeading1(string id, string headingText)
        {
            if (m_ResponseBy1IDs == null)
            {
                return;
            }

            object objItem;
            m_ResponseBy1IDs.TryGetValue(id, out objItem);
            HeadingXML1 item = null;

            if (objItem.GetType() == typeof(HeadingXML1))
            {
                item = objItem as HeadingXML1;

                if (item == null)
                    return;

                item.label = headingText;

                ResponseUpdated = true;

                m_ResponseItems1 = null;
            }
        }
        public void UpdateResponseHeading3(string id, string headingText)
        {
            if (m_ResponseBy3IDs == null)
            {
                return;
            }

            object objItem;
            m_ResponseBy3IDs.TryGetValue(id, out objItem);
            HeadingXML1 item = null;

            if (objItem.GetType() == typeof(HeadingXML1))
            {
                item = objItem as HeadingXML1;

                if (item == null)
                    return;

                item.label = headingText;

                ResponseUpdated = true;

                m_ResponseItems3 = null;
            }
        }
        public void UpdateResponseHeading5(string id, string headingText)
        {
            if (m_ResponseBy5IDs == null)
            {
                return;
            }

            object objItem;
            m_ResponseBy5IDs.TryGetValue(id, out objItem);
            HeadingXML1 item = null;

            if (objItem.GetType() == typeof(HeadingXML1))
            {
                item = objItem as HeadingXML1;

                if (item == null)
                    return;

                item.label = headingText;

                ResponseUpdated = true;

                m_ResponseItems5 = null;
            }
        }
        public void UpdateResponseHeading2(string id, string headingText)
        {
            if (m_ResponseBy2IDs == null)
            {
                return;
            }

            object objItem;
            m_ResponseBy2IDs.TryGetValue(id, out objItem);
            HeadingXML1 item = null;

            if (objItem.GetType() == typeof(HeadingXML1))
            {
                item = objItem as HeadingXML1;

                if (item == null)
                    return;

                item.label = headingText;

                ResponseUpdated = true;

                m_ResponseItems2 = null;
            }
        }
        public void UpdateResponseHeading6(string id, string headingText)
        {
            if (m_ResponseBy6IDs == null)
            {
                return;
            }

            object objItem;
            m_ResponseBy6IDs.TryGetValue(id, out objItem);
            HeadingXML1 item = null;

            if (objItem.GetType() == typeof(HeadingXML1))
            {
                item = objItem as HeadingXML1;

                if (item == null)
                    return;

                item.label = headingText;

                ResponseUpdated = true;

                m_ResponseItems6 = null;
            }
        }

        /// <summary>
        /// Sets a main-section sub-heading's label, and puts the description and explanation on its
        /// first question. It does nothing when that question is missing.
        /// </summary>
        public void UpdateResponseSubHeading(string id, string subHeadingText,
                                    string description, string explanation)
        {
            if (m_ResponseByIDs == null)
            {
                return;
            }

            object objItem;
            m_ResponseByIDs.TryGetValue(id, out objItem);
            SubHeadingXML item = null;
            QuestionXML question = null;


            if (objItem.GetType() == typeof(SubHeadingXML))
            {
                item = objItem as SubHeadingXML;

                if (item.items != null)
                {
                    question = item.items[0];
                }

                if (item == null || question == null)
                    return;

                item.label = subHeadingText;
                question.label = description;
                question.explanation = explanation;

                ResponseUpdated = true;


                m_ResponseItems = null;
            }
        }
        /// <summary>
        /// Same as UpdateResponseSubHeading, for section 4's sub-headings and questions.
        /// </summary>
        public void UpdateResponseSubHeading4(string id, string subHeadingText,
                                   string description, string explanation)
        {
            if (m_ResponseBy4IDs == null)
            {
                return;
            }

            object objItem;
            m_ResponseBy4IDs.TryGetValue(id, out objItem);
            SubHeadingXML1 item = null;
            QuestionXML1 question = null;


            if (objItem.GetType() == typeof(SubHeadingXML1))
            {
                item = objItem as SubHeadingXML1;

                if (item.items != null)
                {
                    question = item.items[0];
                }

                if (item == null || question == null)
                    return;

                item.label = subHeadingText;
                question.label = description;
                question.explanation = explanation;

                ResponseUpdated = true;


                m_ResponseItems4 = null;
            }
        }


        /// <summary>
        /// Finds the stored vulnerability with src's id and passes it and src to
        /// VulnerabilityXML.Copy. An unknown id does nothing.
        /// </summary>
        public void UpdateVulnerability(VulnerabilityXML src)
        {
            VulnerabilityXML vul = GetVulnerabilities().FirstOrDefault(i => i.id == src.id);

            if (vul != null)
            {
                VulnerabilityXML.Copy(vul, src);
            }
            
        }
        #endregion


        #region ----------  Private Functions

        /// <summary>
        /// Detaches every vulnerability from the response items created from vulnerabilities: each
        /// vulnerability's parentID is cleared and the item's list is emptied. Items numbered from
        /// "11" (StartsWith, so "110" also matches) are also removed from question "11" and from
        /// the cached unfiltered list.
        /// </summary>
        private void ClearAllVulnerabilityAssociations()
        {
            QuestionXML q = FindQuestionByIndex("11");
            List<ContentItemRecord> items = GetResponseItems().Where(i => i.fromVulnerability).ToList();

            foreach (ContentItemRecord record in items)
            {
                if (record.itemNumberLabel.StartsWith("11"))
                {
                    foreach (VulnerabilityXML v in record.vulnerabilities)
                    {
                        v.parentID = null;
                    }
                    record.vulnerabilities.Clear();

                    if (q.items.Exists(j => j.id == record.id))
                    {
                        q.items.RemoveAll(j => j.id == record.id);

                        // The filter is cleared around the removal and then put back, with a null
                        // filter restored as an empty string.
                        string filt = m_ResponseItems.Filter;
                        m_ResponseItems.Filter = null;

                        m_ResponseItems.UnfilteredList.RemoveAll(i => i.id == record.id);

                        m_ResponseItems.Filter = filt == null ? "" : filt;

                    }
                   
                }
                else
                {
                    foreach (VulnerabilityXML v in record.vulnerabilities)
                    {
                        v.parentID = null;
                    }

                    record.vulnerabilities.Clear();
                }
            }
        }

        #endregion
    }
}
