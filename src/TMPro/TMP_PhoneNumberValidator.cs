/*
 * Builds a phone number shaped like "(555) 123-4567" as digits are typed one at a time. Non-digits
 * are rejected by returning the null character. For a digit, the loop visits every index from 0 up
 * to the current text length, but only the case equal to that length appends anything. Each
 * visited case overwrites pos, so pos ends at the value set by the last case reached. Each call
 * also writes a debug log line.
 */
using UnityEngine;


namespace TMPro
{
    [System.Serializable]
	public class TMP_PhoneNumberValidator : TMP_InputValidator
    {

        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            // Check for numericals.
            if (ch < '0' || ch > '9')
                return (char)0;

            // The length picks the case that appends. For example, "(55" has length 3, so case 3
            // adds the digit plus ") " to give "(555) ", and pos ends at 6.
            int length = text.Length;

            // Runs length + 1 times so the final pass lands on the case equal to the length. Once
            // the text holds 14 or more characters, no case appends, but ch is still returned and
            // pos stays at 14 from case 13.
            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    // Empty text is replaced by "(" and the digit, which leaves pos at 2.
                    case 0:     // With 1st number, insert the open parentheses.
                        if (i == length)    // This is simply for when you are entering things
                            text = "(" + ch;

                        pos = 2;
                        break;
                    case 1:     // Insert 2nd number.
                        if (i == length)
                            text += ch;

                        pos = 2;
                        break;
                    case 2:     // Insert 3rd number.
                        if (i == length)
                            text += ch;

                        pos = 3;
                        break;
                    case 3:     // Insert 4th number.
                        if (i == length)
                            text += ch + ") ";

                        pos = 6;
                        break;
                    case 4:     // Insert 5th number.
                        if (i == length)
                            text += ") " + ch;

                        pos = 7;
                        break;
                    case 5:     // Insert 6th number.
                        if (i == length)
                            text += " " + ch;

                        pos = 7;
                        break;
                    case 6:     // Insert 7th number.
                        if (i == length)
                            text += ch;

                        pos = 7;
                        break;
                    case 7:     // Insert 8th number.
                        if (i == length)
                            text += ch;
                        pos = 8;
                        break;
                    case 8:     // Insert 9th number.
                        // After "(555) 12" (length 8), the digit and a dash are added, reaching
                        // length 10. The next digit therefore hits case 10, not case 9.
                        if (i == length)
                            text += ch + "-";

                        pos = 10;
                        break;
                    case 9:     // Insert 10th number.
                        if (i == length)
                            text += "-" + ch;

                        pos = 11;
                        break;
                    case 10:     // Insert 11th number.
                        if (i == length)
                            text += "" + ch;

                        pos = 11;
                        break;
                    case 11:     // Insert 12th number.
                        if (i == length)
                            text += "" + ch;

                        pos = 12;
                        break;
                    case 12:     // Insert 13th number.
                        if (i == length)
                            text += "" + ch;

                        pos = 13;
                        break;
                    case 13:     // Insert 14th number.
                        if (i == length)
                            text += "" + ch;

                        pos = 14;
                        break;
                }
            }

            // A digit is returned even when no case appended it.
            return ch;
        }
    }
}
