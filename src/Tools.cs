namespace JalvoRia.VBBarCode
{
    /// <summary>
    /// Static helpers for Shift-JIS lead and trail byte tests, digit tests and check-digit
    /// calculations. Each check-digit routine ignores characters that are not digits and returns
    /// '0' when no digits remain.
    /// </summary>
    internal class Tools
    {
        public Tools()
        {
        }

        /// <summary>
        /// Returns 1 for a Shift-JIS double-byte lead byte (0x81 to 0x9F or 0xE0 to 0xFC),
        /// otherwise 0, in the style of the C runtime.
        /// </summary>
        public static int _ismbblead(uint c)
        {
            return (((c >= 0x81 && c <= 0x9f) ||
                     (c >= 0xE0 && c <= 0xFC)) ? 1 : 0);
        }
        public static int _ismbbtrail(uint c)
        {
            return (((c >= 0x40 && c <= 0x7e) ||
                     (c >= 0x80 && c <= 0xFC)) ? 1 : 0);
        }

        public static int isdigit(int c)
        {
            return (((c >= 0x30) && (c <= 0x39)) ? 1 : 0);
        }

        public static int abs(int n)
        {
            return (n < 0) ? -n : n;
        }

        public static char Modulus10Weight2(string sourceString)
        {
            return Modulus10Weight(sourceString, 2);
        }

        public static char Modulus10Weight3(string sourceString)
        {
            return Modulus10Weight(sourceString, 3);
        }

        /// <summary>
        /// Weights the first six digits by 7 down to 2 and ignores any further digits. Fewer than
        /// six characters, or fewer than six digits once non-digits are removed, fall back to the
        /// weight-3 modulus 10 check.
        /// </summary>
        public static char Modulus11(string sourceString)
        {
            int len = sourceString.Length;

            if(len < 6)
            {
                return Modulus10Weight(sourceString, 3);
            }
            char[] buf = new char[len + 1];
            int cnt = 0;
            foreach(char c in sourceString)
            {
                if(c >= '0' && c <= '9')
                {
                    buf[cnt++] = c;
                }
            }
            buf[cnt] = '\0';
            if(buf[0] == 0)
                return '0';

            char ret = '0';
            int tmp = 0;
            len = cnt;
            if(len < 6)
            {
                return Modulus10Weight(sourceString, 3);
            }
            for(int i = 0;i < 6;i++)
            {
                // For example, 123456 gives 1*7 + 2*6 + 3*5 + 4*4 + 5*3 + 6*2 = 77, and 77 % 11 =
                // 0, which produces '1'.
                tmp += (buf[i] - '0') * (7 - i);
            }
            tmp = tmp % 11;
            switch(tmp)
            {
                case 0:
                    ret = '1';
                    break;
                case 1:
                    ret = '0';
                    break;
                default:
                    // Remainders 2 to 10 map to 9 down to 1. A remainder of 0 gives '1' and 1
                    // gives '0', so the result is always a single digit.
                    ret = (char)(11 - tmp + '0');
                    break;
            }
            return ret;
        }

        /**
         * Modulo 7 Check Digits
         */
        public static char SevenCheckDR(string sourceString)
        {
            char[] buf = new char[sourceString.Length + 1];
            int cnt = 0;
            foreach(char c in sourceString)
            {
                if(c >= '0' && c <= '9')
                {
                    buf[cnt++] = c;
                }
            }
            buf[cnt] = '\0';
            if(buf[0] == 0)
                return '0';

            // The digit string is reduced modulo 7 one digit at a time, so long inputs cannot
            // overflow an int.
            return (char)(GetDecimalMod(new string(buf, 0, cnt), 7) + '0');
        }

        /**
         * Runes Check Digit
         *
         * @param number to calculate runes check digit for
         *
         * @return runes check digit
         */
        public static char Runes(string sourceString)
        {
            int length = sourceString.Length;      // Count of digits in the source string
            char[] buf = new char[length + 1];
            int evenSum = 0, oddSum = 0, mult = 0;  // Variable used to maintain a sum of alternate digits (beginning with final)
            int bufLen = 0;

            // Remove any non-digit characters present in the source string
            foreach(char c in sourceString)
            {
                if(c >= '0' && c <= '9')
                {
                    buf[bufLen++] = c;
                }
            }
            buf[bufLen] = '\0';

            if(buf[0] == 0)        // Nothing to encode
                return '0';

            length = bufLen;
            bufLen = 0;
            foreach(char c in buf)
            {
                if(length % 2 != 0)
                {
                    mult = (buf[bufLen++] - '0') * 2;
                    if(mult >= 10)
                        mult = (1 + (mult - 10));

                    oddSum += mult;
                } else
                {
                    evenSum += buf[bufLen++] - '0';
                }
                if(--length <= 0)
                    break;
            }

            // Calculate the final checkDigit... subtracting the sum from the next highest multiple of 10 (or the modulus)
            char checkDigit = (char)(10 - ((oddSum + evenSum) % 10));
            // A sum that is already a multiple of 10 gives 10, which equals '\n', and is returned
            // as '0'.
            if(checkDigit == '\n')
                return '0';

            return (char)(checkDigit + '0');
        }

        private static char Modulus10Weight(string sourceString, int weight)
        {
            int length = sourceString.Length;      // Count of digits in the source string
            char[] buf = new char[length + 1];
            int evenSum = 0, oddSum = 0;  // Variable used to maintain a sum of alternate digits (beginning with final)
            int bufLen = 0;

            // Remove any non-digit characters present in the source string
            foreach(char c in sourceString)
            {
                if(c >= '0' && c <= '9')
                {
                    buf[bufLen++] = c;
                }
            }
            buf[bufLen] = '\0';

            if(buf[0] == 0)        // Nothing to encode
                return '0';

            length = bufLen;
            bufLen = 0;
            foreach(char c in buf)
            {
                // Counting from the last digit, positions in odd places carry the weight. For
                // example, with 1234 and weight 3, (4 + 2) * 3 + (3 + 1) = 22, which gives check
                // digit 8.
                if(length % 2 != 0)
                {
                    oddSum += (buf[bufLen++] - '0');
                } else
                {
                    evenSum += buf[bufLen++] - '0';
                }
                if(--length <= 0)
                    break;
            }

            // Calculate the final checkDigit... subtracting the sum from the next highest multiple of 10 (or the modulus)
            char checkDigit = (char)(10 - ((oddSum * weight + evenSum) % 10));
            if(checkDigit == '\n')
                return '0';

            return (char)(checkDigit + '0');
        }

        private static int GetDecimalMod(string sourceString, int mod)
        {
            if(mod < 1 || mod > 9)
                return -1;

            int length = sourceString.Length;
            if(length <= 0)
                return -1;

            // Horner-style remainder: reducing before each multiply by 10 keeps the value below
            // mod * 10 + 9. The input is assumed to contain digits only.
            int mac = sourceString[0] - '0';

            for(int i = 1;i < length;i++)
            {
                mac %= mod;
                mac = (mac * 10) + (sourceString[i] - '0');
            }
            mac %= mod;

            return mac;
        }
    }
}
