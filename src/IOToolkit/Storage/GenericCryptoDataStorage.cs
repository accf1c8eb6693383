/*
 * Save turns the value into JSON, encrypts it with a fresh IV and writes the IV followed by the
 * ciphertext to Path, creating the folder first. Load reads the IV back from the head of the file
 * and decrypts the rest. Both use the same derived key.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Assets.Scripts.IOToolkit.Storage
{
    /// <summary>
    /// Keeps one JSON document at Path, encrypted with AES (a random IV written before the data,
    /// the key derived in code). A missing or unreadable file makes Load throw.
    /// </summary>
    public abstract class GenericCryptoDataStorage<T> : IDataStorage<T>
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("IOToolkit.Storage.Salt");
        private const string Passphrase = "IOToolkit.GenericCryptoDataStorage";
        private const int Iterations = 10000;

        /// <summary>
        /// Static in a generic class, so each closed type T derives and caches its own copy; every
        /// copy holds the same bytes.
        /// </summary>
        private static byte[] _key;

        protected GenericCryptoDataStorage(string path)
        {
            Path = path;
        }

        public string Path { get; protected set; }

        private static byte[] Key
        {
            // Derived on first use by PBKDF2 with SHA-256 and 10000 iterations into 32 bytes,
            // which makes an AES-256 key; later reads return the cached array.
            get { return _key ?? (_key = Rfc2898DeriveBytes.Pbkdf2(Passphrase, Salt, Iterations, HashAlgorithmName.SHA256, 32)); }
        }

        public virtual T Load()
        {
            var bytes = File.ReadAllBytes(Path);
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                // AES blocks are 128 bits, so the IV is 16 bytes and the ciphertext starts at
                // offset 16.
                var iv = new byte[aes.BlockSize / 8];
                if (bytes.Length < iv.Length) throw new InvalidDataException("File too short: " + Path);
                global::System.Array.Copy(bytes, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(bytes, iv.Length, bytes.Length - iv.Length);
                    return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(plain));
                }
            }
        }

        public IEnumerable<T> LoadAll()
        {
            // Holds one stored document, so the sequence has exactly one item and throws just as
            // Load does.
            return new[] { Load() };
        }

        public virtual void Save(T data)
        {
            var plain = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                // Each save gets a new IV, so saving the same data twice writes different bytes.
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                {
                    var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    // global:: is needed because the Path property and the enclosing
                    // Assets.Scripts.System namespace would hide System.IO.Path.
                    var directory = global::System.IO.Path.GetDirectoryName(global::System.IO.Path.GetFullPath(Path));
                    if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
                    using (var stream = File.Create(Path))
                    {
                        stream.Write(aes.IV, 0, aes.IV.Length);
                        stream.Write(cipher, 0, cipher.Length);
                    }
                }
            }
        }
    }
}
