/*
 * Accepts only the characters '0' to '9': each one is appended to the text, and the caret moves on
 * by one.
 */
using UnityEngine;


namespace TMPro
{
	[System.Serializable]
	public class TMP_DigitValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Check if entered character is an integer                
            if (ch >= '0' && ch <= '9')
            {
                text += ch;
                pos += 1;
                return ch;
            }

            // Any other character returns the null character and leaves text and pos unchanged.
            return (char)0;
        }
    }
}
