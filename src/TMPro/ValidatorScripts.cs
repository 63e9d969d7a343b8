using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// Accepts only 0 to 9, adds it to the text and moves the caret forward by one. Any other
    /// character returns (char)0, which rejects it.
    /// </summary>
    [System.Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Custom text input validation function for Score Field
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                text += ch;
                pos += 1;
                return ch;
            }

            return (char)0;
        }
    }

    /// <summary>
    /// Custom text input validation function for Phone Number
    /// </summary>
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        //When called, this validator makes sure that any additional input is a number character. If it is, then depending on the numeber of characters already written, will decide where in the string that number will be added (manually updating the string each time) and finally, will make sure the caret is in the proper spot.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            // Non-digits are rejected before the text is touched.
            if (ch < '0' || ch > '9')
            {
                return (char)0;
            }

            // length is read once, so text appended inside the loop adds no iterations. Only the
            // pass where i equals the old length edits text, and earlier passes just overwrite
            // pos, so the final caret comes from that case. The incoming caret position is not
            // used, and digits always go at the end.
            int length = text.Length;
            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    // Typing 1234567890 into an empty field builds "(123) 456-7890", fourteen
                    // characters, with the caret ending at 14.
                    case 0:
                        if (i == length)
                        {
                            text = "(" + ch;
                        }
                        pos = 2;
                        break;
                    case 1:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 2;
                        break;
                    case 2:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 3;
                        break;
                    case 3:
                        if (i == length)
                        {
                            // From "(12", the third digit closes the area code as "(123) ", six
                            // characters, with the caret at 6.
                            text = text + ch + ") ";
                        }
                        pos = 6;
                        break;
                    case 4:
                        if (i == length)
                        {
                            // Cases 4, 5 and 9 add the separator the current text lacks. For
                            // example, "(123" becomes "(123) 4" and "(123) 456" becomes "(123)
                            // 456-7".
                            text = text + ") " + ch;
                        }
                        pos = 7;
                        break;
                    case 5:
                        if (i == length)
                        {
                            text = text + " " + ch;
                        }
                        pos = 7;
                        break;
                    case 6:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 7;
                        break;
                    case 7:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 8;
                        break;
                    case 8:
                        if (i == length)
                        {
                            // "(123) 45" plus 6 gives "(123) 456-" with the caret after the dash
                            // at 10.
                            text = text + ch + "-";
                        }
                        pos = 10;
                        break;
                    case 9:
                        if (i == length)
                        {
                            text = text + "-" + ch;
                        }
                        pos = 11;
                        break;
                    case 10:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 11;
                        break;
                    case 11:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 12;
                        break;
                    case 12:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 13;
                        break;
                    case 13:
                        if (i == length)
                        {
                            text = text + ch;
                        }
                        pos = 14;
                        break;
                }
            }
            // At 14 or more characters no case matches the old length, so the text stays as it
            // was, pos ends at 14 and the digit is still returned.
            return ch;
        }
    }
}
