/*
 * Appends group 1 of every case-insensitive match of a pattern to the caller's list and returns
 * that same list.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace file_touroku
{
    public class reg_chu_Array_class
    {
        Form1 _Form1;

        public reg_chu_Array_class(Form1 form1)
        {
            this._Form1 = form1;
        }

        /// <summary>
        /// 正規表現で一致したグループ1をすべてリストに追加
        /// </summary>
        public List<string> reg_chu_kan_Array(string uketori, string uketori2, List<string> watashi)
        {
            foreach (Match m in Regex.Matches(uketori, uketori2, RegexOptions.IgnoreCase))
            {
                // For "id=1 ID=2" with the pattern id=(\d+), this adds "1" and "2".
                watashi.Add(m.Groups[1].Value);
            }
            return watashi;
        }
    }
}
