/*
 * Serializes objects to JSON with Newtonsoft.Json and encrypts the text with AES, using a fresh
 * random key and IV unless the caller supplies both. The IV, key and ciphertext are packed into an
 * EncryptedBuffer, which the string variants serialize to JSON in turn. Decryption reverses that
 * path: JSON text, then EncryptedBuffer, then AES-decrypted string, then an object of the
 * requested type. Separately, strings are hashed with PBKDF2 into Base64 of a 16-byte salt
 * followed by a 20-byte hash. A string is verified by rehashing it with the salt read back from
 * the stored value.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.Cryptography;

namespace Encryption
{
    [SuppressMessage("ReSharper", "ConvertToUsingDeclaration")]
    public static class DataEncryption
    {
        #region Encryption methods
        /// <summary>
        /// The object is turned into JSON text first, so only what Newtonsoft.Json serializes
        /// survives the round trip back through DecryptObject.
        /// </summary>
        public static EncryptedBuffer EncryptObject(object DecryptedObject)
        {
            JsonSerializer Serializer = new();

            using StringWriter Writer = new();
            Serializer.Serialize(Writer, DecryptedObject);

            return EncryptString(Writer.ToString());
        }

        /// <summary>
        /// Returns the whole EncryptedBuffer as JSON, with IV, Key and EncryptedValue as Base64
        /// strings; DecryptObject&lt;T&gt;(string) or DecryptString(string) read this form back.
        /// </summary>
        public static string EncryptObjectToString(object DecryptedObject)
        {
            EncryptedBuffer EncryptedBuffer = EncryptObject(DecryptedObject);

            JsonSerializer Serializer = JsonSerializer.Create();
            StringWriter Writer = new();

            Serializer.Serialize(Writer, EncryptedBuffer);

            return Writer.ToString();
        }
        
        /// <summary>
        /// Each call generates a new key and IV, so encrypting the same text twice gives different
        /// buffers.
        /// </summary>
        public static EncryptedBuffer EncryptString(string DecryptedString)
        {
            using var Aes = System.Security.Cryptography.Aes.Create();
            Aes.GenerateKey();
            Aes.GenerateIV();

            var Key = Aes.Key;
            var IV = Aes.IV;

            var Encryptor = Aes.CreateEncryptor(Key, IV);
            using MemoryStream MemoryStream = new();
            // Leaving this block disposes the StreamWriter and then the CryptoStream, which writes
            // the final padded block; ToArray must come after it or the last block would be
            // missing.
            using (var cs = new CryptoStream(MemoryStream, Encryptor, CryptoStreamMode.Write))
            {
                using var sw = new StreamWriter(cs);
                sw.Write(DecryptedString);
            }

            return new EncryptedBuffer(IV, Key, MemoryStream.ToArray());
        }

        /// <summary>
        /// If either Key or the IV is null, both are replaced with generated values, so a key
        /// supplied without an IV is discarded. Supplied values must be sizes AES accepts (16, 24
        /// or 32 byte key, 16 byte IV).
        /// </summary>
        public static EncryptedBuffer EncryptString(byte[]? Key, byte[]? InitialisationVector, string DecryptedString)
        {
            using var Aes = System.Security.Cryptography.Aes.Create();

            if (Key == null || InitialisationVector == null)
            {
                Aes.GenerateKey();
                Aes.GenerateIV();

                Key = Aes.Key;
                InitialisationVector = Aes.IV;
            }

            var Encryptor = Aes.CreateEncryptor(Key, InitialisationVector);

            using MemoryStream MemoryStream = new();
            using (var Stream = new CryptoStream(MemoryStream, Encryptor, CryptoStreamMode.Write))
            {
                using var StreamWriter = new StreamWriter(Stream);
                StreamWriter.Write(DecryptedString);
            }

            return new EncryptedBuffer(InitialisationVector, Key, MemoryStream.ToArray());
        }

        /// <summary>
        /// Same output shape as EncryptObjectToString but for raw text, written through an explicit
        /// JsonTextWriter.
        /// </summary>
        public static string EncryptStringAsString(string DecryptedString)
        {
            EncryptedBuffer EncryptedBuffer = EncryptString(DecryptedString);

            using StringWriter Writer = new();
            JsonSerializer Serializer = new();
            Serializer.Serialize(new JsonTextWriter(Writer), EncryptedBuffer);

            return Writer.ToString();
        }
        #endregion


        #region Decryption methods

        /// <summary>
        /// Expects JSON in the form produced by EncryptObjectToString; the key and IV stored in
        /// that JSON are the ones used to decrypt.
        /// </summary>
        public static T DecryptObject<T>(string Buffer)
        {
            var Serialiser = new JsonSerializer();
            EncryptedBuffer DecryptedBuffer = Serialiser.Deserialize<EncryptedBuffer>(new JsonTextReader(new StringReader(Buffer)));

            return DecryptObject<T>(DecryptedBuffer);
        }

        public static T? DecryptObject<T>(EncryptedBuffer Buffer)
        {
            JsonSerializer Serializer = new();

            // The decrypted text is parsed as JSON into T, so it must be text that EncryptObject
            // produced for a compatible type.
            return Serializer.Deserialize<T>(new JsonTextReader(new StringReader(DecryptString(Buffer))));
        }
        
        public static string DecryptString(string Buffer)
        {
            StringReader BufferReader = new(Buffer);
            
            var Serializer = new JsonSerializer();
            EncryptedBuffer? EncryptedBuffer = Serializer.Deserialize<EncryptedBuffer>(new JsonTextReader(BufferReader));

            return DecryptString(EncryptedBuffer);
        }
        
        /// <summary>
        /// Key, IV and ciphertext are decoded from the buffer's Base64 fields; a null field makes
        /// Convert.FromBase64String throw before any decryption starts.
        /// </summary>
        public static string DecryptString(EncryptedBuffer Buffer)
        {
            string Text;

            using (var Aes = System.Security.Cryptography.Aes.Create())
            {
                Aes.Key = Buffer.GetKey();
                Aes.IV = Buffer.GetIV();

                using var DecryptMemoryStream = new MemoryStream(Buffer.GetEncodedBytes());

                var Decryptor = Aes.CreateDecryptor(Aes.Key, Aes.IV);

                using var CryptoStream = new CryptoStream(DecryptMemoryStream, Decryptor, CryptoStreamMode.Read);
                using var StreamReader = new StreamReader(CryptoStream);
                // ReadToEnd drains the CryptoStream to its end, which removes the padding before
                // the text is returned.
                Text = StreamReader.ReadToEnd();
            }

            return Text;
        }

        /// <summary>
        /// A fresh 16-byte random salt is used on every call, so hashing the same string twice
        /// gives different results; check a string against a stored hash with
        /// CompareStringToHashedString.
        /// </summary>
        public static string HashString(string StringToHash)
        {
            byte[] Salt = new byte[16];

            using (RNGCryptoServiceProvider RNG_CSP = new())
            {
                RNG_CSP.GetBytes(Salt);
            }

            return HashString(StringToHash, Salt);
        }

        public static string HashString(string StringToHash, byte[] Salt)
        {
            byte[] Hash;
            // PBKDF2 with 10000 iterations over the string and salt, from which 20 bytes are taken
            // as the hash.
            using (Rfc2898DeriveBytes Pbkdf2 = new(StringToHash, Salt, 10000))
            {
                Hash = Pbkdf2.GetBytes(20);
            }

            // Combine the salt and hash bytes for later use.
            var HashBytes = new byte[36];
            // Layout is bytes 0 to 15 salt and 16 to 35 hash; 36 bytes encode to 48 Base64
            // characters.
            Array.Copy(Salt, 0, HashBytes, 0, 16);
            Array.Copy(Hash, 0, HashBytes, 16, 20);

            return Convert.ToBase64String(HashBytes);
        }

        /// <summary>
        /// Recomputes a hash using the salt held in the first 16 bytes of an existing hash, so the
        /// result equals HashedString exactly when the input string is the same one.
        /// </summary>
        public static string HashString(string StringToHash, string HashedString)
        {
            byte[] Salt = new byte[16];
            byte[] HashBytes = Convert.FromBase64String(HashedString);
            Array.Copy(HashBytes, 0, Salt, 0, 16);

            return HashString(StringToHash, Salt);
        }

        /// <summary>
        /// HashedString must be Base64 decoding to at least 16 bytes, or FromBase64String or
        /// Array.Copy throws. The result is true when the rehash matches character for character.
        /// </summary>
        public static bool CompareStringToHashedString(string UnHashedString, string HashedString)
        {
            byte[] Salt = new byte[16];
            byte[] HashBytes = Convert.FromBase64String(HashedString);
            Array.Copy(HashBytes, 0, Salt, 0, 16);

            var Hash = HashString(UnHashedString, Salt);

            return string.Compare(Hash, HashedString, StringComparison.InvariantCulture) == 0;
        }

        #endregion
    }
}
