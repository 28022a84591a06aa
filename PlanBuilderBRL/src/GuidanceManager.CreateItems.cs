/*
 * Inserts new nodes into the in-memory response document m_Response. Content items go under a
 * subheading's first question, headings go into one of the response's top-level lists, and
 * subheadings go under a heading, each created with one question. Every method follows the same
 * path: resolve curId through one of the id maps (m_ResponseByIDs or a numbered m_ResponseByNIDs),
 * check the anchor's exact type, and work out an insertion index relative to that anchor. It then
 * builds the node with a fresh GUID and the anchor's version and hands it to the
 * ResponseEditorManager singleton, which splices it into m_Response. Afterwards the matching id
 * map is rebuilt, an updated flag is set and the matching cached item list is set to null. On a
 * failed lookup or an unexpected shape a method returns null before the editor is called.
 */
using System;
using System.Collections.Generic;
using PlanBuilderDAL;

namespace PlanBuilderBRL
{
    public partial class GuidanceManager
    {
        /// <summary>
        /// Adds a content item next to the item or subheading whose id is curId, working on the
        /// plain (non-1) types through m_ResponseByIDs. The new item always lands in the first
        /// question of the resolved subheading. Returns the new item, or null when the map is
        /// missing, the id is unknown, the anchor is of another type, or no subheading or question
        /// can be found.
        /// </summary>
        public ContentItemXML CreateResponseContentItem(string contentIndex, string measurementStatment, string whyStatement, string sampleContent, string curId, bool insertAboveId = true)
        {
            ContentItemXML newContentItemXML = null;
            // Without the id map no anchor can be resolved, so nothing is created.
            if (m_ResponseByIDs == null)
            {
                return newContentItemXML;
            }
            object curItemRecord;
            // An unknown id leaves curItemRecord null, which none of the type branches below
            // accept.
            m_ResponseByIDs.TryGetValue(curId, out curItemRecord);
            ContentItemXML curContentItemXML = null;
            SubHeadingXML curSubHeadingXML = null;
            string curVersion = null;
            // GetType() equality matches only this exact class, so a subclass instance stored in
            // the map falls through to the else branch. For a content-item anchor, the owning
            // subheading is looked up and the new item inherits the anchor's version.
            if (curItemRecord != null && curItemRecord.GetType() == typeof(ContentItemXML))
            {
                curContentItemXML = curItemRecord as ContentItemXML;
                curSubHeadingXML = FindSubHeading(curContentItemXML);
                curVersion = curContentItemXML.version;
            }
            else if (curItemRecord != null && curItemRecord.GetType() == typeof(SubHeadingXML))
            {
                // A subheading anchor is used directly and supplies the version.
                curSubHeadingXML = curItemRecord as SubHeadingXML;
                curVersion = curSubHeadingXML.version;
            }
            else
            {
                // Reached for a missing record or any other node type, such as a heading id.
                return newContentItemXML;
            }
            if (curSubHeadingXML == null)
            {
                // FindSubHeading gave nothing for the anchor item, so there is no question to
                // insert into.
                return newContentItemXML;
            }
            // Expects the subheading to hold at least one question. The first one is the container
            // for every content item created here.
            QuestionXML curQuestionXML = curSubHeadingXML.items[0];
            int index = -1;
            if (curQuestionXML != null)
            {
                if (curContentItemXML != null)
                {
                    // Position of the anchor among the question's items; for example, an anchor
                    // that is third in the list gives index 2. If the anchor is not in this
                    // question's list, IndexOf yields -1 and that value is passed on unchanged.
                    index = curQuestionXML.items.IndexOf(curContentItemXML);
                }
                else
                {
                    // With a subheading as anchor there is no sibling item, so the call asks for
                    // position 0 with insert-above forced on, overriding the caller's flag.
                    index = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                // A null first question leaves no list to insert into.
                return newContentItemXML;
            }

            // The new item gets its own GUID and points at the question through parentID.
            // contentIndex becomes its displayed number label, and the version is copied from the
            // anchor.
            newContentItemXML = new ContentItemXML
            {
                id = Guid.NewGuid().ToString(),
                parentID = curQuestionXML.id,
                measureStatement = measurementStatment,
                whyStatement = whyStatement,
                sampleContent = sampleContent,
                version = curVersion,
                itemNumberLabel = contentIndex
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // The editor does the actual insertion into m_Response, using index and insertAboveId
            // to place the item relative to the anchor's position.
            responseEditorManager.CreateNewContent(ref m_Response, newContentItemXML, ref curQuestionXML, index, insertAboveId);
            // Rebuilds the id map so the new id can serve as curId for later calls.
            CreateResponseByIDs();
            // Marks the response as changed.
            ResponseUpdated = true;
            // Drops the cached item list, which was built before this insertion.
            m_ResponseItems = null;

            return newContentItemXML;
        }

        /// <summary>
        /// Same steps as CreateResponseContentItem, but on the ContentItemXML1, SubHeadingXML1 and
        /// QuestionXML1 types. It resolves ids through m_ResponseBy1IDs and refreshes that map and
        /// m_ResponseItems1.
        /// </summary>
        public ContentItemXML1 CreateResponseContentItem1(string contentIndex, string measurementStatment, string whyStatement, string sampleContent, string curId, bool insertAboveId = true)
        {
            ContentItemXML1 newContentItemXML = null;
            if (m_ResponseBy1IDs == null)
            {
                return newContentItemXML;
            }
            object curItemRecord;
            // A missing id leaves the record null and ends in the else branch's null return.
            m_ResponseBy1IDs.TryGetValue(curId, out curItemRecord);
            ContentItemXML1 curContentItemXML = null;
            SubHeadingXML1 curSubHeadingXML = null;
            string curVersion = null;
            // Only an exact ContentItemXML1 or SubHeadingXML1 is accepted as anchor.
            if (curItemRecord != null && curItemRecord.GetType() == typeof(ContentItemXML1))
            {
                curContentItemXML = curItemRecord as ContentItemXML1;
                curSubHeadingXML = FindSubHeading(curContentItemXML);
                curVersion = curContentItemXML.version;
            }
            else if (curItemRecord != null && curItemRecord.GetType() == typeof(SubHeadingXML1))
            {
                curSubHeadingXML = curItemRecord as SubHeadingXML1;
                curVersion = curSubHeadingXML.version;
            }
            else
            {
                return newContentItemXML;
            }
            if (curSubHeadingXML == null)
            {
                return newContentItemXML;
            }
            // The subheading's first question must exist; new items are always placed in it.
            QuestionXML1 curQuestionXML = curSubHeadingXML.items[0];
            int index = -1;
            if (curQuestionXML != null)
            {
                if (curContentItemXML != null)
                {
                    // Anchor position within the question, for example 0 when the anchor is its
                    // first item.
                    index = curQuestionXML.items.IndexOf(curContentItemXML);
                }
                else
                {
                    // A subheading anchor forces position 0 with insert-above, whatever the caller
                    // passed.
                    index = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return newContentItemXML;
            }

            newContentItemXML = new ContentItemXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curQuestionXML.id,
                measureStatement = measurementStatment,
                whyStatement = whyStatement,
                sampleContent = sampleContent,
                version = curVersion,
                itemNumberLabel = contentIndex
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // The same CreateNewContent name as the plain method, called here with the 1-typed
            // item and question.
            responseEditorManager.CreateNewContent(ref m_Response, newContentItemXML, ref curQuestionXML, index, insertAboveId);
            // Refreshes map 1 so the new item's id can be looked up.
            CreateResponse1ByIDs();
            ResponseUpdated = true;
            // Clears cache 1, which predates the new item.
            m_ResponseItems1 = null;

            return newContentItemXML;
        }

        /// <summary>
        /// Content-item creation against map 3. It uses the same 1-typed nodes as
        /// CreateResponseContentItem1 and differs only in the map it reads, the map it rebuilds and
        /// the cache it clears.
        /// </summary>
        public ContentItemXML1 CreateResponseContentItem3(string contentIndex, string measurementStatment, string whyStatement, string sampleContent, string curId, bool insertAboveId = true)
        {
            ContentItemXML1 newContentItemXML = null;
            if (m_ResponseBy3IDs == null)
            {
                return newContentItemXML;
            }
            object curItemRecord;
            // Resolves the anchor only within m_ResponseBy3IDs, so ids registered only in another
            // map give null.
            m_ResponseBy3IDs.TryGetValue(curId, out curItemRecord);
            ContentItemXML1 curContentItemXML = null;
            SubHeadingXML1 curSubHeadingXML = null;
            string curVersion = null;
            if (curItemRecord != null && curItemRecord.GetType() == typeof(ContentItemXML1))
            {
                curContentItemXML = curItemRecord as ContentItemXML1;
                curSubHeadingXML = FindSubHeading(curContentItemXML);
                curVersion = curContentItemXML.version;
            }
            else if (curItemRecord != null && curItemRecord.GetType() == typeof(SubHeadingXML1))
            {
                curSubHeadingXML = curItemRecord as SubHeadingXML1;
                curVersion = curSubHeadingXML.version;
            }
            else
            {
                return newContentItemXML;
            }
            if (curSubHeadingXML == null)
            {
                return newContentItemXML;
            }
            // Precondition: the resolved subheading holds a first question.
            QuestionXML1 curQuestionXML = curSubHeadingXML.items[0];
            int index = -1;
            if (curQuestionXML != null)
            {
                if (curContentItemXML != null)
                {
                    // -1 is passed through unchanged when the anchor is absent from that
                    // question's items.
                    index = curQuestionXML.items.IndexOf(curContentItemXML);
                }
                else
                {
                    // A subheading anchor forces index 0 with insert-above set.
                    index = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return newContentItemXML;
            }

            newContentItemXML = new ContentItemXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curQuestionXML.id,
                measureStatement = measurementStatment,
                whyStatement = whyStatement,
                sampleContent = sampleContent,
                version = curVersion,
                itemNumberLabel = contentIndex
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            responseEditorManager.CreateNewContent(ref m_Response, newContentItemXML, ref curQuestionXML, index, insertAboveId);
            // Rebuilds map 3 so it includes the new item's id.
            CreateResponse3ByIDs();
            ResponseUpdated = true;
            // Clears cache 3 so it no longer holds the list from before the insert.
            m_ResponseItems3 = null;

            return newContentItemXML;
        }

        /// <summary>
        /// Content-item creation against map 4, following the same steps as the methods above.
        /// </summary>
        public ContentItemXML1 CreateResponseContentItem4(string contentIndex, string measurementStatment, string whyStatement, string sampleContent, string curId, bool insertAboveId = true)
        {
            ContentItemXML1 newContentItemXML = null;
            if (m_ResponseBy4IDs == null)
            {
                return newContentItemXML;
            }
            object curItemRecord;
            // The lookup is confined to m_ResponseBy4IDs.
            m_ResponseBy4IDs.TryGetValue(curId, out curItemRecord);
            ContentItemXML1 curContentItemXML = null;
            SubHeadingXML1 curSubHeadingXML = null;
            string curVersion = null;
            if (curItemRecord != null && curItemRecord.GetType() == typeof(ContentItemXML1))
            {
                curContentItemXML = curItemRecord as ContentItemXML1;
                curSubHeadingXML = FindSubHeading(curContentItemXML);
                curVersion = curContentItemXML.version;
            }
            else if (curItemRecord != null && curItemRecord.GetType() == typeof(SubHeadingXML1))
            {
                curSubHeadingXML = curItemRecord as SubHeadingXML1;
                curVersion = curSubHeadingXML.version;
            }
            else
            {
                return newContentItemXML;
            }
            if (curSubHeadingXML == null)
            {
                return newContentItemXML;
            }
            // Items are always inserted into the subheading's first question.
            QuestionXML1 curQuestionXML = curSubHeadingXML.items[0];
            int index = -1;
            if (curQuestionXML != null)
            {
                if (curContentItemXML != null)
                {
                    index = curQuestionXML.items.IndexOf(curContentItemXML);
                }
                else
                {
                    // With no sibling item to anchor on, position 0 with insert-above forced on is
                    // used.
                    index = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return newContentItemXML;
            }

            newContentItemXML = new ContentItemXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curQuestionXML.id,
                measureStatement = measurementStatment,
                whyStatement = whyStatement,
                sampleContent = sampleContent,
                version = curVersion,
                itemNumberLabel = contentIndex
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            responseEditorManager.CreateNewContent(ref m_Response, newContentItemXML, ref curQuestionXML, index, insertAboveId);
            // Map 4 is refreshed to include the new id.
            CreateResponse4ByIDs();
            ResponseUpdated = true;
            // Clears cache 4, which predates the insertion.
            m_ResponseItems4 = null;

            return newContentItemXML;
        }

        /// <summary>
        /// Content-item creation against map 9, with the same flow and null returns as the methods
        /// above.
        /// </summary>
        public ContentItemXML1 CreateResponseContentItem9(string contentIndex, string measurementStatment, string whyStatement, string sampleContent, string curId, bool insertAboveId = true)
        {
            ContentItemXML1 newContentItemXML = null;
            if (m_ResponseBy9IDs == null)
            {
                return newContentItemXML;
            }
            object curItemRecord;
            // Only ids registered in m_ResponseBy9IDs resolve here.
            m_ResponseBy9IDs.TryGetValue(curId, out curItemRecord);
            ContentItemXML1 curContentItemXML = null;
            SubHeadingXML1 curSubHeadingXML = null;
            string curVersion = null;
            if (curItemRecord != null && curItemRecord.GetType() == typeof(ContentItemXML1))
            {
                curContentItemXML = curItemRecord as ContentItemXML1;
                curSubHeadingXML = FindSubHeading(curContentItemXML);
                curVersion = curContentItemXML.version;
            }
            else if (curItemRecord != null && curItemRecord.GetType() == typeof(SubHeadingXML1))
            {
                curSubHeadingXML = curItemRecord as SubHeadingXML1;
                curVersion = curSubHeadingXML.version;
            }
            else
            {
                return newContentItemXML;
            }
            if (curSubHeadingXML == null)
            {
                return newContentItemXML;
            }
            // The first question of the subheading receives the new item.
            QuestionXML1 curQuestionXML = curSubHeadingXML.items[0];
            int index = -1;
            if (curQuestionXML != null)
            {
                if (curContentItemXML != null)
                {
                    index = curQuestionXML.items.IndexOf(curContentItemXML);
                }
                else
                {
                    // A subheading anchor forces position 0 and insert-above.
                    index = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return newContentItemXML;
            }

            newContentItemXML = new ContentItemXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curQuestionXML.id,
                measureStatement = measurementStatment,
                whyStatement = whyStatement,
                sampleContent = sampleContent,
                version = curVersion,
                itemNumberLabel = contentIndex
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            responseEditorManager.CreateNewContent(ref m_Response, newContentItemXML, ref curQuestionXML, index, insertAboveId);
            // Map 9 is rebuilt so the new item can anchor later calls.
            CreateResponse9ByIDs();
            ResponseUpdated = true;
            // Drops cache 9.
            m_ResponseItems9 = null;

            return newContentItemXML;
        }

        /// <summary>
        /// Content-item creation against map 2, with the same flow as the other numbered variants.
        /// </summary>
        public ContentItemXML1 CreateResponseContentItem2(string contentIndex, string measurementStatment,
             string whyStatement, string sampleContent, string curId, bool insertAboveId = true)
        {
            ContentItemXML1 newContentItemXML = null;
            if (m_ResponseBy2IDs == null)
            {
                return newContentItemXML;
            }
            object curItemRecord;
            // Only m_ResponseBy2IDs is consulted; a miss ends in a null return.
            m_ResponseBy2IDs.TryGetValue(curId, out curItemRecord);
            ContentItemXML1 curContentItemXML = null;
            SubHeadingXML1 curSubHeadingXML = null;
            string curVersion = null;
            if (curItemRecord != null && curItemRecord.GetType() == typeof(ContentItemXML1))
            {
                curContentItemXML = curItemRecord as ContentItemXML1;
                curSubHeadingXML = FindSubHeading(curContentItemXML);
                curVersion = curContentItemXML.version;
            }
            else if (curItemRecord != null && curItemRecord.GetType() == typeof(SubHeadingXML1))
            {
                curSubHeadingXML = curItemRecord as SubHeadingXML1;
                curVersion = curSubHeadingXML.version;
            }
            else
            {
                return newContentItemXML;
            }
            if (curSubHeadingXML == null)
            {
                return newContentItemXML;
            }
            // Expects a first question in the resolved subheading.
            QuestionXML1 curQuestionXML = curSubHeadingXML.items[0];
            int index = -1;
            if (curQuestionXML != null)
            {
                if (curContentItemXML != null)
                {
                    index = curQuestionXML.items.IndexOf(curContentItemXML);
                }
                else
                {
                    // Forced position 0 with insert-above for a subheading anchor.
                    index = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return newContentItemXML;
            }

            // Fresh GUID, parent set to the question's id, version inherited from the anchor, and
            // contentIndex as the number label.
            newContentItemXML = new ContentItemXML1 { id = Guid.NewGuid().ToString(), parentID = curQuestionXML.id, measureStatement = measurementStatment, whyStatement = whyStatement, sampleContent = sampleContent, version = curVersion, itemNumberLabel = contentIndex };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            responseEditorManager.CreateNewContent(ref m_Response, newContentItemXML, ref curQuestionXML, index, insertAboveId);
            // Map 2 is rebuilt after the insert.
            CreateResponse2ByIDs();
            ResponseUpdated = true;
            // Drops cache 2.
            m_ResponseItems2 = null;
            return newContentItemXML;
        }

        /// <summary>
        /// Content-item creation against map 5, with the same flow as the other numbered variants.
        /// </summary>
        public ContentItemXML1 CreateResponseContentItem5(string contentIndex, string measurementStatment,
             string whyStatement, string sampleContent, string curId, bool insertAboveId = true)
        {
            ContentItemXML1 newContentItemXML = null;
            if (m_ResponseBy5IDs == null)
            {
                return newContentItemXML;
            }
            object curItemRecord;
            // Resolves the anchor in m_ResponseBy5IDs only.
            m_ResponseBy5IDs.TryGetValue(curId, out curItemRecord);
            ContentItemXML1 curContentItemXML = null;
            SubHeadingXML1 curSubHeadingXML = null;
            string curVersion = null;
            if (curItemRecord != null && curItemRecord.GetType() == typeof(ContentItemXML1))
            {
                curContentItemXML = curItemRecord as ContentItemXML1;
                curSubHeadingXML = FindSubHeading(curContentItemXML);
                curVersion = curContentItemXML.version;
            }
            else if (curItemRecord != null && curItemRecord.GetType() == typeof(SubHeadingXML1))
            {
                curSubHeadingXML = curItemRecord as SubHeadingXML1;
                curVersion = curSubHeadingXML.version;
            }
            else
            {
                return newContentItemXML;
            }
            if (curSubHeadingXML == null)
            {
                return newContentItemXML;
            }
            QuestionXML1 curQuestionXML = curSubHeadingXML.items[0];
            int index = -1;
            if (curQuestionXML != null)
            {
                if (curContentItemXML != null)
                {
                    // Anchor position in the first question's item list; -1 if the anchor is not
                    // there.
                    index = curQuestionXML.items.IndexOf(curContentItemXML);
                }
                else
                {
                    // A subheading anchor forces position 0 with insert-above set.
                    index = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return newContentItemXML;
            }

            newContentItemXML = new ContentItemXML1 { id = Guid.NewGuid().ToString(), parentID = curQuestionXML.id, measureStatement = measurementStatment, whyStatement = whyStatement, sampleContent = sampleContent, version = curVersion, itemNumberLabel = contentIndex };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            responseEditorManager.CreateNewContent(ref m_Response, newContentItemXML, ref curQuestionXML, index, insertAboveId);
            // Map 5 is refreshed so it includes the new id.
            CreateResponse5ByIDs();
            ResponseUpdated = true;
            // Drops cache 5.
            m_ResponseItems5 = null;
            return newContentItemXML;
        }

        /// <summary>
        /// Content-item creation against map 6, with the same flow as the other numbered variants.
        /// </summary>
        public ContentItemXML1 CreateResponseContentItem6(string contentIndex, string measurementStatment,
             string whyStatement, string sampleContent, string curId, bool insertAboveId = true)
        {
            ContentItemXML1 newContentItemXML = null;
            if (m_ResponseBy6IDs == null)
            {
                return newContentItemXML;
            }
            object curItemRecord;
            // Resolves the anchor in m_ResponseBy6IDs only.
            m_ResponseBy6IDs.TryGetValue(curId, out curItemRecord);
            ContentItemXML1 curContentItemXML = null;
            SubHeadingXML1 curSubHeadingXML = null;
            string curVersion = null;
            if (curItemRecord != null && curItemRecord.GetType() == typeof(ContentItemXML1))
            {
                curContentItemXML = curItemRecord as ContentItemXML1;
                curSubHeadingXML = FindSubHeading(curContentItemXML);
                curVersion = curContentItemXML.version;
            }
            else if (curItemRecord != null && curItemRecord.GetType() == typeof(SubHeadingXML1))
            {
                curSubHeadingXML = curItemRecord as SubHeadingXML1;
                curVersion = curSubHeadingXML.version;
            }
            else
            {
                return newContentItemXML;
            }
            if (curSubHeadingXML == null)
            {
                return newContentItemXML;
            }
            QuestionXML1 curQuestionXML = curSubHeadingXML.items[0];
            int index = -1;
            if (curQuestionXML != null)
            {
                if (curContentItemXML != null)
                {
                    // Anchor position in the first question's item list; -1 if the anchor is not
                    // there.
                    index = curQuestionXML.items.IndexOf(curContentItemXML);
                }
                else
                {
                    // A subheading anchor forces position 0 with insert-above set.
                    index = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return newContentItemXML;
            }

            newContentItemXML = new ContentItemXML1 { id = Guid.NewGuid().ToString(), parentID = curQuestionXML.id, measureStatement = measurementStatment, whyStatement = whyStatement, sampleContent = sampleContent, version = curVersion, itemNumberLabel = contentIndex };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            responseEditorManager.CreateNewContent(ref m_Response, newContentItemXML, ref curQuestionXML, index, insertAboveId);
            // Map 6 is rebuilt after the insert.
            CreateResponse6ByIDs();
            ResponseUpdated = true;
            // Drops cache 6.
            m_ResponseItems6 = null;
            return newContentItemXML;
        }

        /// <summary>
        /// Adds a heading beside the heading whose id is curId, in m_Response.items. Only a heading
        /// can anchor: an id resolving to any other node type yields null.
        /// </summary>
        public HeadingXML CreateResponseHeading(string headerText, string curId, bool insertAboveId = true)
        {
            HeadingXML newHeadingXML = null;
            if (m_ResponseByIDs == null)
            {
                return newHeadingXML;
            }
            object curItemRecord;
            m_ResponseByIDs.TryGetValue(curId, out curItemRecord);
            // Rejects a record that exists but is not exactly a HeadingXML. A null record passes
            // this test and is caught by the null check after the cast.
            if (curItemRecord != null && curItemRecord.GetType() != typeof(HeadingXML))
            {
                return newHeadingXML;
            }
            // Casting a null reference gives null rather than throwing, which the following check
            // relies on.
            HeadingXML curHeadingXML = (HeadingXML)curItemRecord;
            // The anchor heading must have a first child; a heading whose first entry is null is
            // refused.
            if (curHeadingXML == null || curHeadingXML.items[0] == null)
            {
                return newHeadingXML;
            }
            int index = -1;
            if (m_Response != null)
            {
                // Position of the anchor among the response's top-level headings; for example, the
                // second heading gives index 1, and an absent one gives -1.
                index = m_Response.items.IndexOf(curHeadingXML);
            }
            else
            {
                return newHeadingXML;
            }

            // parentID is the anchor heading's id, and the version is copied from the anchor. The
            // new heading starts without child items.
            newHeadingXML = new HeadingXML
            {
                id = Guid.NewGuid().ToString(),
                parentID = curHeadingXML.id,
                label = headerText,
                version = curHeadingXML.version
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // The editor inserts the heading into m_Response at the computed index, above or below
            // according to the flag.
            responseEditorManager.CreateNewHeading(ref m_Response, newHeadingXML, index, insertAboveId);
            // Rebuilds the plain id map so the new heading can serve as an anchor for later
            // subheadings.
            CreateResponseByIDs();
            ResponseUpdated = true;
            // Drops the plain cached item list.
            m_ResponseItems = null;
            return newHeadingXML;
        }

        /// <summary>
        /// Heading creation against map 1. The anchor's position is taken from m_Response.items3,
        /// the new heading goes through CreateNewHeading1, and the method sets Response1Updated
        /// rather than ResponseUpdated.
        /// </summary>
        public HeadingXML1 CreateResponseHeading1(string headerText, string curId, bool insertAboveId = true)
        {
            HeadingXML1 newHeadingXML = null;
            if (m_ResponseBy1IDs == null)
            {
                return newHeadingXML;
            }
            object curItemRecord;
            m_ResponseBy1IDs.TryGetValue(curId, out curItemRecord);
            // Any record other than an exact HeadingXML1 is refused; a null record is caught after
            // the cast.
            if (curItemRecord != null && curItemRecord.GetType() != typeof(HeadingXML1))
            {
                return newHeadingXML;
            }
            HeadingXML1 curHeadingXML = (HeadingXML1)curItemRecord;
            // Unknown ids and headings whose first child is null both end here.
            if (curHeadingXML == null || curHeadingXML.items[0] == null)
            {
                return newHeadingXML;
            }
            int index = -1;
            if (m_Response != null)
            {
                // The position comes from the items3 list, so the index is relative to that list.
                index = m_Response.items3.IndexOf(curHeadingXML);
            }
            else
            {
                return newHeadingXML;
            }

            // New heading with its own GUID, parented to the anchor heading and sharing its
            // version.
            newHeadingXML = new HeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curHeadingXML.id,
                label = headerText,
                version = curHeadingXML.version
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            responseEditorManager.CreateNewHeading1(ref m_Response, newHeadingXML, index, insertAboveId);
            CreateResponse1ByIDs();
            // The only creator in this set that sets Response1Updated.
            Response1Updated = true;
            // Drops cache 1.
            m_ResponseItems1 = null;
            return newHeadingXML;
        }

        /// <summary>
        /// Heading creation against map 3, with positions read from m_Response.items1. Unlike the
        /// other heading creators it also stores the caller's iid on the new heading, defaulting to
        /// an empty string.
        /// </summary>
        public HeadingXML1 CreateResponseHeading3(string headerText, string curId, bool insertAboveId = true, string iid = "")
        {
            HeadingXML1 newHeadingXML = null;
            if (m_ResponseBy3IDs == null)
            {
                return newHeadingXML;
            }
            object curItemRecord;
            m_ResponseBy3IDs.TryGetValue(curId, out curItemRecord);
            // Non-heading records are refused; a null record falls to the check after the cast.
            if (curItemRecord != null && curItemRecord.GetType() != typeof(HeadingXML1))
            {
                return newHeadingXML;
            }
            HeadingXML1 curHeadingXML = (HeadingXML1)curItemRecord;
            // Requires a resolved heading with a non-null first child.
            if (curHeadingXML == null || curHeadingXML.items[0] == null)
            {
                return newHeadingXML;
            }
            int index = -1;
            if (m_Response != null)
            {
                // Index relative to m_Response.items1; -1 when the anchor is not in that list.
                index = m_Response.items1.IndexOf(curHeadingXML);
            }
            else
            {
                return newHeadingXML;
            }
            // iid is the only field that differs from the other heading creators.
            newHeadingXML = new HeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curHeadingXML.id,
                iid = iid,
                label = headerText,
                version = curHeadingXML.version
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // CreateNewHeading3 performs the insertion into m_Response.
            responseEditorManager.CreateNewHeading3(ref m_Response, newHeadingXML, index, insertAboveId);
            CreateResponse3ByIDs();
            ResponseUpdated = true;
            // Drops cache 3 after the insert.
            m_ResponseItems3 = null;
            return newHeadingXML;
        }

        /// <summary>
        /// Heading creation against map 4, with positions read from m_Response.items2 and insertion
        /// done by CreateNewHeading4.
        /// </summary>
        public HeadingXML1 CreateResponseHeading4(string headerText, string curId, bool insertAboveId = true)
        {
            HeadingXML1 newHeadingXML = null;
            if (m_ResponseBy4IDs == null)
            {
                return newHeadingXML;
            }
            object curItemRecord;
            m_ResponseBy4IDs.TryGetValue(curId, out curItemRecord);
            // Non-heading anchors are refused.
            if (curItemRecord != null && curItemRecord.GetType() != typeof(HeadingXML1))
            {
                return newHeadingXML;
            }
            HeadingXML1 curHeadingXML = (HeadingXML1)curItemRecord;
            if (curHeadingXML == null || curHeadingXML.items[0] == null)
            {
                // Requires a resolved heading with a non-null first child.
                return newHeadingXML;
            }
            int index = -1;
            if (m_Response != null)
            {
                // The index is relative to m_Response.items2.
                index = m_Response.items2.IndexOf(curHeadingXML);
            }
            else
            {
                return newHeadingXML;
            }

            newHeadingXML = new HeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curHeadingXML.id,
                label = headerText,
                version = curHeadingXML.version
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // CreateNewHeading4 performs the insertion.
            responseEditorManager.CreateNewHeading4(ref m_Response, newHeadingXML, index, insertAboveId);
            // Map 4 is rebuilt to include the new heading's id.
            CreateResponse4ByIDs();
            ResponseUpdated = true;
            // Drops cache 4.
            m_ResponseItems4 = null;
            return newHeadingXML;
        }

        /// <summary>
        /// Heading creation against map 5, with positions read from m_Response.items5 and insertion
        /// done by CreateNewHeading5.
        /// </summary>
        public HeadingXML1 CreateResponseHeading5(string headerText, string curId, bool insertAboveId = true)
        {
            HeadingXML1 newHeadingXML = null;
            if (m_ResponseBy5IDs == null)
            {
                return newHeadingXML;
            }
            object curItemRecord;
            m_ResponseBy5IDs.TryGetValue(curId, out curItemRecord);
            // Non-heading anchors are refused.
            if (curItemRecord != null && curItemRecord.GetType() != typeof(HeadingXML1))
            {
                return newHeadingXML;
            }
            HeadingXML1 curHeadingXML = (HeadingXML1)curItemRecord;
            if (curHeadingXML == null || curHeadingXML.items[0] == null)
            {
                // Requires a resolved heading with a non-null first child.
                return newHeadingXML;
            }
            int index = -1;
            if (m_Response != null)
            {
                // The index is relative to m_Response.items5.
                index = m_Response.items5.IndexOf(curHeadingXML);
            }
            else
            {
                return newHeadingXML;
            }

            newHeadingXML = new HeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curHeadingXML.id,
                label = headerText,
                version = curHeadingXML.version
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // CreateNewHeading5 performs the insertion.
            responseEditorManager.CreateNewHeading5(ref m_Response, newHeadingXML, index, insertAboveId);
            // Map 5 is rebuilt to include the new heading's id.
            CreateResponse5ByIDs();
            ResponseUpdated = true;
            // Drops cache 5.
            m_ResponseItems5 = null;
            return newHeadingXML;
        }

        /// <summary>
        /// Heading creation against map 2, with positions read from m_Response.items2 and insertion
        /// done by CreateNewHeading2.
        /// </summary>
        public HeadingXML1 CreateResponseHeading2(string headerText, string curId, bool insertAboveId = true)
        {
            HeadingXML1 newHeadingXML = null;
            if (m_ResponseBy2IDs == null)
            {
                return newHeadingXML;
            }
            object curItemRecord;
            m_ResponseBy2IDs.TryGetValue(curId, out curItemRecord);
            // Non-heading anchors are refused.
            if (curItemRecord != null && curItemRecord.GetType() != typeof(HeadingXML1))
            {
                return newHeadingXML;
            }
            HeadingXML1 curHeadingXML = (HeadingXML1)curItemRecord;
            if (curHeadingXML == null || curHeadingXML.items[0] == null)
            {
                // Requires a resolved heading with a non-null first child.
                return newHeadingXML;
            }
            int index = -1;
            if (m_Response != null)
            {
                // The index is relative to m_Response.items2.
                index = m_Response.items2.IndexOf(curHeadingXML);
            }
            else
            {
                return newHeadingXML;
            }

            newHeadingXML = new HeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curHeadingXML.id,
                label = headerText,
                version = curHeadingXML.version
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // CreateNewHeading2 performs the insertion.
            responseEditorManager.CreateNewHeading2(ref m_Response, newHeadingXML, index, insertAboveId);
            // Map 2 is rebuilt to include the new heading's id.
            CreateResponse2ByIDs();
            ResponseUpdated = true;
            // Drops cache 2.
            m_ResponseItems2 = null;
            return newHeadingXML;
        }

        /// <summary>
        /// Heading creation against map 6, with positions read from m_Response.items6 and insertion
        /// done by CreateNewHeading6.
        /// </summary>
        public HeadingXML1 CreateResponseHeading6(string headerText, string curId, bool insertAboveId = true)
        {
            HeadingXML1 newHeadingXML = null;
            if (m_ResponseBy6IDs == null)
            {
                return newHeadingXML;
            }
            object curItemRecord;
            m_ResponseBy6IDs.TryGetValue(curId, out curItemRecord);
            // Non-heading anchors are refused.
            if (curItemRecord != null && curItemRecord.GetType() != typeof(HeadingXML1))
            {
                return newHeadingXML;
            }
            HeadingXML1 curHeadingXML = (HeadingXML1)curItemRecord;
            if (curHeadingXML == null || curHeadingXML.items[0] == null)
            {
                // Requires a resolved heading with a non-null first child.
                return newHeadingXML;
            }
            int index = -1;
            if (m_Response != null)
            {
                // The index is relative to m_Response.items6.
                index = m_Response.items6.IndexOf(curHeadingXML);
            }
            else
            {
                return newHeadingXML;
            }

            newHeadingXML = new HeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curHeadingXML.id,
                label = headerText,
                version = curHeadingXML.version
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // CreateNewHeading6 performs the insertion.
            responseEditorManager.CreateNewHeading6(ref m_Response, newHeadingXML, index, insertAboveId);
            // Map 6 is rebuilt to include the new heading's id.
            CreateResponse6ByIDs();
            ResponseUpdated = true;
            // Drops cache 6.
            m_ResponseItems6 = null;
            return newHeadingXML;
        }

        /// <summary>
        /// Heading creation against map 9, with positions read from m_Response.items9 and insertion
        /// done by CreateNewHeading9.
        /// </summary>
        public HeadingXML1 CreateResponseHeading9(string headerText, string curId, bool insertAboveId = true)
        {
            HeadingXML1 newHeadingXML = null;
            if (m_ResponseBy9IDs == null)
            {
                return newHeadingXML;
            }
            object curItemRecord;
            m_ResponseBy9IDs.TryGetValue(curId, out curItemRecord);
            // Non-heading anchors are refused.
            if (curItemRecord != null && curItemRecord.GetType() != typeof(HeadingXML1))
            {
                return newHeadingXML;
            }
            HeadingXML1 curHeadingXML = (HeadingXML1)curItemRecord;
            if (curHeadingXML == null || curHeadingXML.items[0] == null)
            {
                // Requires a resolved heading with a non-null first child.
                return newHeadingXML;
            }
            int index = -1;
            if (m_Response != null)
            {
                // The index is relative to m_Response.items9.
                index = m_Response.items9.IndexOf(curHeadingXML);
            }
            else
            {
                return newHeadingXML;
            }

            newHeadingXML = new HeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curHeadingXML.id,
                label = headerText,
                version = curHeadingXML.version
            };
            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // CreateNewHeading9 performs the insertion.
            responseEditorManager.CreateNewHeading9(ref m_Response, newHeadingXML, index, insertAboveId);
            // Map 9 is rebuilt to include the new heading's id.
            CreateResponse9ByIDs();
            ResponseUpdated = true;
            // Drops cache 9.
            m_ResponseItems9 = null;
            return newHeadingXML;
        }

        /// <summary>
        /// Adds a subheading, together with one new question, beside the subheading whose id is
        /// curId or at the top of the heading whose id is curId. Works on the plain types through
        /// m_ResponseByIDs. The returned subheading already contains its question.
        /// </summary>
        public SubHeadingXML CreateResponseSubHeading(string subIndex, string subHeaderText, string description, string explanation, string curId, bool insertAboveId = true)
        {
            SubHeadingXML newSubHeadingXML = null;
            QuestionXML newQuestionXML = null;
            if (m_ResponseByIDs == null)
            {
                return newSubHeadingXML;
            }
            object curItemRecord;
            m_ResponseByIDs.TryGetValue(curId, out curItemRecord);
            SubHeadingXML curSubHeadingXML = null;
            QuestionXML curQuestionXML = null;
            HeadingXML curHeadingXML = null;
            string curVersion1 = null;
            string curVersion2 = null;
            // Subheading anchor: its first question supplies the question version, and FindHeading
            // locates the parent heading that will receive the new node. The first question must
            // be non-null here, since its version is read directly.
            if (curItemRecord != null && curItemRecord.GetType() == typeof(SubHeadingXML))
            {
                curSubHeadingXML = curItemRecord as SubHeadingXML;
                curQuestionXML = curSubHeadingXML.items[0];
                curHeadingXML = FindHeading(curSubHeadingXML);
                curVersion1 = curSubHeadingXML.version;
                curVersion2 = curQuestionXML.version;
            }
            else if (curItemRecord != null && curItemRecord.GetType() == typeof(HeadingXML))
            {
                // Heading anchor: the heading's own version is used for both the new subheading
                // and its question.
                curHeadingXML = curItemRecord as HeadingXML;
                curVersion1 = curHeadingXML.version;
                curVersion2 = curHeadingXML.version;
            }
            else
            {
                // Unknown ids and content-item or question ids end here.
                return newSubHeadingXML;
            }
            int index = -1;
            if (curHeadingXML != null)
            {
                if (curSubHeadingXML != null)
                {
                    // Anchor position among the heading's subheadings; for example, the third
                    // subheading gives 2.
                    index = curHeadingXML.items.IndexOf(curSubHeadingXML);
                }
                else
                {
                    // A heading anchor forces position 0 with insert-above, overriding the
                    // caller's flag.
                    index = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                // Reached when FindHeading could not find a parent for the anchor subheading.
                return newSubHeadingXML;
            }

            // subIndex labels both the subheading and its question, so the two share one index
            // string.
            newSubHeadingXML = new SubHeadingXML
            {
                id = Guid.NewGuid().ToString(),
                parentID = curHeadingXML.id,
                label = subHeaderText,
                version = curVersion1,
                index = subIndex
            };
            // Created after the subheading because its parentID is the subheading's freshly
            // generated id.
            newQuestionXML = new QuestionXML
            {
                id = Guid.NewGuid().ToString(),
                parentID = newSubHeadingXML.id,
                label = description,
                explanation = explanation,
                version = curVersion2,
                index = subIndex
            };
            // Gives the subheading exactly one question, matching the first-question shape that
            // CreateResponseContentItem reads through items[0].
            newSubHeadingXML.items = new List<QuestionXML>();
            newSubHeadingXML.items.Add(newQuestionXML);

            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // The editor places the subheading under curHeadingXML in m_Response at the computed
            // position.
            responseEditorManager.CreateNewSubHeading(ref m_Response, newSubHeadingXML, ref curHeadingXML, index, insertAboveId);

            // Rebuilds the plain map so both new ids, for the subheading and the question, can be
            // resolved.
            CreateResponseByIDs();
            ResponseUpdated = true;
            // Drops the plain cached item list.
            m_ResponseItems = null;

            return newSubHeadingXML;
        }

        /// <summary>
        /// The 1-typed form of CreateResponseSubHeading, reading and rebuilding m_ResponseBy1IDs
        /// and clearing cache 1.
        /// </summary>
        public SubHeadingXML1 CreateResponseSubHeading1(string subIndex, string subHeaderText, string description, string explanation, string curId, bool insertAboveId = true)
        {
            SubHeadingXML1 newSubHeadingXML = null;
            QuestionXML1 newQuestionXML = null;
            if (m_ResponseBy1IDs == null)
            {
                return newSubHeadingXML;
            }
            object curItemRecord;
            m_ResponseBy1IDs.TryGetValue(curId, out curItemRecord);
            SubHeadingXML1 curSubHeadingXML = null;
            QuestionXML1 curQuestionXML = null;
            HeadingXML1 curHeadingXML = null;
            string curVersion1 = null;
            string curVersion2 = null;
            if (curItemRecord != null && curItemRecord.GetType() == typeof(SubHeadingXML1))
            {
                curSubHeadingXML = curItemRecord as SubHeadingXML1;
                // A subheading anchor needs a non-null first question, since its version is read
                // next.
                curQuestionXML = curSubHeadingXML.items[0];
                curHeadingXML = FindHeading(curSubHeadingXML);
                curVersion1 = curSubHeadingXML.version;
                curVersion2 = curQuestionXML.version;
            }
            else if (curItemRecord != null && curItemRecord.GetType() == typeof(HeadingXML1))
            {
                // A heading anchor supplies both versions.
                curHeadingXML = curItemRecord as HeadingXML1;
                curVersion1 = curHeadingXML.version;
                curVersion2 = curHeadingXML.version;
            }
            else
            {
                return newSubHeadingXML;
            }
            int index = -1;
            if (curHeadingXML != null)
            {
                if (curSubHeadingXML != null)
                {
                    index = curHeadingXML.items.IndexOf(curSubHeadingXML);
                }
                else
                {
                    // A heading anchor forces position 0 with insert-above.
                    index = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return newSubHeadingXML;
            }

            // The new subheading is parented to the heading and labelled with subIndex.
            newSubHeadingXML = new SubHeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = curHeadingXML.id,
                label = subHeaderText,
                version = curVersion1,
                index = subIndex
            };
            // The question's parentID links it to the new subheading's GUID, and it carries the
            // same subIndex.
            newQuestionXML = new QuestionXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = newSubHeadingXML.id,
                label = description,
                explanation = explanation,
                version = curVersion2,
                index = subIndex
            };
            // A single-question list gives the shape that CreateResponseContentItem1 and the other
            // numbered content-item creators expect.
            newSubHeadingXML.items = new List<QuestionXML1>();
            newSubHeadingXML.items.Add(newQuestionXML);

            ResponseEditorManager responseEditorManager = ResponseEditorManager.Instance;
            // The same CreateNewSubHeading name as the plain method, called here with the 1-typed
            // nodes.
            responseEditorManager.CreateNewSubHeading(ref m_Response, newSubHeadingXML, ref curHeadingXML, index, insertAboveId);
            // Map 1 is rebuilt so the new subheading and question ids resolve.
            CreateResponse1ByIDs();
            ResponseUpdated = true;
            // Drops cache 1.
            m_ResponseItems1 = null;

            return newSubHeadingXML;
        }
    }
}
