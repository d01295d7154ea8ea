/*
 * A node in a guide graph; after loading, AnalyzeData copies the raw nextId array into the next
 * list and marks a MainUI node as the root.
 */
using System.Collections.Generic;

namespace HotFix_XXGame.models.vo
{
    public class XsydNodeVO : IAnalyzeData
    {
        public int Key;
        public int[] nextId;
        public string building;


        public List<int> next = new List<int>();
        /// <summary>
        /// parent and stepFromMain stay -1 unless AnalyzeData finds building equal to "MainUI",
        /// which sets both to 0.
        /// </summary>
        public int parent = -1;
        public int stepFromMain = -1;

        public IAnalyzeData AnalyzeData()
        {
            if (building == "MainUI")
            {
                stepFromMain = 0;
                parent = 0;
            }
            // Items are appended, not replaced, so calling AnalyzeData twice duplicates the
            // entries; a null nextId throws here.
            foreach (var xsydNodeVoNextId in nextId)
            {
                next.Add(xsydNodeVoNextId);
                
            }

            return this;
        }
    }
}
