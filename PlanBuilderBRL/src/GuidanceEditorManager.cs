/*
 * Holds one shared in-memory guidance document and the application's config file, and provides the
 * edits a guidance editor needs. The document is a four-level tree: headings, subheadings,
 * questions and content items. The tree is mirrored in an ID-keyed dictionary so each node's
 * parentID can be resolved to its parent, and the add, delete and load methods keep that
 * dictionary in step with the lists. Delete and move edits read the current numbering format
 * first, change the lists, then renumber the whole tree with ReGenerateIndexes.
 * LoadGuidanceFromFile or NewGuidance must run before any add, find, move or delete call, since
 * those rely on the document and the dictionary existing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using PlanBuilderDAL;
using System.ComponentModel;
using System.Windows.Forms;

namespace PlanBuilderBRL
{
    /// <summary>
    /// Callers reach the one instance through Instance; the constructor is private, so all callers
    /// share one document, one ID dictionary and one config.
    /// </summary>
    public class GuidanceEditorManager
    {
        /// <summary>
        /// Created on the first read of Instance and kept for the rest of the process.
        /// </summary>
        private static GuidanceEditorManager c_Instance = null;

        /// <summary>
        /// Full path of the config file in the per-user folder, fixed by the constructor.
        /// </summary>
        private string m_ConfigFileName;
        /// <summary>
        /// Stays null until the first read of Config, which loads or creates it.
        /// </summary>
        private ConfigXML m_Config = null;
        /// <summary>
        /// Stays null until LoadGuidanceFromFile or NewGuidance runs; most tree methods read it
        /// through Guidance without a null check.
        /// </summary>
        private GuidanceXML m_Guidance = null;
        /// <summary>
        /// Maps the ID of every node at all four levels to that node. Each FindGuidanceParent
        /// lookup goes through it, so every node added to or removed from the tree must also be
        /// added to or removed from here.
        /// </summary>
        private SortedDictionary<string, object> m_GuidanceByIDs = null;
        /// <summary>
        /// Set only by SaveGuidanceToFile.
        /// </summary>
        private string m_GuidanceFileName = null;
        /// <summary>
        /// Dirty flag; written through GuidanceUpdated so that a true value raises the change
        /// event.
        /// </summary>
        private bool m_GuidanceUpdated = false;

        /// <summary>
        /// Raised only when GuidanceUpdated is set to true.
        /// </summary>
        public event CollectionChangeEventHandler GuidanceChanged;

        #region constructors

        /// <summary>
        /// Creates the per-user folder under local application data when it is absent and fixes the
        /// config path inside it. Nothing is loaded yet, and setting the dirty flag to false raises
        /// no event.
        /// </summary>
        private GuidanceEditorManager() 
        {
            string commonAppPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string companyPath = Path.Combine(commonAppPath, @"TORRIVAN\Food Safety Plan Builder\");
            if (!Directory.Exists(companyPath))
            {
                Directory.CreateDirectory(companyPath);
            }
            m_ConfigFileName = Path.Combine(companyPath, "Config.xml");
            GuidanceUpdated = false;
        }

        #endregion //constructors

        #region accessor functions

        /// <summary>
        /// Every read after the first one validates the config and writes it back to disk. Each
        /// call of ConfigItemValue, OptionItemEnabled or the update methods therefore also writes
        /// the file.
        /// </summary>
        public ConfigXML Config
        {
            get 
            {
                if (m_Config == null)
                {
                    // When the file can't be loaded, default values are built and written at once,
                    // so the next start finds a file.
                    if (!ConfigXML.LoadFromFile(m_ConfigFileName, out m_Config))
                    {
                        m_Config = new ConfigXML();
                        m_Config.IntializeValues();
                        m_Config.SaveToFile(m_ConfigFileName);
                    }
                }
                else
                {
                    // valid this everytime we are asked for it
                    m_Config.ValidateRequiredItemsExist();
                    m_Config.SaveToFile(m_ConfigFileName);
                }

                return m_Config;
            }
        }

        public GuidanceXML Guidance
        {
            get { return m_Guidance; }
        }

        public string GuidanceFileName
        {
            get { return m_GuidanceFileName; }
        }

        /// <summary>
        /// Setting true raises GuidanceChanged every time, even when the flag was already true;
        /// setting false raises nothing.
        /// </summary>
        public bool GuidanceUpdated
        {
            get { return m_GuidanceUpdated; }
            set
            {
                m_GuidanceUpdated = value;
                if (m_GuidanceUpdated) OnGuidanceChanged();
            }
        }
        #endregion // accessor functions

        #region support functions

        /// <summary>
        /// The instance is created on first access here.
        /// </summary>
        public static GuidanceEditorManager Instance
        {
            get
            {
                if (c_Instance == null) c_Instance = new GuidanceEditorManager();
                return c_Instance;
            }
        }

        /// <summary>
        /// New content always goes under the subheading's first question. That question is created
        /// and registered first when the subheading has none, and the new item's parentID points at
        /// it. Indexes are not regenerated and the dirty flag is not set here. The ID dictionary
        /// must already exist, so a document has to be loaded or new.
        /// </summary>
        public GuidanceItemContentXML AddNewContent(GuidanceSubHeadingXML subheading)
        {
            GuidanceQuestionXML question = null;
            if (subheading.items.Count > 0)
            {
                question = subheading.items[0];
            }
            else
            {
                question = new GuidanceQuestionXML
                {
                    id = System.Guid.NewGuid().ToString(),
                    parentID = subheading.id,
                    version = subheading.version
                };
                m_GuidanceByIDs.Add(question.id, question);
                subheading.items.Add(question);
            }
            GuidanceItemContentXML contentItem = new GuidanceItemContentXML
            {
                id = System.Guid.NewGuid().ToString(),
                parentID = question.id,
                measureStatement = "New Content...",
                version = question.version
            };
            m_GuidanceByIDs.Add(contentItem.id, contentItem);
            question.items.Add(contentItem);
            return contentItem;
        }

        /// <summary>
        /// Builds a complete chain of heading, subheading, question and content item. Each is
        /// registered in the ID dictionary and linked to the one above by parentID, so every new
        /// heading shows at least one editable leaf. The heading is appended at the end of the
        /// document; numbering is left to the caller.
        /// </summary>
        public GuidanceHeadingXML AddNewHeading()
        {
            GuidanceHeadingXML heading = new GuidanceHeadingXML
            {
                id = System.Guid.NewGuid().ToString(),
                label = "New Heading...",
                version = "1.0"
            };
            m_GuidanceByIDs.Add(heading.id, heading);
            Guidance.items.Add(heading);

            GuidanceSubHeadingXML subHeading = new GuidanceSubHeadingXML
            {
                id = System.Guid.NewGuid().ToString(),
                label = "New Subheading...",
                parentID = heading.id,
                version = "1.0"
            };
            m_GuidanceByIDs.Add(subHeading.id, subHeading);
            heading.subHeadings.Add(subHeading);

            GuidanceQuestionXML question = new GuidanceQuestionXML
            {
                id = System.Guid.NewGuid().ToString(),
                parentID = subHeading.id,
                version = subHeading.version
            };
            m_GuidanceByIDs.Add(question.id, question);
            subHeading.items.Add(question);

            GuidanceItemContentXML contentItem = new GuidanceItemContentXML
            {
                id = System.Guid.NewGuid().ToString(),
                parentID = question.id,
                measureStatement = "New Content...",
                version = question.version
            };
            m_GuidanceByIDs.Add(contentItem.id, contentItem);
            question.items.Add(contentItem);
            return heading;
        }

        /// <summary>
        /// Builds the same subheading, question and content chain as AddNewHeading, appended at the
        /// end of the given heading's list. It returns the subheading, not the content item.
        /// </summary>
        public GuidanceSubHeadingXML AddNewSubHeading(GuidanceHeadingXML heading)
        {
            GuidanceSubHeadingXML subHeading = new GuidanceSubHeadingXML
            {
                id = System.Guid.NewGuid().ToString(),
                label = "New Subheading...",
                parentID = heading.id,
                version = "1.0"
            };
            m_GuidanceByIDs.Add(subHeading.id, subHeading);
            heading.subHeadings.Add(subHeading);

            GuidanceQuestionXML question = new GuidanceQuestionXML
            {
                id = System.Guid.NewGuid().ToString(),
                parentID = subHeading.id,
                version = subHeading.version
            };
            m_GuidanceByIDs.Add(question.id, question);
            subHeading.items.Add(question);

            GuidanceItemContentXML contentItem = new GuidanceItemContentXML
            {
                id = System.Guid.NewGuid().ToString(),
                parentID = question.id,
                measureStatement = "New Content...",
                version = question.version
            };
            m_GuidanceByIDs.Add(contentItem.id, contentItem);
            question.items.Add(contentItem);
            return subHeading;
        }

        /// <summary>
        /// Returns the empty string when no config item has that name.
        /// </summary>
        public string ConfigItemValue(string itemName)
        {
            string strResult = "";
            ConfigItemXML configItem = Config.configItems.FirstOrDefault(o => o.itemName == itemName);
            if (configItem != null)
            {
                strResult = configItem.itemValue;
            }
            return strResult;
        }

        /// <summary>
        /// The format is read before the removal because GetCurrentFormat reads the index of the
        /// first content item in the tree. If the item removed were that one, a later read could
        /// fall back to the default. The ID leaves the dictionary only when the item was actually
        /// in its parent's list. The method does nothing when the parent can't be resolved.
        /// </summary>
        public void DeleteContent(GuidanceItemContentXML item)
        {
            GuidanceQuestionXML question = FindGuidanceParent(item);
            if (question == null) return;

            string currentFormat = GetCurrentFormat();

            if (question.items.Remove(item)) m_GuidanceByIDs.Remove(item.id);

            ReGenerateIndexes(currentFormat);
        }

        /// <summary>
        /// Unregisters every descendant and empties each list before detaching the heading, so the
        /// removed nodes can no longer be found through SearchForGuidanceItemByID.
        /// </summary>
        public void DeleteHeading(GuidanceHeadingXML heading)
        {
            string currentFormat = GetCurrentFormat();

            if (heading.subHeadings.Count > 0)
            {
                foreach (GuidanceSubHeadingXML subHeading in heading.subHeadings)
                {
                    m_GuidanceByIDs.Remove(subHeading.id);

                    if (subHeading.items.Count > 0)
                    {
                        foreach (GuidanceQuestionXML guidanceQuestion in subHeading.items)
                        {
                            m_GuidanceByIDs.Remove(guidanceQuestion.id);

                            foreach (GuidanceItemContentXML contentItem in guidanceQuestion.items)
                            {
                                m_GuidanceByIDs.Remove(contentItem.id);
                            }
                            guidanceQuestion.items.Clear();
                        }
                        subHeading.items.Clear();
                    }
                }
                heading.subHeadings.Clear();
            }
            if (Guidance.items.Remove(heading)) m_GuidanceByIDs.Remove(heading.id);

            ReGenerateIndexes(currentFormat);
        }

        /// <summary>
        /// Does nothing when the subheading's parent can't be resolved by ID; otherwise its
        /// questions and their content items are unregistered and cleared before it is detached.
        /// </summary>
        public void DeleteSubHeading(GuidanceSubHeadingXML subheading)
        {
            GuidanceHeadingXML heading = FindGuidanceParent(subheading);
            if (heading == null) return;

            string currentFormat = GetCurrentFormat();

            if (subheading.items.Count > 0)
            {
                foreach (GuidanceQuestionXML guidanceQuestion in subheading.items)
                {
                    m_GuidanceByIDs.Remove(guidanceQuestion.id);

                    foreach (GuidanceItemContentXML contentItem in guidanceQuestion.items)
                    {
                        m_GuidanceByIDs.Remove(contentItem.id);
                    }
                    guidanceQuestion.items.Clear();
                }
                subheading.items.Clear();
            }
            if (heading.subHeadings.Remove(subheading)) m_GuidanceByIDs.Remove(subheading.id);

            ReGenerateIndexes(currentFormat);
        }

        /// <summary>
        /// Walks up three parentID links; a missing link at any step gives null.
        /// </summary>
        public GuidanceHeadingXML FindGuidanceHeading(GuidanceItemContentXML item)
        {
            GuidanceHeadingXML heading = null;
            GuidanceQuestionXML question = FindGuidanceParent(item);
            if (question != null)
            {
                GuidanceSubHeadingXML subheading = FindGuidanceParent(question);
                if (subheading != null)
                {
                    heading = FindGuidanceParent(subheading);
                }
            }
            return heading;
        }

        public GuidanceHeadingXML FindGuidanceHeading(GuidanceQuestionXML question)
        {
            GuidanceHeadingXML heading = null;
            if (question != null)
            {
                GuidanceSubHeadingXML subheading = FindGuidanceParent(question);
                if (subheading != null)
                {
                    heading = FindGuidanceParent(subheading);
                }
            }
            return heading;
        }

        public GuidanceHeadingXML FindGuidanceHeading(GuidanceSubHeadingXML subheading)
        {
            GuidanceHeadingXML heading = null;
            if (subheading != null)
            {
                heading = FindGuidanceParent(subheading);
            }
            return heading;
        }

        /// <summary>
        /// Gives null when the parent ID is absent from the dictionary, and also when it resolves
        /// to a node of another type, because of the as cast.
        /// </summary>
        public GuidanceHeadingXML FindGuidanceParent(GuidanceSubHeadingXML item)
        {
            return SearchForGuidanceItemByID(item.parentID) as GuidanceHeadingXML;
        }

        public GuidanceSubHeadingXML FindGuidanceParent(GuidanceQuestionXML item)
        {
            return SearchForGuidanceItemByID(item.parentID) as GuidanceSubHeadingXML;
        }

        public GuidanceQuestionXML FindGuidanceParent(GuidanceItemContentXML item)
        {
            return SearchForGuidanceItemByID(item.parentID) as GuidanceQuestionXML;
        }

        public GuidanceSubHeadingXML FindGuidanceSubHeading(GuidanceItemContentXML item)
        {
            GuidanceSubHeadingXML subheading = null;
            GuidanceQuestionXML question = FindGuidanceParent(item);
            if (question != null)
            {
                subheading = FindGuidanceParent(question);
            }
            return subheading;
        }

        /// <summary>
        /// For headings, subheadings and questions, each of the three known formats gives the plain
        /// number, for example 3 gives "3". An unknown format leaves the stored index unchanged.
        /// </summary>
        public void FormatIndex(string format, int index, GuidanceHeadingXML item)
        {
            if (item == null) return;

            switch (format)
            {
                case "1A":
                case "1a":
                case "1.1":
                    item.index = string.Format("{0}", index);
                    break;

                default:
                    break;
            }
        }

        public void FormatIndex(string format, int index, GuidanceSubHeadingXML item)
        {
            if (item == null) return;

            switch (format)
            {
                case "1A":
                case "1a":
                case "1.1":
                    item.index = string.Format("{0}", index);
                    break;

                default:
                    break;
            }
        }

        public void FormatIndex(string format, int index, GuidanceQuestionXML item)
        {
            if (item == null) return;

            switch (format)
            {
                case "1A":
                case "1a":
                case "1.1":
                    item.index = string.Format("{0}", index);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// index is the zero-based position within the question and becomes a letter or a one-based
        /// number after the parent's number. With parentIndex 3 and index 1, the result is "3B" for
        /// 1A, "3b" for 1a and "3.2" for 1.1.
        /// </summary>
        public void FormatIndex(string format, int parentIndex, int index, GuidanceItemContentXML item)
        {
            if (item == null) return;
            char idxChar = '\0';

            switch (format)
            {
                case "1A":
                    idxChar = (char)('A' + index);
                    item.index = string.Format("{0}{1}", parentIndex, idxChar);
                    break;

                case "1a":
                    idxChar = (char)('a' + index);
                    item.index = string.Format("{0}{1}", parentIndex, idxChar);
                    break;

                case "1.1":
                    item.index = string.Format("{0}.{1}", parentIndex, index + 1);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Infers the format from the index of the first content item in the tree. That index
        /// equals a format name only when the item was numbered as the first item under subheading
        /// 1, so it matches as "1a", "1A" or "1.1". Any other value, or an empty list on the way
        /// down, gives "1a". Guidance must be non-null.
        /// </summary>
        public string GetCurrentFormat()
        {
            // default format
            string currentFormat = "1a";

            if (Guidance.items.Count > 0)
            {
                if (Guidance.items[0].subHeadings.Count > 0)
                {
                    if (Guidance.items[0].subHeadings[0].items.Count > 0)
                    {
                        if (Guidance.items[0].subHeadings[0].items[0].items.Count > 0)
                        {
                            string ht = Guidance.items[0].subHeadings[0].items[0].items[0].index;

                            if (ht == "1a" || ht == "1A" || ht == "1.1")
                                currentFormat = ht;
                        }
                    }
                }
            }
            return currentFormat;
        }

        /// <summary>
        /// An item missing from the list gives IndexOf -1 and so false.
        /// </summary>
        public bool IsFirstIndex(GuidanceHeadingXML item)
        {
            int idx = Guidance.items.IndexOf(item);
            return idx == 0;
        }

        /// <summary>
        /// Gives false when the parent can't be resolved by ID.
        /// </summary>
        public bool IsFirstIndex(GuidanceSubHeadingXML item)
        {
            GuidanceHeadingXML parent = FindGuidanceParent(item);
            if (parent == null) return false;

            int idx = parent.subHeadings.IndexOf(item);
            return idx == 0;
        }

        public bool IsFirstIndex(GuidanceQuestionXML item)
        {
            GuidanceSubHeadingXML parent = FindGuidanceParent(item);
            if (parent == null) return false;

            int idx = parent.items.IndexOf(item);
            return idx == 0;
        }

        public bool IsFirstIndex(GuidanceItemContentXML item)
        {
            GuidanceQuestionXML parent = FindGuidanceParent(item);
            if (parent == null) return false;

            int idx = parent.items.IndexOf(item);
            return idx == 0;
        }

        /// <summary>
        /// True when the item sits at the end of the document's heading list.
        /// </summary>
        public bool IsLastIndex(GuidanceHeadingXML item)
        {
            int idx = Guidance.items.IndexOf(item);
            int count = Guidance.items.Count;
            return idx == count - 1;
        }

        /// <summary>
        /// Gives false when the parent can't be resolved by ID.
        /// </summary>
        public bool IsLastIndex(GuidanceSubHeadingXML item)
        {
            GuidanceHeadingXML parent = FindGuidanceParent(item);
            if (parent == null) return false;

            int idx = parent.subHeadings.IndexOf(item);
            int count = parent.subHeadings.Count;
            return idx == count - 1;
        }

        public bool IsLastIndex(GuidanceQuestionXML item)
        {
            GuidanceSubHeadingXML parent = FindGuidanceParent(item);
            if (parent == null) return false;

            int idx = parent.items.IndexOf(item);
            int count = parent.items.Count;
            return idx == count - 1;
        }

        public bool IsLastIndex(GuidanceItemContentXML item)
        {
            GuidanceQuestionXML parent = FindGuidanceParent(item);
            if (parent == null) return false;

            int idx = parent.items.IndexOf(item);
            int count = parent.items.Count;
            return idx == count - 1;
        }

        /// <summary>
        /// Replaces the document and rebuilds the ID dictionary from scratch by walking all four
        /// levels. A repeated ID anywhere makes Add throw ArgumentException, which leaves the
        /// dictionary partly built. The file then moves to the top of the recent list.
        /// </summary>
        public void LoadGuidanceFromFile(string filename)
        {
            m_Guidance = GuidanceXML.LoadFromFile(filename);
            m_GuidanceByIDs = new SortedDictionary<string, object>();

            foreach (GuidanceHeadingXML heading in Guidance.items)
            {
                m_GuidanceByIDs.Add(heading.id, heading);
                foreach (GuidanceSubHeadingXML subheading in heading.subHeadings)
                {
                    m_GuidanceByIDs.Add(subheading.id, subheading);
                    foreach (GuidanceQuestionXML question in subheading.items)
                    {
                        m_GuidanceByIDs.Add(question.id, question);
                        foreach (GuidanceItemContentXML item in question.items)
                        {
                            m_GuidanceByIDs.Add(item.id, item);
                        }
                    }
                }
            }

            UpdateRecentFileList(filename);
        }

        /// <summary>
        /// Removing the item and inserting it at idx + 1 swaps it with its next sibling. For [A, B,
        /// C], moving A gives idx 0, then [B, C] after the removal, then [B, A, C]. The last item
        /// stays where it is.
        /// </summary>
        public void MoveDown(GuidanceHeadingXML item)
        {
            int idx = Guidance.items.IndexOf(item);
            if (idx < Guidance.items.Count - 1)
            {
                string currentFormat = GetCurrentFormat();

                Guidance.items.Remove(item);
                Guidance.items.Insert(idx + 1, item);

                ReGenerateIndexes(currentFormat);
            }
        }

        /// <summary>
        /// Same swap within the parent heading's subheading list; nothing happens when the parent
        /// can't be resolved.
        /// </summary>
        public void MoveDown(GuidanceSubHeadingXML item)
        {
            GuidanceHeadingXML parent = FindGuidanceParent(item);
            if (parent == null) return;

            int idx = parent.subHeadings.IndexOf(item);
            if (idx < parent.subHeadings.Count - 1)
            {
                string currentFormat = GetCurrentFormat();

                parent.subHeadings.Remove(item);
                parent.subHeadings.Insert(idx + 1, item);

                ReGenerateIndexes(currentFormat);
            }
        }

        /// <summary>
        /// Same swap within the parent subheading's question list.
        /// </summary>
        public void MoveDown(GuidanceQuestionXML item)
        {
            GuidanceSubHeadingXML parent = FindGuidanceParent(item);
            if (parent == null) return;

            int idx = parent.items.IndexOf(item);
            if (idx < parent.items.Count - 1)
            {
                string currentFormat = GetCurrentFormat();

                parent.items.Remove(item);
                parent.items.Insert(idx + 1, item);

                ReGenerateIndexes(currentFormat);
            }
        }

        /// <summary>
        /// Same swap within the parent question's content list, followed by renumbering so the
        /// letters follow the new order.
        /// </summary>
        public void MoveDown(GuidanceItemContentXML item)
        {
            GuidanceQuestionXML parent = FindGuidanceParent(item);
            if (parent == null) return;

            int idx = parent.items.IndexOf(item);
            if (idx < parent.items.Count - 1)
            {
                string currentFormat = GetCurrentFormat();

                parent.items.Remove(item);
                parent.items.Insert(idx + 1, item);

                ReGenerateIndexes(currentFormat);
            }
        }

        /// <summary>
        /// Removing the item and inserting it at idx - 1 swaps it with its previous sibling. For
        /// [A, B, C], moving C gives idx 2, then [A, B] after the removal, then [A, C, B]. The
        /// first item stays where it is.
        /// </summary>
        public void MoveUp(GuidanceHeadingXML item)
        {
            int idx = Guidance.items.IndexOf(item);
            if (idx > 0)
            {
                string currentFormat = GetCurrentFormat();

                Guidance.items.Remove(item);
                Guidance.items.Insert(idx - 1, item);

                ReGenerateIndexes(currentFormat);
            }
        }

        /// <summary>
        /// Same swap within the parent heading's subheading list; nothing happens when the parent
        /// can't be resolved.
        /// </summary>
        public void MoveUp(GuidanceSubHeadingXML item)
        {
            GuidanceHeadingXML parent = FindGuidanceParent(item);
            if (parent == null) return;

            int idx = parent.subHeadings.IndexOf(item);
            if (idx > 0)
            {
                string currentFormat = GetCurrentFormat();

                parent.subHeadings.Remove(item);
                parent.subHeadings.Insert(idx - 1, item);

                ReGenerateIndexes(currentFormat);
            }
        }

        public void MoveUp(GuidanceQuestionXML item)
        {
            GuidanceSubHeadingXML parent = FindGuidanceParent(item);
            if (parent == null) return;

            int idx = parent.items.IndexOf(item);
            if (idx > 0)
            {
                string currentFormat = GetCurrentFormat();

                parent.items.Remove(item);
                parent.items.Insert(idx - 1, item);

                ReGenerateIndexes(currentFormat);
            }
        }

        /// <summary>
        /// Same swap within the parent question's content list.
        /// </summary>
        public void MoveUp(GuidanceItemContentXML item)
        {
            GuidanceQuestionXML parent = FindGuidanceParent(item);
            if (parent == null) return;

            int idx = parent.items.IndexOf(item);
            if (idx > 0)
            {
                string currentFormat = GetCurrentFormat();

                parent.items.Remove(item);
                parent.items.Insert(idx - 1, item);

                ReGenerateIndexes(currentFormat);
            }
        }

        /// <summary>
        /// The format comes from the stored INDEX_FORMAT setting and falls back to "1a" when that
        /// is unset. The document and dictionary are replaced before AddNewHeading because that
        /// method writes to both. The result is one heading with one new chain, numbered at once.
        /// </summary>
        public void NewGuidance()
        {
            string index_format = Instance.ConfigItemValue(ConfigXML.INDEX_FORMAT);
            if (string.IsNullOrEmpty(index_format)) index_format = "1a";

            m_Guidance = new GuidanceXML();
            m_GuidanceByIDs = new SortedDictionary<string, object>();

            AddNewHeading();

            ReGenerateIndexes(index_format);
        }

        /// <summary>
        /// Sends a Refresh change with the singleton as its element; nothing is sent when no
        /// handler is attached.
        /// </summary>
        public virtual void OnGuidanceChanged()
        {
            if (GuidanceChanged != null)
            {
                CollectionChangeEventArgs cea = new CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, GuidanceEditorManager.Instance);
                GuidanceChanged(this, cea);
            }
        }

        /// <summary>
        /// Options that aren't in the config count as disabled.
        /// </summary>
        public bool OptionItemEnabled(string option)
        {
            bool enabled = false;
            OptionItemXML optionItem = Config.optionItems.FirstOrDefault(o => o.optionName == option);
            if (optionItem != null)
            {
                enabled = optionItem.enabled;
            }
            return enabled;
        }

        /// <summary>
        /// Headings are numbered 1, 2, 3 through the document. spCount runs across the whole
        /// document and is never reset per heading, so all subheadings share one sequence: with two
        /// headings of two subheadings each, the subheadings become 1, 2, 3, 4. Only a subheading's
        /// first question and that question's content items are numbered. Content takes spCount
        /// plus a zero-based position, so the second item under subheading 3 in format 1a becomes
        /// "3b".
        /// </summary>
        public void ReGenerateIndexes(string format)
        {
            // An empty or missing document, or an empty format, leaves all indexes untouched.
            if (m_Guidance == null || m_Guidance.items == null || m_Guidance.items.Count <= 0)
                return;

            if (string.IsNullOrEmpty(format)) return;

            int idx = 1;
            int spCount = 1;
	        foreach (GuidanceHeadingXML heading in m_Guidance.items)
	        {
                FormatIndex(format, idx, heading);
                foreach (GuidanceSubHeadingXML subheading in heading.subHeadings)
                {
                    FormatIndex(format, spCount, subheading);
                    // A subheading without questions still uses up a number from spCount.
                    if (subheading.items != null && subheading.items.Count > 0)
                    {
                        GuidanceQuestionXML question = subheading.items[0];

                        FormatIndex(format, spCount, question);
                        int itCnt = 0;
                        foreach (GuidanceItemContentXML item in question.items)
                        {
                            FormatIndex(format, spCount, itCnt, item);
                            itCnt++;
                        }
                    }
                    spCount++;
                }
                idx++;
	        }
        }

        /// <summary>
        /// Clearing the dirty flag here raises no GuidanceChanged event, because only true values
        /// raise it.
        /// </summary>
        public void SaveGuidanceToFile(string filename)
        {
            m_Guidance.SaveToFile(filename);
            m_GuidanceFileName = filename;
            UpdateRecentFileList(filename);
            GuidanceUpdated = false;
        }

        /// <summary>
        /// Returns null when no document exists yet, when id is null, or when the ID is unknown;
        /// callers cast the result to the node type they expect.
        /// </summary>
        public object SearchForGuidanceItemByID(string id)
        {
            object thing = null;
            if (m_GuidanceByIDs != null && id != null)
            {
                m_GuidanceByIDs.TryGetValue(id, out thing);
            }
            return thing;
        }

        /// <summary>
        /// Adds a new entry when the name is absent, then sets the value and writes the config
        /// file.
        /// </summary>
        public void UpdateConfigItem(string itemName, string itemValue)
        {
            ConfigItemXML configItem = Config.configItems.FirstOrDefault(o => o.itemName == itemName);
            if (configItem == null)
            {
                configItem = new ConfigItemXML() { itemName = itemName, itemValue = itemValue };
                Config.configItems.Add(configItem);
            }

            if (configItem != null)
            {
                configItem.itemValue = itemValue;
                Config.SaveToFile(m_ConfigFileName);
            }
        }

        /// <summary>
        /// Adds a new entry when the option is absent, then sets the flag and writes the config
        /// file.
        /// </summary>
        public void UpdateOptionItem(string option, bool enabled)
        {
            OptionItemXML optionItem = Config.optionItems.FirstOrDefault(o => o.optionName == option);
            if (optionItem == null)
            {
                optionItem = new OptionItemXML() { optionName = option, enabled = enabled };
                Config.optionItems.Add(optionItem);
            }

            if (optionItem != null)
            {
                optionItem.enabled = enabled;
                Config.SaveToFile(m_ConfigFileName);
            }
        }

        /// <summary>
        /// The given filename goes to the head of the list and the others keep their order. Any
        /// earlier copy of it is skipped, and at most six other entries are kept, for seven in all.
        /// </summary>
        public void UpdateRecentFileList(string filename)
        {
            List<string> files = new List<string>();
            foreach (string tmpFilename in Config.recentFiles)
            {
                // String != is an ordinal, case-sensitive comparison, so two paths that differ
                // only in case are kept as separate entries. For example, a list of [a, b, c] with
                // filename b gives [a, c] here, then [b, a, c] after the insert.
                if (tmpFilename != filename && files.Count < 6) files.Add(tmpFilename);
            }
            files.Insert(0, filename);
            Config.recentFiles = files;
            Config.SaveToFile(m_ConfigFileName);
        }

        #endregion // support functions
    }
}
