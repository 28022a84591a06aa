/*
 * Parses a comma-separated score file into two lists: each accepted row becomes a CAVRScoreItem,
 * plus a rounded copy built from it. ReadFile empties both lists first, so they hold only the
 * latest file.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System;
using System.Linq;
using System.IO;

namespace PlanBuilderDAL
{
    public class CAVRManager
    {
        /// <summary>
        /// The first line must match this text exactly, or the file is rejected.
        /// </summary>
        private const string CARVER_HEADER = "C,A,V,R,Total,Process Element";
        public List<CAVRScoreItem> items { get; set; }
        public List<CAVRScoreItem> roundedItems { get; set; }

        public CAVRManager()
        {
            this.items = new List<CAVRScoreItem>();
            this.roundedItems = new List<CAVRScoreItem>();
        }

        public void ReadFile(string filePath)
        {
            if (this.items == null)
                this.items = new List<CAVRScoreItem>();
            else
                this.items.Clear();
            if (this.roundedItems == null)
                this.roundedItems = new List<CAVRScoreItem>();
            else
                this.roundedItems.Clear();
            // Counts the header as row 1. Blank lines don't advance it, so it stays 2 until the
            // first non-blank data row is handled.
            int line = 1;
            using (System.IO.StreamReader sr = new StreamReader(filePath))
            {

                string strLine = sr.ReadLine();
                // An empty file gives a null first line, which compares unequal and is rejected
                // like a wrong header.
                if (String.Compare(strLine, CARVER_HEADER) != 0)
                {
                    throw new Exception("NOTCARVERFILE");
                }
                line++;
    
                // Read lines from the file until the end of
                // the file is reached. 
                while ((strLine = sr.ReadLine()) != null)
                {
                    if (strLine.Length == 0)
                        continue;

                    CAVRScoreItem item = null;
                    try
                    {
                        item = new CAVRScoreItem(strLine);
                        items.Add(item); 
                    }
                    catch
                    {
                        // Only the first non-blank row after the header may fail to parse and be
                        // skipped; any later bad row aborts the read.
                        if (line == 2)
                        {
                            line++;
                            continue;
                        }
                        else
                            throw (new Exception("INVALIDCARVERFILE"));
                    }
                    line++;
                    try
                    {
                        // Built from the parsed item, so roundedItems stays index-aligned with
                        // items.
                        CAVRScoreItem itemRounded = new CAVRScoreItem(item, true);
                        roundedItems.Add(itemRounded);
                    }
                    catch
                    {
                        throw (new Exception("ROUNDERROR"));
                    }
                }
            }
        }
    }
}
