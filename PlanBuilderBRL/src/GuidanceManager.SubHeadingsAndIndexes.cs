/*
 * Edits the in-memory response held by GuidanceManager. It inserts new subheadings into numbered
 * sections, starts a fresh response from a guidance file, attaches checklists, checks for
 * duplicate names, deletes headings by rule and builds label lists for other screens. Each
 * numbered section keeps a SortedDictionary from item id to its heading, subheading, question or
 * content-item object, and the CreateResponseNByIDs methods rebuild these maps from the lists on
 * m_Response. Every edit here rebuilds the affected map, sets ResponseUpdated and nulls the
 * matching m_ResponseItemsN cache, so lookups by id only see items added before the last rebuild.
 * Map numbers and list numbers don't pair: map 1 comes from items3, map 2 from items4, map 3 from
 * items1, map 4 from items2 and map 5 from items5.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using PlanBuilderDAL;

namespace PlanBuilderBRL
{
    public partial class GuidanceManager
    {
      /// <summary>
      /// Inserts a new subheading holding one new question into the section indexed by
      /// m_ResponseBy3IDs, placed relative to the item whose id is curId, and returns it. If curId
      /// names a subheading, the new one goes beside it in the same heading. If it names a heading,
      /// the new one goes at that heading's start. Returns null when the map hasn't been built,
      /// curId isn't a key, the key holds another type, or no parent heading is found. subIndex
      /// becomes the index of both new objects.
      /// </summary>
      public SubHeadingXML1 CreateResponseSubHeading3(
           string subIndex,
           string subHeaderText, string description, string explanation, string curId, bool insertAboveId = true)
        {

            SubHeadingXML1 sh   = null;
            QuestionXML1   q     = null;

            // The map is filled by CreateResponse3ByIDs, and until that has run there is nothing
            // to look curId up in, so nothing is inserted.
            if (m_ResponseBy3IDs == null)
            {
                return sh;
            }

            object o;

            // An unknown id leaves o null, which falls through to the early return below. A null
            // curId makes the SortedDictionary throw ArgumentNullException.
            m_ResponseBy3IDs.TryGetValue(curId, out o);

            SubHeadingXML1 shc = null;
            QuestionXML1 qc   = null;
            HeadingXML1  h      = null;

            string headingVersion = null;
            string subheadingVersion = null;

            // The exact GetType test means an object of a derived type in the map matches neither
            // branch, and the method returns null.
            if (o != null && o.GetType() == typeof(SubHeadingXML1))
            {
                shc = o as SubHeadingXML1;
                // Reads the chosen subheading's first question, so that subheading must hold at
                // least one question, or this indexing throws. The question's version goes to the
                // new question and the subheading's version to the new subheading. For example, a
                // subheading at "2" whose first question is at "1" yields a new subheading at "2"
                // holding a question at "1".
                qc  = shc.items[0];
                // FindHeading3 supplies the heading that contains the chosen subheading. A null
                // result leads to the return further down.
                h   = FindHeading3(shc);
                subheadingVersion = shc.version;
                headingVersion    = qc.version;
            }
            else if (o != null && o.GetType() == typeof(HeadingXML1))
            {
                // When a heading is chosen, both new objects take the heading's version.
                h = o as HeadingXML1;
                subheadingVersion = h.version;
                headingVersion    = h.version;
            }
            else
            {
                return sh;
            }

            int curIndex = -1;

            if (h != null)
            {
                if (shc != null)
                {
                    // IndexOf gives the chosen subheading's position in its heading. It returns -1
                    // if that heading doesn't list the subheading, and the -1 is passed on
                    // unchanged.
                    curIndex = h.items.IndexOf(shc);
                }
                else
                {
                    // A heading id has no position among subheadings, so index 0 is used and
                    // insertAboveId is forced to true, overriding the caller's value.
                    curIndex      = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return sh;
            }

            // Fresh GUID strings keep the new ids apart from existing keys. This matters because
            // the map rebuild below uses Add, which throws on a repeated id. parentID ties the
            // subheading to the heading found above.
            sh = new SubHeadingXML1
            {
                id       = Guid.NewGuid().ToString(),
                parentID = h.id,
                label    = subHeaderText,
                version  = subheadingVersion,
                index = subIndex
            };

            // The question's parentID is the new subheading's id, so the subheading has to be
            // built first.
            q =
                new QuestionXML1
                {
                    id          = Guid.NewGuid().ToString(),
                    parentID    = sh.id,
                    label       = description,
                    explanation = explanation,
                    version     = headingVersion,
                    index       = subIndex
                };

            sh.items = new List<QuestionXML1>();

            sh.items.Add(q);

            var rem = ResponseEditorManager.Instance;

            // ResponseEditorManager performs the actual insert using the position worked out
            // above. m_Response and the heading are passed by ref, so the call may replace either
            // reference.
            rem.CreateNewSubHeading(ref m_Response, sh, ref h, curIndex, insertAboveId);



            // Rebuilding after the insert makes the new subheading and question findable by id for
            // the next call. The rebuild clears the map and refills it from m_Response.items1.
            this.CreateResponse3ByIDs();


            ResponseUpdated = true;

            // Drops the cached section-3 item list, which still describes the response as it was
            // before the insert.
            m_ResponseItems3 = null;

            // On success the caller gets the new subheading, whose single question is sh.items[0].
            return sh;
        }

        /// <summary>
        /// Follows the same steps as CreateResponseSubHeading3 for section 4. curId is looked up in
        /// m_ResponseBy4IDs and the parent heading comes from FindHeading4. Afterwards
        /// CreateResponse4ByIDs rebuilds the map from m_Response.items2 and m_ResponseItems4 is
        /// cleared. Returns null on the same conditions: no map, unknown id, wrong type or no
        /// heading.
        /// </summary>
        public SubHeadingXML1 CreateResponseSubHeading4(
           string subIndex,
           string subHeaderText, string description, string explanation, string curId, bool insertAboveId = true)
        {

            SubHeadingXML1 sh = null;
            QuestionXML1 q = null;

            if (m_ResponseBy4IDs == null)
            {
                return sh;
            }

            object o;

            // An id missing from the section-4 map leaves o null and ends in a null return.
            m_ResponseBy4IDs.TryGetValue(curId, out o);

            SubHeadingXML1 shc = null;
            QuestionXML1 qc = null;
            HeadingXML1 h = null;

            string headingVersion = null;
            string subheadingVersion = null;

            if (o != null && o.GetType() == typeof(SubHeadingXML1))
            {
                shc = o as SubHeadingXML1;
                // The chosen subheading must hold at least one question for this read to succeed.
                qc = shc.items[0];
                h = FindHeading4(shc);
                subheadingVersion = shc.version;
                headingVersion = qc.version;
            }
            else if (o != null && o.GetType() == typeof(HeadingXML1))
            {
                h = o as HeadingXML1;
                subheadingVersion = h.version;
                headingVersion = h.version;
            }
            else
            {
                return sh;
            }

            int curIndex = -1;

            if (h != null)
            {
                if (shc != null)
                {
                    // IndexOf yields -1 when FindHeading4's heading doesn't list the subheading,
                    // and that value is still passed to the insert.
                    curIndex = h.items.IndexOf(shc);
                }
                else
                {
                    // A heading target always inserts at index 0, above, whatever the caller
                    // passed.
                    curIndex = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return sh;
            }

            sh = new SubHeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = h.id,
                label = subHeaderText,
                version = subheadingVersion,
                index = subIndex
            };

            q =
                new QuestionXML1
                {
                    id = Guid.NewGuid().ToString(),
                    parentID = sh.id,
                    label = description,
                    explanation = explanation,
                    version = headingVersion,
                    index = subIndex
                };

            sh.items = new List<QuestionXML1>();

            sh.items.Add(q);

            var rem = ResponseEditorManager.Instance;

            // The insert uses the same position rules as in section 3, with the section-4 heading
            // passed by ref.
            rem.CreateNewSubHeading(ref m_Response, sh, ref h, curIndex, insertAboveId);



            // Rebuilding map 4 from items2 lets the next call find the new subheading's id.
            this.CreateResponse4ByIDs();


            ResponseUpdated = true;

            m_ResponseItems4 = null;

            return sh;
        }

        /// <summary>
        /// Follows the same steps as CreateResponseSubHeading3 for section 9, using
        /// m_ResponseBy9IDs, FindHeading9 and CreateResponse9ByIDs, and clears m_ResponseItems9
        /// afterwards. It returns null without changing anything when the id can't be resolved to a
        /// subheading or heading with a parent heading.
        /// </summary>
        public SubHeadingXML1 CreateResponseSubHeading9(
          string subIndex,
          string subHeaderText, string description, string explanation, string curId, bool insertAboveId = true)
        {

            SubHeadingXML1 sh = null;
            QuestionXML1 q = null;

            if (m_ResponseBy9IDs == null)
            {
                return sh;
            }

            object o;

            // A null o from an unknown id leads to the final else and a null return.
            m_ResponseBy9IDs.TryGetValue(curId, out o);

            SubHeadingXML1 shc = null;
            QuestionXML1 qc = null;
            HeadingXML1 h = null;

            string headingVersion = null;
            string subheadingVersion = null;

            if (o != null && o.GetType() == typeof(SubHeadingXML1))
            {
                shc = o as SubHeadingXML1;
                // Requires at least one question under the chosen subheading, since its version is
                // copied to the new question.
                qc = shc.items[0];
                h = FindHeading9(shc);
                subheadingVersion = shc.version;
                headingVersion = qc.version;
            }
            else if (o != null && o.GetType() == typeof(HeadingXML1))
            {
                h = o as HeadingXML1;
                subheadingVersion = h.version;
                headingVersion = h.version;
            }
            else
            {
                return sh;
            }

            int curIndex = -1;

            if (h != null)
            {
                if (shc != null)
                {
                    curIndex = h.items.IndexOf(shc);
                }
                else
                {
                    // A heading target forces index 0 and insertAboveId true.
                    curIndex = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return sh;
            }

            sh = new SubHeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = h.id,
                label = subHeaderText,
                version = subheadingVersion,
                index = subIndex
            };

            q =
                new QuestionXML1
                {
                    id = Guid.NewGuid().ToString(),
                    parentID = sh.id,
                    label = description,
                    explanation = explanation,
                    version = headingVersion,
                    index = subIndex
                };

            sh.items = new List<QuestionXML1>();

            sh.items.Add(q);

            var rem = ResponseEditorManager.Instance;

            // The insert happens before the map rebuild so the rebuild sees the new objects in
            // m_Response.
            rem.CreateNewSubHeading(ref m_Response, sh, ref h, curIndex, insertAboveId);



            this.CreateResponse9ByIDs();


            // The response is flagged as changed only after a successful insert; the early returns
            // leave the flag alone.
            ResponseUpdated = true;

            m_ResponseItems9 = null;

            return sh;
        }

        /// <summary>
        /// Follows the same steps as CreateResponseSubHeading3 for section 5. The target is looked
        /// up in m_ResponseBy5IDs, which is built from m_Response.items5, and the parent comes from
        /// FindHeading5. On success the map is rebuilt and m_ResponseItems5 cleared.
        /// </summary>
        public SubHeadingXML1 CreateResponseSubHeading5(
                  string subIndex,
                  string subHeaderText, string description, string explanation, string curId, bool insertAboveId = true)
        {

            SubHeadingXML1 sh = null;
            QuestionXML1 q = null;

            if (m_ResponseBy5IDs == null)
            {
                return sh;
            }

            object o;

            m_ResponseBy5IDs.TryGetValue(curId, out o);

            SubHeadingXML1 shc = null;
            QuestionXML1 qc = null;
            HeadingXML1 h = null;

            string headingVersion = null;
            string subheadingVersion = null;

            if (o != null && o.GetType() == typeof(SubHeadingXML1))
            {
                shc = o as SubHeadingXML1;
                // Reading items[0] needs a non-empty question list on the chosen subheading.
                qc = shc.items[0];
                h = FindHeading5(shc);
                subheadingVersion = shc.version;
                headingVersion = qc.version;
            }
            else if (o != null && o.GetType() == typeof(HeadingXML1))
            {
                h = o as HeadingXML1;
                subheadingVersion = h.version;
                headingVersion = h.version;
            }
            else
            {
                return sh;
            }

            int curIndex = -1;

            if (h != null)
            {
                if (shc != null)
                {
                    curIndex = h.items.IndexOf(shc);
                }
                else
                {
                    // A heading id inserts at the top with insertAboveId forced true.
                    curIndex = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return sh;
            }

            sh = new SubHeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = h.id,
                label = subHeaderText,
                version = subheadingVersion,
                index = subIndex
            };

            q =
                new QuestionXML1
                {
                    id = Guid.NewGuid().ToString(),
                    parentID = sh.id,
                    label = description,
                    explanation = explanation,
                    version = headingVersion,
                    index = subIndex
                };

            sh.items = new List<QuestionXML1>();

            sh.items.Add(q);

            var rem = ResponseEditorManager.Instance;

            rem.CreateNewSubHeading(ref m_Response, sh, ref h, curIndex, insertAboveId);



            // The rebuild refills map 5 from items5, including the new ids.
            this.CreateResponse5ByIDs();


            ResponseUpdated = true;

            m_ResponseItems5 = null;

            return sh;
        }

        /// <summary>
        /// Follows the same steps as CreateResponseSubHeading3 for section 2. The target comes from
        /// m_ResponseBy2IDs, which is built from m_Response.items4, and the parent from
        /// FindHeading2. On success the map is rebuilt and m_ResponseItems2 cleared.
        /// </summary>
        public SubHeadingXML1 CreateResponseSubHeading2(
                 string subIndex,
                 string subHeaderText, string description, string explanation, string curId, bool insertAboveId = true)
        {

            SubHeadingXML1 sh = null;
            QuestionXML1 q = null;

            if (m_ResponseBy2IDs == null)
            {
                return sh;
            }

            object o;

            m_ResponseBy2IDs.TryGetValue(curId, out o);

            SubHeadingXML1 shc = null;
            QuestionXML1 qc = null;
            HeadingXML1 h = null;

            string headingVersion = null;
            string subheadingVersion = null;

            if (o != null && o.GetType() == typeof(SubHeadingXML1))
            {
                shc = o as SubHeadingXML1;
                // The chosen subheading must hold a question, whose version the new question
                // copies.
                qc = shc.items[0];
                h = FindHeading2(shc);
                subheadingVersion = shc.version;
                headingVersion = qc.version;
            }
            else if (o != null && o.GetType() == typeof(HeadingXML1))
            {
                h = o as HeadingXML1;
                subheadingVersion = h.version;
                headingVersion = h.version;
            }
            else
            {
                return sh;
            }

            int curIndex = -1;

            if (h != null)
            {
                if (shc != null)
                {
                    curIndex = h.items.IndexOf(shc);
                }
                else
                {
                    // A heading id inserts at index 0 with insertAboveId forced true.
                    curIndex = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return sh;
            }

            sh = new SubHeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = h.id,
                label = subHeaderText,
                version = subheadingVersion,
                index = subIndex
            };

            q =
                new QuestionXML1
                {
                    id = Guid.NewGuid().ToString(),
                    parentID = sh.id,
                    label = description,
                    explanation = explanation,
                    version = headingVersion,
                    index = subIndex
                };

            sh.items = new List<QuestionXML1>();

            sh.items.Add(q);

            var rem = ResponseEditorManager.Instance;

            rem.CreateNewSubHeading(ref m_Response, sh, ref h, curIndex, insertAboveId);



            // The map is rebuilt from items4 so the new subheading can be targeted by a later
            // call.
            this.CreateResponse2ByIDs();


            ResponseUpdated = true;

            m_ResponseItems2 = null;

            return sh;
        }

        /// <summary>
        /// Follows the same steps as CreateResponseSubHeading3 for section 6, using
        /// m_ResponseBy6IDs, FindHeading6 and CreateResponse6ByIDs, and clears m_ResponseItems6
        /// afterwards. Returns null when curId can't be resolved to a placement.
        /// </summary>
        public SubHeadingXML1 CreateResponseSubHeading6(
                 string subIndex,
                 string subHeaderText, string description, string explanation, string curId, bool insertAboveId = true)
        {

            SubHeadingXML1 sh = null;
            QuestionXML1 q = null;

            if (m_ResponseBy6IDs == null)
            {
                return sh;
            }

            object o;

            m_ResponseBy6IDs.TryGetValue(curId, out o);

            SubHeadingXML1 shc = null;
            QuestionXML1 qc = null;
            HeadingXML1 h = null;

            string headingVersion = null;
            string subheadingVersion = null;

            if (o != null && o.GetType() == typeof(SubHeadingXML1))
            {
                shc = o as SubHeadingXML1;
                // Needs a first question on the chosen subheading for its version.
                qc = shc.items[0];
                h = FindHeading6(shc);
                subheadingVersion = shc.version;
                headingVersion = qc.version;
            }
            else if (o != null && o.GetType() == typeof(HeadingXML1))
            {
                h = o as HeadingXML1;
                subheadingVersion = h.version;
                headingVersion = h.version;
            }
            else
            {
                return sh;
            }

            int curIndex = -1;

            if (h != null)
            {
                if (shc != null)
                {
                    curIndex = h.items.IndexOf(shc);
                }
                else
                {
                    // A heading target goes to index 0, above.
                    curIndex = 0;
                    insertAboveId = true;
                }
            }
            else
            {
                return sh;
            }

            sh = new SubHeadingXML1
            {
                id = Guid.NewGuid().ToString(),
                parentID = h.id,
                label = subHeaderText,
                version = subheadingVersion,
                index = subIndex
            };

            q =
                new QuestionXML1
                {
                    id = Guid.NewGuid().ToString(),
                    parentID = sh.id,
                    label = description,
                    explanation = explanation,
                    version = headingVersion,
                    index = subIndex
                };

            sh.items = new List<QuestionXML1>();

            sh.items.Add(q);

            var rem = ResponseEditorManager.Instance;

            rem.CreateNewSubHeading(ref m_Response, sh, ref h, curIndex, insertAboveId);



            // Rebuilding map 6 after the insert exposes the new ids to later lookups.
            this.CreateResponse6ByIDs();


            ResponseUpdated = true;

            m_ResponseItems6 = null;

            return sh;
        }



        /// <summary>
        /// Replaces the current response with an empty one filled from a guidance file. The
        /// file-name and directory fields are reset first. Guidance is loaded from the custom file
        /// when useGuidanceCustom is true and that file exists, and from the standard file
        /// otherwise. All item lists are then replaced with empty ones, every section is filled
        /// from the guidance, and only after that are all id maps rebuilt.
        /// </summary>
        public void CreateNewResponse(bool useGuidanceCustom = true)
        {

            m_ResponseFileName = null;

            m_PlanDirectory = null;

            m_PlanDocumentsDirectory = null;

            GuidanceXML guidance = null;

            // Falls back to the standard guidance file when custom guidance isn't wanted or the
            // custom file is missing.
            if (useGuidanceCustom && File.Exists(m_GuidanceCustomFileName))
            {
                guidance = LoadGuidanceFromFile(m_GuidanceCustomFileName);
            }
            else
            {
                guidance = LoadGuidanceFromFile(m_GuidanceFileName);
            }

            m_Response = new ResponseXML();

            // The flag records what the caller asked for, not which file was loaded. With
            // useGuidanceCustom true and no custom file, it is true although the standard file was
            // used.
            m_Response.customGuidance = useGuidanceCustom;

            // These references are taken from the new response. m_ProStep is taken once its
            // productSteps list is replaced further down.
            m_Company = m_Response.company;

            m_Signature = m_Response.signature;
            
            // The company defaults are validated on the new response's company object, which
            // m_Company now refers to.
            m_Response.company.ValidateDefaultPhoneNumberDescriptions();

            m_Response.company.ValidateDefaultFacilityIdentifierNumbers();

            // Every section cache is dropped because it describes the previous response.
            m_ResponseItems   = null;
            m_ResponseItems1  = null;
            m_ResponseItems2  = null;
            m_ResponseItems3  = null;
            m_ResponseItems4  = null;
            m_ResponseItems5  = null;
            m_ResponseItems6  = null;
            m_ResponseItems7  = null;
            m_ResponseItems8  = null;
            m_ResponseItems9  = null;

            // Each item list gets a new empty list so the embedding below starts from nothing.
            // These new lists are the ones the id maps are later built from.
            m_Response.items  = new List <          HeadingXML    >();
            m_Response.items1 = new List <          HeadingXML1   >();
            m_Response.items2 = new List <          HeadingXML1   >();
            m_Response.items3 = new List <          HeadingXML1   >();
            m_Response.items4 = new List <          HeadingXML1   >();
            m_Response.items5 = new List <          HeadingXML1   >();
            m_Response.items6 = new List <          HeadingXML1   >();
            m_Response.items7 = new List <          HeadingXML1   >();
            m_Response.items8 = new List <          HeadingXML1   >();
            m_Response.items9 = new List <          HeadingXML1   >();
            m_Response.vulnerabilities = new List <VulnerabilityXML>();
            m_Response.productSteps = new List<     PSProdSteps > ();
            m_ProStep = m_Response.productSteps;
            
            m_Response.responsePlan.ValidateDefaultEmergencyContacts();

            // Each embedding call gets the same loaded guidance and fills its part of the new
            // response through the ref argument.
            this.EmbedGuidanceInNewResponse(ref m_Response, guidance);

            this.EmbedGuidanceInNewResponse4(ref m_Response, guidance);

            this.EmbedGuidanceInNewResponse3(ref m_Response, guidance);

            this.EmbedGuidanceInNewResponse1(ref m_Response, guidance);

            this.EmbedGuidanceInNewResponse2(ref m_Response, guidance);

            this.EmbedGuidanceInNewResponse5(ref m_Response, guidance);

            this.EmbedGuidanceInNewResponse6(ref m_Response, guidance);

            this.EmbedGuidanceInNewResponse7(ref m_Response, guidance);

            this.EmbedGuidanceInNewResponse8(ref m_Response, guidance);

            this.EmbedGuidanceInNewResponse9(ref m_Response, guidance);

            // The maps are rebuilt only after all embedding, so they cover the embedded items.
            // Each rebuild uses Add, so a repeated id within a section's list throws here.
            this.CreateResponseByIDs();

            this.CreateResponse1ByIDs();

            this.CreateResponse2ByIDs();

            this.CreateResponse3ByIDs();

            this.CreateResponse4ByIDs();

            this.CreateResponse5ByIDs();

            this.CreateResponse6ByIDs();

            this.CreateResponse7ByIDs();

            this.CreateResponse8ByIDs();

            this.CreateResponse9ByIDs();
            
            // Marks the fresh response as changed once it is fully built and indexed.
            ResponseUpdated = true;
        }

        /// <summary>
        /// Stores the checklist on the first content item of the subheading's first question. It
        /// then rebuilds the main id map from m_Response.items and drops the m_ResponseItems cache.
        /// The subheading must hold at least one question with at least one content item, or the
        /// indexing throws. Returns the same subheading object it was given.
        /// </summary>
        public SubHeadingXML ResponseCheckList(
              List<CheckListXML> item,
              SubHeadingXML subheading
              )
        {
            // The list is assigned by reference, so later changes to the caller's list also show
            // in the response.
            subheading.items[0].items[0].checkList = item;

            var rem = ResponseEditorManager.Instance;
            this.CreateResponseByIDs();
            ResponseUpdated = true;

            m_ResponseItems = null;            

            return subheading;
        }

        /// <summary>
        /// Replaces the heading's hazard checklist, then rebuilds map 3 from items1 and clears
        /// m_ResponseItems3. Returns the same heading object.
        /// </summary>
        public HeadingXML1 ResponseHACheckList(
          List<HACheckListXML1> item,
          HeadingXML1 heading
          )
        {
            heading.CheckList = item; //check of checked combo box

            var rem = ResponseEditorManager.Instance;            
            this.CreateResponse3ByIDs();
            ResponseUpdated = true;

            m_ResponseItems3 = null;

            return heading;
        }
        public bool DuplicateSupplierName(string sup_name)
        {
            foreach (HeadingXML g in m_Response.items)
            {
                if (g.label.Contains("@@@"))
                {
                    if (g.label.Substring(0, g.label.IndexOf("@@@")).ToUpper() == sup_name.ToUpper())
                        return true;
                }
                else if (g.label.ToUpper() == sup_name.ToUpper())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as DuplicateSupplierName, but over the headings in m_Response.items9 and with
        /// " :" as the separator. For example, label "Week 1 : notes" matches "WEEK 1".
        /// </summary>
        public bool DuplicateDate(string date_name)
        {
            foreach (HeadingXML1 g in m_Response.items9)
            {
                if (g.label.Contains(" :"))
                {
                    if (g.label.Substring(0, g.label.IndexOf(" :")).ToUpper() == date_name.ToUpper())
                        return true;
                }
                else if (g.label.ToUpper() == date_name.ToUpper())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when a heading in m_Response.items whose whole label equals sup_name, ignoring
        /// case, has a subheading labelled ing_name, also ignoring case. The heading label is
        /// compared whole, with no "@@@" split.
        /// </summary>
        public bool DuplicateIngName(string sup_name, string ing_name)
        {
            foreach (HeadingXML g in m_Response.items)
            {                
                if (g.label.ToUpper() == sup_name.ToUpper())
                    {
                    foreach (SubHeadingXML i in g.items)
                        if (i.label.ToUpper() == ing_name.ToUpper())
                            return true;
                }
                    
            }
            return false;
        }            

        /// <summary>
        /// Checks the subheadings of every heading in m_Response.items2 against prereq_name,
        /// ignoring case. Text before the first "@@@" is compared when a label has one.
        /// </summary>
        public bool DuplicatePreReqName(string prereq_name)
        {
            foreach (HeadingXML1 g in m_Response.items2)
            {
                foreach (SubHeadingXML1 i in g.items)
                {
                    if (i.label.Contains("@@@"))
                    {
                        if (i.label.Substring(0, i.label.IndexOf("@@@")).ToUpper() == prereq_name.ToUpper())
                            return true;
                    }
                    else if (i.label.ToUpper() == prereq_name.ToUpper() )
                        return true;
                }
 
            }
            return false;
        }

        /// <summary>
        /// Checks the heading labels in m_Response.items3, using the same "@@@" prefix rule as
        /// DuplicateSupplierName.
        /// </summary>
        public bool DuplicatePSName(string sup_name)
        {
            foreach (HeadingXML1 g in m_Response.items3)
            {
                if (g.label.Contains("@@@"))
                {
                    if (g.label.Substring(0, g.label.IndexOf("@@@")).ToUpper() == sup_name.ToUpper())
                        return true;
                }
                else if (g.label.ToUpper() == sup_name.ToUpper())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the record's own checklist list, the same reference and not a copy.
        /// </summary>
        public List<CheckListXML> GetResponseCheckList(
               List<CheckListXML> item,
               ContentItemRecord itemRecord
               )
        {
            return itemRecord.checkList;
        }

        /// <summary>
        /// True when any checklist entry has cb1 or cb2 set. An empty checklist gives false. Once
        /// true, the OR keeps it true for the rest of the loop.
        /// </summary>
        public bool GetCompleteCheckList(
               ContentItemRecord itemRecord
               )
        {
            bool completeCheckList = false;
            foreach (CheckListXML item in itemRecord.checkList)
            {
                completeCheckList = completeCheckList || item.cb1 || item.cb2;
            }
            return completeCheckList;
        }
        /// <summary>
        /// Returns the heading's CheckList reference directly.
        /// </summary>
        public List<HACheckListXML1> GetResponseHACheckList(
               List<HACheckListXML1> item,
               HeadingXML1 itemRecord
               )
        {
            return itemRecord.CheckList;
        }

        /// <summary>
        /// Collects each entry's HazardType in checklist order, keeping repeats.
        /// </summary>
        public List<string> GetComboBoxCheckList(
               HeadingXML1 itemRecord
               )
        {
            List<string> list = new List<string>();
            foreach(HACheckListXML1 l in itemRecord.CheckList)
            {
                list.Add(l.HazardType);
            }
            return list;
        }

        
        /// <summary>
        /// Deletes every heading in m_Response.items that holds a content item whose
        /// itemNumberLabel starts with "6c". Ids are gathered first and the deletions run after the
        /// loops, so DeleteResponseHeading doesn't run while m_Response.items is being enumerated.
        /// A heading with several matching items has its id added once per match.
        /// </summary>
        public void DeleteUnapprovedSuppliers()
         {
             List<string> idList = new List<string>();
             foreach (HeadingXML g in m_Response.items)
             {
                 foreach (SubHeadingXML i in g.items)
                 {
                     foreach (QuestionXML j in i.items)
                     {
                         foreach (ContentItemXML k in j.items)
                         {
                             // Substring(0, 2) requires every itemNumberLabel to have at least two
                             // characters.
                             if (k.itemNumberLabel.Substring(0, 2) == "6c")
                             {                                 
                                 idList.Add(g.id);                            
                             }
                         }
                     }
                 }
             }
            
            foreach (string l in idList) 
            {                
              Instance.DeleteResponseHeading(l);
            }
       }


        /// <summary>
        /// Deletes every heading in m_Response.items1 except the one labelled "Hazard Analysis".
        /// Ids are gathered before DeleteResponseHeading3 runs, so deletion happens outside the
        /// loop over items1.
        /// </summary>
        public void DeleteHARecord()
        {
           List<string> idList = new List<string>();
           foreach (HeadingXML1 g in m_Response.items1)
           {
               if (g.label != "Hazard Analysis")
                    idList.Add(g.id);
           }
            foreach (string l in idList) 
            {                
                Instance.DeleteResponseHeading3(l);
            }
        }


         /// <summary>
         /// Builds the main id map from m_Response.items, reusing the existing dictionary when
         /// there is one. All four levels share one key space. The same id at two levels, or under
         /// two headings, makes SortedDictionary.Add throw ArgumentException and leaves the map
         /// partly filled.
         /// </summary>
         private void CreateResponseByIDs()
         {
             if (m_ResponseByIDs == null)
             {
                 m_ResponseByIDs = new SortedDictionary<string, object>();
             }
             else
             {
                 m_ResponseByIDs.Clear();
             }
             
             foreach(HeadingXML g in m_Response.items)
             {
                 m_ResponseByIDs.Add(g.id,g);

                 foreach(SubHeadingXML i in g.items)
                 {
                     m_ResponseByIDs.Add(i.id,i);

                     foreach (QuestionXML j in i.items)
                     {
                         m_ResponseByIDs.Add(j.id,j);

                         foreach (ContentItemXML k in j.items)
                         {
                             m_ResponseByIDs.Add(k.id,k);
                         }
                     }
                 }
             }
 
         }

         /// <summary>
         /// Builds map 1 from the headings in m_Response.items3, indexing headings, subheadings,
         /// questions and content items by id in one shared key space.
         /// </summary>
         private void CreateResponse1ByIDs()
         {
             if (m_ResponseBy1IDs == null)
             {
                 m_ResponseBy1IDs = new SortedDictionary<string, object>();
             }
             else
             {
                 m_ResponseBy1IDs.Clear();
             }
             
             foreach(HeadingXML1 g in m_Response.items3)
             {
                 m_ResponseBy1IDs.Add(g.id,g);

                 foreach(SubHeadingXML1 i in g.items)
                 {
                     m_ResponseBy1IDs.Add(i.id,i);

                     foreach (QuestionXML1 j in i.items)
                     {
                         m_ResponseBy1IDs.Add(j.id,j);

                         foreach (ContentItemXML1 k in j.items)
                         {
                             m_ResponseBy1IDs.Add(k.id,k);
                         }
                     }
                 }
             }
 
         }

         /// <summary>
         /// Builds map 2 from the headings in m_Response.items4. CreateResponseSubHeading2 looks
         /// its targets up here.
         /// </summary>
         private void CreateResponse2ByIDs()
         {
             if (m_ResponseBy2IDs == null)
             {
                 m_ResponseBy2IDs = new SortedDictionary<string, object>();
             }
             else
             {
                 m_ResponseBy2IDs.Clear();
             }
             
             foreach(HeadingXML1 g in m_Response.items4)
             {
                 m_ResponseBy2IDs.Add(g.id,g);

                 foreach(SubHeadingXML1 i in g.items)
                 {
                     m_ResponseBy2IDs.Add(i.id,i);

                     foreach (QuestionXML1 j in i.items)
                     {
                         m_ResponseBy2IDs.Add(j.id,j);

                         foreach (ContentItemXML1 k in j.items)
                         {
                             m_ResponseBy2IDs.Add(k.id,k);
                         }
                     }
                 }
             }
 
         }
        /// <summary>
        /// Builds map 3 from m_Response.items1. CreateResponseSubHeading3 and ResponseHACheckList
        /// depend on it being current.
        /// </summary>
        private void CreateResponse3ByIDs()
        {
            if (m_ResponseBy3IDs == null)
            {
                m_ResponseBy3IDs = new SortedDictionary<string, object>();
            }
            else
            {
                m_ResponseBy3IDs.Clear();
            }
            foreach (HeadingXML1 g in m_Response.items1)
            {
                m_ResponseBy3IDs.Add(g.id, g);

                foreach (SubHeadingXML1 i in g.items)
                {
                    m_ResponseBy3IDs.Add(i.id, i);

                    foreach (QuestionXML1 j in i.items)
                    {
                        m_ResponseBy3IDs.Add(j.id, j);

                        foreach (ContentItemXML1 k in j.items)
                        {
                            m_ResponseBy3IDs.Add(k.id, k);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each heading label in items1 to its iid, skipping "Hazard Analysis". Labels are the
        /// keys, so two headings with the same label make Add throw.
        /// </summary>
        public Dictionary<string, string> CreateList3ByIDs()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            foreach (HeadingXML1 g in m_Response.items1)
            {
                if (g.label != "Hazard Analysis")
                    list.Add(g.label, g.iid);
            }
            return list;
        }

        /// <summary>
        /// Renames every heading in items1, other than "Hazard Analysis", whose iid equals the
        /// given iid. An iid with no match changes nothing. The iids come from the pairs
        /// CreateList3ByIDs hands out.
        /// </summary>
        public void UpdateList3ByIDs(string label, string iid)
        {
            foreach (HeadingXML1 g in m_Response.items1)
            {
               if (g.label != "Hazard Analysis" && g.iid == iid) 
               {
                   g.label = label;
               }
            }
        }
        

        /// <summary>
        /// Maps a display string for each product step to that step's iid. For example, product
        /// "Bread", step "3" and name "Mix" give "Bread: Step 03: Mix", while step "12" stays "12".
        /// </summary>
        public Dictionary<string , string> GetProcessNameList()
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            string showOneDigitNumber;
            foreach (PSProdSteps g in m_Response.productSteps)
            {
                // A blank step name stops the whole build. The user is warned and null is returned
                // instead of a partial list, so callers must handle null.
                if (string.IsNullOrWhiteSpace(g.StepName))
                {
                    MessageBox.Show("One or More of the Process Step Names are blank. Please enter the missing Process Step Name in Preliminary Steps Tab.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                
                // Only one-character step numbers are zero-padded; longer ones are used unchanged.
                if (g.StepNumber.Length == 1)
                    showOneDigitNumber = "0" + g.StepNumber;
                    else
                     showOneDigitNumber = g.StepNumber;

                // A repeated display string makes Dictionary.Add throw ArgumentException.
                list.Add(g.ProductName + ": Step " + showOneDigitNumber +  ": " + g.StepName, g.iid);
            }
            return list;
        }

        /// <summary>
        /// Returns one row per matching checklist entry across all headings in items1. A row holds
        /// heading label, hazard type, hazard name and preventive-control comment. An entry matches
        /// only when cb2aY and cb2dY are both set and PreventiveControlName equals PC exactly,
        /// including case. One heading can contribute several rows.
        /// </summary>
        public List<List<string>> CreateListHazardByIDs(string PC)
        {
            List<List<string>> final = new List<List<string>>();
            List<string> temp;
            foreach (HeadingXML1 g in m_Response.items1)
            {
                temp = new List<string>();
                foreach (HACheckListXML1 i in g.CheckList)
                {
                    if (i.cb2aY && i.cb2dY && i.PreventiveControlName == PC)
                    {                        
                        temp.Add(g.label);
                        temp.Add(i.HazardType);
                        temp.Add(i.HazardName);
                        temp.Add(i.PreventiveControlComment);
                        final.Add(temp);
                        // A new list after each row keeps the rows from sharing one list object.
                        temp = new List<string>();
                    }
                }
            }
            return final;
        }
        
        /// <summary>
        /// Lists "heading: subheading" pairs from items6, skipping the named sanitation heading.
        /// For example, heading "Cleaning" with subheading "Slicer" gives "Cleaning: Slicer".
        /// </summary>
        public List<string> CreateList6ByIDs()
        {
            List<string> list = new List<string>();
            foreach (HeadingXML1 i in m_Response.items6)
            {
                if(i.label != "Food Safety Hazards Requiring a Sanitation Preventive Control")
                {
                    foreach(SubHeadingXML1 j in i.items)
                    {
                        list.Add(i.label + ": " + j.label);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Lists "heading: subheading" pairs from items4, skipping the allergen heading named in
        /// the test.
        /// </summary>
        public List<string> CreateList2ByIDs()
        {
            List<string> list = new List<string>();
            foreach (HeadingXML1 i in m_Response.items4)
            {
                if (i.label !=  "Allergens requiring a preventive control") 
                {
                    foreach (SubHeadingXML1 j in i.items)
                    {
                        list.Add(i.label + ": " + j.label);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Lists "heading: subheading" pairs from items5, skipping the named process-control
        /// heading.
        /// </summary>
        public List<string> CreateList5ByIDs()
        {
            List<string> list = new List<string>();
            foreach (HeadingXML1 i in m_Response.items5)
            {
                if (i.label != "Food Safety Hazards Requiring a Process Preventive Control")
                {
                    foreach (SubHeadingXML1 j in i.items)
                    {
                        list.Add(i.label + ": " + j.label);
                    }
                }
            }
            return list;
        }

        public List<string> CreateList5aByIDs()
        {
            List<string> list = new List<string>();
            foreach (HeadingXML1 i in m_Response.items5)
            {
                    foreach (SubHeadingXML1 j in i.items)
                    {
                        if(i.label != "Food Safety Hazards Requiring a Process Preventive Control")
                        list.Add(i.label + "@@@" + j.label);
                    }
            }
            return list;
        }

        /// <summary>
        /// Builds map 4 from the headings in m_Response.items2. CreateResponseSubHeading4 resolves
        /// its targets here.
        /// </summary>
        private void CreateResponse4ByIDs()
         {
             if (m_ResponseBy4IDs == null)
             {
                 m_ResponseBy4IDs = new SortedDictionary<string, object>();
             }
             else
             {
                 m_ResponseBy4IDs.Clear();
             }
             
             foreach(HeadingXML1 g in m_Response.items2)
             {
                 m_ResponseBy4IDs.Add(g.id,g);

                 foreach(SubHeadingXML1 i in g.items)
                 {
                     m_ResponseBy4IDs.Add(i.id,i);

                     foreach (QuestionXML1 j in i.items)
                     {
                         m_ResponseBy4IDs.Add(j.id,j);

                         foreach (ContentItemXML1 k in j.items)
                         {
                             m_ResponseBy4IDs.Add(k.id,k);
                         }
                     }
                 }
             }
 
         }

         /// <summary>
         /// Builds map 5 from m_Response.items5, the same list CreateList5ByIDs reads.
         /// CreateResponseSubHeading5 resolves its targets here.
         /// </summary>
         private void CreateResponse5ByIDs()
         {
             if (m_ResponseBy5IDs == null)
             {
                 m_ResponseBy5IDs = new SortedDictionary<string, object>();
             }
             else
             {
                 m_ResponseBy5IDs.Clear();
             }
             
             foreach(HeadingXML1 g in m_Response.items5)
             {
                 m_ResponseBy5IDs.Add(g.id,g);

                 foreach(SubHeadingXML1 i in g.items)
                 {
                     m_ResponseBy5IDs.Add(i.id,i);

                     foreach (QuestionXML1 j in i.items)
                     {
                         m_ResponseBy5IDs.Add(j.id,j);

                         foreach (ContentItemXML1 k in j.items)
                         {
                             m_ResponseBy5IDs.Add(k.id,k);
                         }
                     }
                 }
             }
 
         }

    }    
}
