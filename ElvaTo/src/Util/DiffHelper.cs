/*
 * Turns a character diff of two strings into two lists of display segments, each made of plain and
 * highlighted runs. The returned list describes the new string and the out list the old one.
 * oldStrIndex walks through the old string. Text between diff blocks is taken from the old string,
 * and the same DisplayWords object is added to both lists.
 */
using System.Collections.Generic;
using DiffPlex;
using DiffPlex.Model;
using ElvaTo.Models.Services.Entities;

namespace ElvaTo.Util
{
    public static class DiffHelper
    {
        public static List<DisplayWords> GetDisplayWords(string oldStr, string newStr, out List<DisplayWords> oldDisplayWords)
        {

            int oldStrIndex = 0;
            var oldStrlength = oldStr.Length;
            List<DisplayWords> returnValue = new List<DisplayWords>();
            oldDisplayWords = new List<DisplayWords>();
            // Example: "abc" to "axc" gives one block, so the old list is a, b (highlighted), c
            // and the new list is a, x (highlighted), c.
            DiffResult diffResult = Differ.Instance.CreateCharacterDiffs(oldStr, newStr, false);
            foreach (var item in diffResult.DiffBlocks)
            {
                // Text between the previous position and this block is unchanged, so it is shown
                // plain on both sides.
                if (item.DeleteStartA - oldStrIndex > 0)
                {
                    DisplayWords word = new DisplayWords();

                    word.text = oldStr.Substring(oldStrIndex, item.DeleteStartA - oldStrIndex);
                    word.highlight = false;
                    oldDisplayWords.Add(word);
                    returnValue.Add(word);
                    oldStrIndex = item.DeleteStartA;
                }

                if (item.DeleteCountA > 0)
                {
                    DisplayWords word = new DisplayWords();
                    word.text = oldStr.Substring(item.DeleteStartA, item.DeleteCountA);
                    word.highlight = true;
                    oldDisplayWords.Add(word);
                    // Deleted text appears only on the old side. Moving past it makes the next gap
                    // start at the end of this block.
                    oldStrIndex += item.DeleteCountA;
                }

                // Inserted text appears only on the new side and does not move oldStrIndex.
                if (item.InsertCountB > 0)
                {
                    DisplayWords word = new DisplayWords();
                    word.text = newStr.Substring(item.InsertStartB, item.InsertCountB);
                    word.highlight = true;
                    returnValue.Add(word);
                }
            }

            // Adds the unchanged tail after the last block to both lists.
            if (oldStrlength - oldStrIndex > 0)
            {
                DisplayWords word = new DisplayWords();
                word.text = oldStr.Substring(oldStrIndex, oldStrlength - oldStrIndex);
                word.highlight = false;
                oldDisplayWords.Add(word);
                returnValue.Add(word);
            }
            return returnValue;
        }
    }
}
