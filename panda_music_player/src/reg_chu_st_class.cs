/*
 * Runs a case-insensitive regular expression over a text and returns the first capture group of
 * its last match, or the caller's default.
 */
using System;

namespace panda_music_player
{
    public class reg_chu_st_class
    {
        /// <summary>
        /// 正規表現用
        /// </summary>
        /// <param name="uketori">検索対象の文字列</param>
        /// <param name="uketori2">キーワード</param>
        /// <param name="watashi">出力</param>
        /// <returns></returns>
        public string reg_chu_kan(string uketori, string uketori2, string watashi)
        {
            try
            {

                System.Text.RegularExpressions.Regex r =
                   new System.Text.RegularExpressions.Regex(uketori2,
                       System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                System.Text.RegularExpressions.Match m = r.Match(uketori);
                // Each match overwrites watashi, so pattern "a(\d)" on "a1 a2" returns "2"; a
                // pattern without a group yields the empty string.
                while (m.Success)
                {

                    watashi = m.Groups[1].Value;
                    m = m.NextMatch();
                }
            }
            catch (Exception)
            {


            }



            // Invalid patterns and null inputs throw into the empty catch above, so watashi comes
            // back unchanged.
            return watashi;
        }
    }

}
