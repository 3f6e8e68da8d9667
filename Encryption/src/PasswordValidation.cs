/*
 * Checks a password against length, character class and keyboard-row rules and returns every
 * failure found, OR-ed together as PasswordValidationResult flags. Checks do not stop at the first
 * failure, so the result shows all the rules the password broke.
 */
using Encryption.Enumerations;
using System.Text.RegularExpressions;

namespace Encryption
{
    public class PasswordValidation
    {
        #region Class-level declarations
        private const int DefaultMinimumPasswordLength = 6;

        /// <summary>
        /// Matching is on contiguous runs of these strings, so a run that spans the join between
        /// the unshifted and shifted characters, such as "=!", also counts.
        /// </summary>
        private readonly string[] _keyboardRows =
        {
            "1234567890-=!\"£$%^&*()_+",
            "qwertyuiop[]{}",
            "asdfghjkl;'#:@~",
            @"\zxcvbnm,./<>?"
        };

        #endregion

        #region Private methods
        /// <summary>
        /// True only when the whole lowercased password is a contiguous run within one row. For
        /// example, "QWErty" lowercases to "qwerty", which is found in the second row, while "qwe1"
        /// is in no row. An empty password matches, since every string contains "".
        /// </summary>
        protected bool IsKeyBoardRow(string Password)
        {
            foreach (var KeyboardRow in _keyboardRows)
            {
                //  Ensure the part length being tested doesn't exceed the keyboard keys available
                if (Password.Length > KeyboardRow.Length)
                    continue;

                if (KeyboardRow.Contains(Password.ToLower()))
                    return true;
            }

            return false;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// For "abc" with the default minimum of 6, the result is DoesNotMeatMinimumLength,
        /// DoesNotContainUpperCaseLetter, DoesNotContainNumber and DoesNotContainSpecialCharacter,
        /// which is 0x1|0x2|0x10|0x20 = 0x33.
        /// </summary>
        public PasswordValidationResult ValidatePasswordRules(string Password, int MinimumPasswordLength = DefaultMinimumPasswordLength, int MaxPasswordLength = int.MaxValue)
        {
            //  Setup regex method
            Regex HasUpperCase = new Regex("[A-Z]+");
            Regex HasLowerCase = new Regex("[a-z]+");
            Regex HasNumber = new Regex("[0-9]+");
            // Accepted specials are ! " £ $ % ^ & * ( ) ] [ \ @ # ~ ?; characters such as - _ . or
            // space do not count.
            Regex HasSpecialCharacter = new Regex("[!\"£$%^&*()\\]\\[\\\\@#~?]+");

            PasswordValidationResult ReturnValue = PasswordValidationResult.Valid;

            // A plain assignment is enough here because this is the first check and ReturnValue is
            // still Valid.
            if (Password.Length < MinimumPasswordLength) ReturnValue = PasswordValidationResult.DoesNotMeatMinimumLength;

            if (Password.Length > MaxPasswordLength) ReturnValue |= PasswordValidationResult.PasswordExceedsMaximumLength;

            // These classes cover ASCII letters only, so accented letters satisfy neither the
            // upper-case nor the lower-case rule.
            if (!HasUpperCase.IsMatch(Password)) ReturnValue |= PasswordValidationResult.DoesNotContainUpperCaseLetter;
            if (!HasLowerCase.IsMatch(Password)) ReturnValue |= PasswordValidationResult.DoesNotContainLowerCaseLetter;
            if (!HasNumber.IsMatch(Password)) ReturnValue |= PasswordValidationResult.DoesNotContainNumber;
            if (!HasSpecialCharacter.IsMatch(Password)) ReturnValue |= PasswordValidationResult.DoesNotContainSpecialCharacter;
            if (IsKeyBoardRow(Password)) ReturnValue |= PasswordValidationResult.KeyBoardRow;

            return ReturnValue;
        }
        #endregion
    }
}
