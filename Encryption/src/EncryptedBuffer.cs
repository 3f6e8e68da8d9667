/*
 * Carries an AES IV, key and ciphertext as Base64 strings, so the object can go to and from JSON
 * through its public properties. The Get methods decode those strings back to bytes for
 * DataEncryption.DecryptString. DecryptData combines decryption and JSON deserialization in one
 * call.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Encryption
{
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    public class EncryptedBuffer
    {
        #region Constructors
        /// <summary>
        /// Lets Newtonsoft.Json create an instance and then fill in the properties.
        /// </summary>
        public EncryptedBuffer()
        {
        }

        /// <summary>
        /// Convert.ToBase64String throws on null, so all three arrays must be non-null despite
        /// their nullable types.
        /// </summary>
        public EncryptedBuffer(byte[]? InitialisationVector, byte[]? Key, byte[]? EncryptedValue)
        {
            this.InitialisationVector = System.Convert.ToBase64String(InitialisationVector);
            this.Key = System.Convert.ToBase64String(Key);
            this.EncryptedValue = System.Convert.ToBase64String(EncryptedValue);
        }

        #endregion


        #region Properties
        public string? EncryptedValue { get; set; }

        public string? InitialisationVector { get; set; }

        public string? Key { get; set; }

        #endregion


        #region Methods
        public byte[]? GetEncodedBytes()
        {
            return Convert.FromBase64String(EncryptedValue);
        }

        public byte[]? GetIV()
        {
            return Convert.FromBase64String(InitialisationVector);
        }

        public byte[]? GetKey()
        {
            return Convert.FromBase64String(Key);
        }
        
        /// <summary>
        /// Decrypts this buffer's text and parses it as JSON of type T, the same steps as
        /// DataEncryption.DecryptObject&lt;T&gt;.
        /// </summary>
        public T DecryptData<T>()
        {
            string Buffer = DataEncryption.DecryptString(this);
            
            var Serializer = new JsonSerializer();
            return (T)Serializer.Deserialize(new JsonTextReader(new StringReader(Buffer)), typeof(T));
        }

        #endregion
    }
}
