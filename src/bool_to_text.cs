/*
 * Converts between bool and the strings "1" and "0" in both directions.
 */
namespace ex_recovery
{
    public class bool_to_text
    {
        public bool to_bool(string uketori)
        {
            // Any input other than "1", including null, empty or "true", yields false.
            bool c = false;
            if (uketori == "1")
            {
                c = true;
            }
            if (uketori == "0")
            {
                c = false;
            }
            return c;
        }

        public string to_st(bool uketori)
        {
            string c = "";
            if (uketori)
            {
                c = "1";
            }
            if (uketori == false)
            {
                c = "0";
            }
            return c;
        }

    }
}
