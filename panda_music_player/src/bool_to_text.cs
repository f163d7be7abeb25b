/*
 * Maps booleans to and from the text "1" and "0". Parsing returns true only for exactly "1".
 */
namespace panda_music_player
{
    public  class   bool_to_text
    {
        public bool to_bool(string uketori)
        {
            // Starts as false, so any other string, including null or "yes", parses as false.
            bool e = false;
            if (uketori == "1")
            {
                e = true;
            }
            if (uketori == "0")
            {
                e = false;
            }
            //返還用
            return e;
        }
        public string to_st(bool uketori)
        {
            string e = "";
            if(uketori == true)
            {
                e = "1";
            }
            if (uketori == false)
            {
                e = "0";
            }
            //返還用
            return e;
        }
    }
}
