/*
 * Formats a value by writing its characters, in order, into the placeholder slots of a mask; the
 * instance form keeps mask, value and flag in fields for the static method.
 */
using System;

namespace DorsaTra.SydeLix
{
    class UtilitariosMascara
    {
        private string vMask;
        private string vValue;
        private bool vReturnValueEmpty;
        /// <summary>
        /// Example: mask "999.999-99" becomes "###.###-##"; value "12345678" gives "123.456-78",
        /// while "1234" gives "123.4-" once unfilled slots are dropped. Characters beyond the last
        /// slot are discarded.
        /// </summary>
        public static string getValueMaskFormat(string pMask, string pValue, bool pReturnValueEmpty)
        {
            if (pReturnValueEmpty && (pValue == null || pValue.Trim().Equals("")))
                return "";

            pMask = pMask.Replace("*", "#");
            pMask = pMask.Replace("9", "#");
            // ToUpper covers the whole mask, so literal letters come out upper case and both x and
            // X become slots.
            pMask = pMask.ToUpper().Replace("X", "#");
            for (int u = 0; u < pValue.Length; u++)
            {
                int posicao = pMask.IndexOf("#");
                if (posicao < 0)
                    break;
                pMask = pMask.Substring(0, posicao) + pValue.Substring(u, 1) + pMask.Substring(posicao + 1);
            }

            return pMask.Replace("#", "");

        }
        public static string getValueMaskFormat(string pMask, string pValue)
        {
            return UtilitariosMascara.getValueMaskFormat(pMask, pValue, true);
        }
        public string getMask()
        {
            return vMask;
        }
        public void setMask(string mask)
        {
            vMask = mask;
        }

        public string getValueMaskFormat()
        {

            // Unless the flag is set and the value empty, setMask must come first, because a null
            // mask fails on Replace.
            return UtilitariosMascara.getValueMaskFormat(this.getMask(), this.getValue(), this.isReturnValueEmpty());

        }

        public string getValue()
        {
            return vValue;
        }
        public void setValue(string value)
        {
            vValue = value;
        }
        public bool isReturnValueEmpty()
        {
            return vReturnValueEmpty;
        }
        public void setReturnValueEmpty(bool pReturnValueEmpty)
        {
            vReturnValueEmpty = pReturnValueEmpty;
        }
    }
}
