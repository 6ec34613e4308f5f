/*
 * Looks up a device type string and returns a function that gives each tag a group name, which
 * WDBTagSelectPanel uses to group its grid rows. The static constructor fills a registry once with
 * two entries. GetTagGroupingFunc returns null for any other device type, and the grid is then
 * left ungrouped. The Simulator function sorts tags into bands of five by the number after the
 * first two characters of tagNo. The other function reads the prefix of tagComment ('E', "Sigma",
 * 'H', "IH") up to its first colon. A comment that matches no pattern gives an empty group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelviRix.Monitor
{
    public class TagGroupingMethods
    {
        /// <summary>
        /// Registry keyed by device type; the default string comparer makes lookups ordinal and
        /// case-sensitive.
        /// </summary>
        static private Dictionary<String, GetTagGroupNameHandler> funcs;

        static TagGroupingMethods()
        {
            funcs = new Dictionary<string, GetTagGroupNameHandler>();
            // Dictionary.Add throws on a duplicate key, which would make the static constructor
            // fail, so keys must stay distinct.
            funcs.Add("Simulator", GetSimulatorTagGroupingName);
            funcs.Add("TalbeVan-iPQAnalyzer", GetiPQATagGroupingName);
        }

        static public GetTagGroupNameHandler GetTagGroupingFunc(String deviceType)
        {
            GetTagGroupNameHandler func = null;
            // On a miss, TryGetValue leaves func null. A null deviceType throws
            // ArgumentNullException.
            funcs.TryGetValue(deviceType, out func);

            return func;
        }

        static private String GetSimulatorTagGroupingName(String tagNo, String tagComment)
        {
            int channelNo = 0;
            // Skips the first two characters; a tagNo shorter than two throws. If parsing fails,
            // channelNo stays 0 and the tag lands in the first band, e.g. "AB07" parses to 7, but
            // "ABx" gives 0.
            Int32.TryParse(tagNo.Substring(2), out channelNo);
            String groupName = "";
            // Bands: 5 or below (including negatives), 6–10, 11–15, 16–20, then everything above
            // 20.
            if (channelNo <= 5)
            {
                groupName = "Sine wave channels";
            }
            else if (channelNo <= 10)
            {
                groupName = "Square wave channels";
            }
            else if (channelNo <= 15)
            {
                groupName = "Triangle wave channels";
            }
            else if (channelNo <= 20)
            {
                groupName = "Logarithmic wave channels";
            }
            else
            {
                groupName = "Output channels";
            }

            return groupName;
        }

        static private String GetiPQATagGroupingName(String tagNo, String tagComment)
        {
            String groupName = "";
            String comment = tagComment;
            if (String.IsNullOrEmpty(comment))
            {
                // A null or empty comment gets the empty group, which also guards the comment[0]
                // checks below.
                return groupName;
            }
            // The group is the text before the first colon, if that colon is at index 2 or later,
            // e.g. "E1:V" gives "E1".
            if (comment[0] == 'E')
            {
                int pos = comment.IndexOf(':');
                if (pos > 1)
                {
                    groupName = comment.Substring(0, pos);
                }
            }
            else if (comment.StartsWith("Sigma"))
            {
                // Same rule as the 'E' case, e.g. "Sigma:x" gives "Sigma".
                int pos = comment.IndexOf(':');
                if (pos > 1)
                {
                    groupName = comment.Substring(0, pos);
                }
            }
            else if (comment[0] == 'H')
            {
                int pos = comment.IndexOf(':');
                int pos2 = comment.LastIndexOf('_');
                // The comment needs a colon after index 2 and an underscore after that colon. The
                // number is then taken from index 3 up to the colon.
                if (pos > 2 && pos2 > pos)
                {
                    // With pos 3 this yields an empty string, so comments like "H_E:x_y" still
                    // work.
                    String no = comment.Substring(3, pos - 3);
                    // no2 is the text between the colon and the last underscore, e.g. "H_E1:5_V"
                    // gives pos 4, pos2 6, no "1", no2 "5", and then "E1_H_5".
                    String no2 = comment.Substring(pos + 1, pos2 - pos - 1);
                    // Suffixes are tested in this order, so a comment ending in "Total" never
                    // reaches the '%' or "Full" checks.
                    if (comment.EndsWith("Total"))
                    {
                        groupName = "E" + no + "_H_Total";
                    }
                    else if (comment.EndsWith("%"))
                    {
                        groupName = "E" + no + "_H_" + no2 + "%";
                    }
                    else if (comment.EndsWith("Full"))
                    {
                        // Unlike the other suffixes, this takes text from index 2 and adds no "E",
                        // e.g. "H_E1:5_Full" gives "E1_H_Full".
                        groupName = comment.Substring(2, pos - 2) + "_H_Full";
                    }
                    else
                    {
                        groupName = "E" + no + "_H_" + no2;
                    }
                }
                else if (pos > 1)
                {
                    // The number after an 'E' at index 3 needs the colon at index 3 or later.
                    if (pos > 2 && comment[3] == 'E')
                    {
                        String no = comment.Substring(3, pos - 3);
                        // "fnd" is matched case-sensitively anywhere in the comment.
                        if (comment.Contains("fnd"))
                        {
                            groupName = "E" + no + "_H_Fnd";
                        }
                        else
                        {
                            groupName = "E" + no + "_H";
                        }
                    }
                    else
                    {
                        // This branch is reached when there is no underscore after the colon, e.g.
                        // "H_V1:fnd" gives pos 4, comment[3] '1', no "V1", and then "V1_H_Fnd".
                        String no = comment.Substring(2, pos - 2);
                        if (comment.Contains("fnd"))
                        {
                            groupName = no + "_H_Fnd";
                        }
                        else
                        {
                            groupName = no + "_H";
                        }
                    }
                }
            }
            else if (comment[0] == 'I' && comment[1] == 'H')
            {
                int pos = comment.IndexOf(':');
                int pos2 = comment.LastIndexOf('_');
                // For the "IH" prefix, the colon must be at index 4 or later, and for the full
                // form an underscore must follow it.
                if (pos > 3 && pos2 > pos)
                {
                    // The number starts at index 4, so the colon must be at index 4 or later.
                    String no = comment.Substring(4, pos - 4);
                    String no2 = comment.Substring(pos + 1, pos2 - pos - 1);
                    groupName = "E" + no + "_IH_" + no2;

                    //final char = ('%');
                    String finalChar = "";
                    // A trailing '%' is remembered and then every '%' is removed, so the "Hz"
                    // suffix check still works. E.g. "IH_E2:3_5Hz%" gives no "2", no2 "3", and
                    // then "E2_IH_3_5Hz%".
                    if (comment.EndsWith("%"))
                    {
                        finalChar = "%";
                    }

                    comment = comment.Replace("%", "");
                    if (comment.EndsWith("Hz"))
                    {
                        groupName = "E" + no + "_IH_" + no2 + "_5Hz" + finalChar;
                    }
                    else
                    {
                        groupName = "E" + no + "_IH_" + no2 + finalChar;
                    }
                }
                else if (pos > 3)
                {
                    // Without an underscore after the colon, only the number is kept, e.g.
                    // "IH_E2:x" gives "E2".
                    String no = comment.Substring(4, pos - 4);
                    groupName = "E" + no;
                }
            }

            // Any pattern that did not match leaves the empty group name.
            return groupName;
        }
    }
}
