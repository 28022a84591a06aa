using System.Collections.Generic;
using PlanBuilderDAL;

namespace PlanBuilderBRL
{
    /// <summary>
    /// Singleton that adds and removes nodes of the open plan (ResponseXML). A new node goes at
    /// the given index when insertAbove is set, after it otherwise, and at the end for -1. A
    /// supply-chain heading or subheading always goes after its anchor: a supplier after the
    /// heading it is added to, an ingredient's subheadings after its "Add Ingredient" subheading,
    /// the order the supply-chain tree and its readers rely on. The
    /// method suffix names the section as GuidanceManager does: 1 is items3, 2 is items4, 3 is
    /// items1, 4 is items2, 5, 6 and 9 are items5, items6 and items9.
    /// </summary>
    public class ResponseEditorManager
    {
        private static ResponseEditorManager c_Instance = null;

        private ResponseEditorManager()
        {
        }

        public static ResponseEditorManager Instance
        {
            get
            {
                if (c_Instance == null)
                {
                    c_Instance = new ResponseEditorManager();
                }
                return c_Instance;
            }
        }

        private static void Insert<T>(List<T> list, T item, int index, bool insertAbove)
        {
            if (index < 0 || index >= list.Count)
            {
                list.Add(item);
            }
            else
            {
                list.Insert(insertAbove ? index : index + 1, item);
            }
        }

        public void CreateNewContent(ref ResponseXML response, ContentItemXML content, ref QuestionXML question, int index, bool insertAbove)
        {
            Insert(question.items, content, index, insertAbove);
        }

        public void CreateNewContent(ref ResponseXML response, ContentItemXML1 content, ref QuestionXML1 question, int index, bool insertAbove)
        {
            Insert(question.items, content, index, insertAbove);
        }

        public void CreateNewHeading(ref ResponseXML response, HeadingXML heading, int index, bool insertAbove)
        {
            Insert(response.items, heading, index, false);
        }

        public void CreateNewHeading1(ref ResponseXML response, HeadingXML1 heading, int index, bool insertAbove)
        {
            Insert(response.items3, heading, index, insertAbove);
        }

        public void CreateNewHeading2(ref ResponseXML response, HeadingXML1 heading, int index, bool insertAbove)
        {
            Insert(response.items4, heading, index, insertAbove);
        }

        public void CreateNewHeading3(ref ResponseXML response, HeadingXML1 heading, int index, bool insertAbove)
        {
            Insert(response.items1, heading, index, insertAbove);
        }

        public void CreateNewHeading4(ref ResponseXML response, HeadingXML1 heading, int index, bool insertAbove)
        {
            Insert(response.items2, heading, index, insertAbove);
        }

        public void CreateNewHeading5(ref ResponseXML response, HeadingXML1 heading, int index, bool insertAbove)
        {
            Insert(response.items5, heading, index, insertAbove);
        }

        public void CreateNewHeading6(ref ResponseXML response, HeadingXML1 heading, int index, bool insertAbove)
        {
            Insert(response.items6, heading, index, insertAbove);
        }

        public void CreateNewHeading9(ref ResponseXML response, HeadingXML1 heading, int index, bool insertAbove)
        {
            Insert(response.items9, heading, index, insertAbove);
        }

        public void CreateNewSubHeading(ref ResponseXML response, SubHeadingXML subHeading, ref HeadingXML heading, int index, bool insertAbove)
        {
            Insert(heading.items, subHeading, index, false);
        }

        public void CreateNewSubHeading(ref ResponseXML response, SubHeadingXML1 subHeading, ref HeadingXML1 heading, int index, bool insertAbove)
        {
            Insert(heading.items, subHeading, index, insertAbove);
        }

        public void DeleteContent(ref ResponseXML response, ContentItemXML content, ref QuestionXML question)
        {
            question.items.Remove(content);
        }

        public void DeleteHeading(ref ResponseXML response, HeadingXML heading)
        {
            response.items.Remove(heading);
        }

        public void DeleteHeading1(ref ResponseXML response, HeadingXML1 heading)
        {
            response.items3.Remove(heading);
        }

        public void DeleteHeading2(ref ResponseXML response, HeadingXML1 heading)
        {
            response.items4.Remove(heading);
        }

        public void DeleteHeading3(ref ResponseXML response, HeadingXML1 heading)
        {
            response.items1.Remove(heading);
        }

        public void DeleteHeading5(ref ResponseXML response, HeadingXML1 heading)
        {
            response.items5.Remove(heading);
        }

        public void DeleteHeading6(ref ResponseXML response, HeadingXML1 heading)
        {
            response.items6.Remove(heading);
        }

        public void DeleteSubHeading(ref ResponseXML response, SubHeadingXML subHeading, ref HeadingXML heading)
        {
            heading.items.Remove(subHeading);
        }

        public void DeleteSubHeading4(ref ResponseXML response, SubHeadingXML1 subHeading, ref HeadingXML1 heading)
        {
            heading.items.Remove(subHeading);
        }

        /// <summary>
        /// Empties the plan's signature in place, so references to it see the change.
        /// </summary>
        public void DeleteSign(ref ResponseXML response)
        {
            if (response.signature != null)
            {
                response.signature.sign = null;
                response.signature.date = null;
                response.signature.name = null;
            }
        }
    }
}
