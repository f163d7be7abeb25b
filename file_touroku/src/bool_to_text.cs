/*
 * Converts between booleans and the text flags "1" and "0", in both directions.
 */
namespace file_touroku {
    public class bool_to_text {
        public bool to_bool(string uketori) {
            // Any input other than "1", including null or an empty string, yields false.
            bool e = false;
            if (uketori == "1") {
                e = true;
            }
            if (uketori == "0") {
                e = false;
            }
            return e;
        }

        public string to_st(bool uketori) {
            string e = "";

            if (uketori) {
                e = "1";
            }

            if (!uketori) {
                e = "0";
            }

            return e;
        }
    }
}
