/*
 * Exercises the Encryption library: strings and objects are encrypted and decrypted back, secrets
 * are hashed and checked against their hashes, and PasswordValidation reports broken rules as
 * combined flags. No test here opens a database connection.
 */
using Encryption;
using Encryption.Enumerations;
using Xunit;

namespace ApplicationCatalogue.Tests
{
	public class EncryptionTests
	{
		/// <summary>
		/// Payload with two settable properties, encrypted as an object and compared field by field
		/// once decrypted.
		/// </summary>
		public class Secret
		{
			public string Name { get; set; }
			public int Number { get; set; }
		}

		[Fact]
		public void EncryptsAndDecryptsAStringAndAnObject()
		{
			string text = DataEncryption.EncryptStringAsString("the catalogue");
			Assert.DoesNotContain("the catalogue", text);
			Assert.Equal("the catalogue", DataEncryption.DecryptString(text));

			EncryptedBuffer buffer = DataEncryption.EncryptObject(new Secret { Name = "db", Number = 42 });
			Secret back = buffer.DecryptData<Secret>();
			Assert.Equal(("db", 42), (back.Name, back.Number));
			Secret fromText = DataEncryption.DecryptObject<Secret>(DataEncryption.EncryptObjectToString(new Secret { Name = "x", Number = 7 }));
			Assert.Equal(7, fromText.Number);

			// Encrypting with the key and IV taken from an earlier buffer gives the same Key, so
			// one key pair can be reused across several values.
			EncryptedBuffer keyed = DataEncryption.EncryptString(buffer.GetKey(), buffer.GetIV(), "same key");
			Assert.Equal(buffer.Key, keyed.Key);
			Assert.Equal("same key", DataEncryption.DecryptString(keyed));
		}

		[Fact]
		public void HashesAndVerifiesASecret()
		{
			string hash = DataEncryption.HashString("Pa55word!");
			// Two hashes of the same input differ, yet the overload that takes an earlier hash
			// reproduces that hash exactly.
			Assert.NotEqual(hash, DataEncryption.HashString("Pa55word!"));
			Assert.True(DataEncryption.CompareStringToHashedString("Pa55word!", hash));
			// Only the first letter's case differs, so comparison is case-sensitive.
			Assert.False(DataEncryption.CompareStringToHashedString("pa55word!", hash));
			Assert.Equal(hash, DataEncryption.HashString("Pa55word!", hash));
		}

		[Fact]
		public void ChecksPasswordRules()
		{
			PasswordValidation rules = new PasswordValidation();
			Assert.Equal(PasswordValidationResult.Valid, rules.ValidatePasswordRules("Catalogue7!"));
			// Results are flags joined with |, so "ab1" reports three failures at once; it has a
			// lower-case letter and a digit, so those two flags are absent.
			Assert.Equal(PasswordValidationResult.DoesNotMeatMinimumLength | PasswordValidationResult.DoesNotContainUpperCaseLetter |
			             PasswordValidationResult.DoesNotContainSpecialCharacter, rules.ValidatePasswordRules("ab1"));
			// With an explicit minimum of 6 and maximum of 8, the 11-character "Catalogue7!"
			// breaks only the maximum-length rule.
			Assert.Equal(PasswordValidationResult.PasswordExceedsMaximumLength, rules.ValidatePasswordRules("Catalogue7!", 6, 8));
			// "asdfgh" runs along one keyboard row and is flagged KeyBoardRow as well as the three
			// missing character classes; its six characters meet the default minimum, so that flag
			// is absent.
			Assert.Equal(PasswordValidationResult.DoesNotContainUpperCaseLetter | PasswordValidationResult.DoesNotContainNumber |
			             PasswordValidationResult.DoesNotContainSpecialCharacter | PasswordValidationResult.KeyBoardRow,
			             rules.ValidatePasswordRules("asdfgh"));
		}
	}
}
