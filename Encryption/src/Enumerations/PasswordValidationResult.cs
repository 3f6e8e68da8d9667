/*
 * Flags naming password rule failures; each nonzero value is a separate bit so failures combine
 * with OR, and Valid (0) means no flag is set.
 */
using System;

namespace Encryption.Enumerations
{
    [Flags]
    public enum PasswordValidationResult
    {
        #region Enumerated values
        Valid = 0,
        DoesNotMeatMinimumLength = 0x1,
        DoesNotContainUpperCaseLetter = 0x2,
        DoesNotContainLowerCaseLetter = 0x4,
        DoesNotContainNumber = 0x10,
        DoesNotContainSpecialCharacter = 0x20,
        PasswordExceedsMaximumLength = 0x40,
        RepeatedCharacter = 0x80,
        KeyBoardRow = 0x100,
        Sequence = 0x200,
        #endregion
    }
}
