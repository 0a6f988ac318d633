/*
 * Provides text encryption helpers built on AES, plus a reversible character shift. EncryptString
 * and the three-argument DecryptString form the matched pair. Both get a provider from
 * GetProvider, which fixes 128-bit block and key sizes, picks CBC for ios and ECB otherwise, and
 * stretches the passphrase bytes into a key through GetKey. Ciphertext is carried as Base64. The
 * one-argument DecryptString applies the built-in passphrase with windowsPhone settings. The
 * instance method decryptString follows a separate path: it uses the Base64-decoded built-in
 * string directly as the AES key and passes data through one-byte-per-char strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace NorraVan.Service
{
    public class EncryptedString
    {
        /// <summary>
        /// Used as a passphrase by the one-argument DecryptString and Base64-decoded as raw key
        /// bytes by decryptString.
        /// </summary>
        private const string keyToTranslete = "ENCRYPTION_KEY_PLACEHOLDER";
        public static string EncryptString(string plainSourceStringToEncrypt, string passPhrase, MobileType mobileType)
        {
            // Only an exactly empty string short-circuits; whitespace-only input is still
            // encrypted, unlike DecryptString, which trims.
            if (plainSourceStringToEncrypt == string.Empty) return "";

            using (AesManaged provider = GetProvider(Encoding.UTF8.GetBytes(passPhrase), mobileType))
            {
                byte[] source = Encoding.UTF8.GetBytes(plainSourceStringToEncrypt);

                ICryptoTransform e = provider.CreateEncryptor();

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, e, CryptoStreamMode.Write);
                cs.Write(source, 0, source.Length);
                // FlushFinalBlock writes the PKCS7-padded last block; for example, 5 input bytes
                // give 16 cipher bytes and a 24-character Base64 result.
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string EncryptLinear(String value)
        {
            string outst = "";
            for (int i = 0; i <= value.Length - 1; i++)
            {
                // Each char code is raised by 3, so "abc" becomes "def"; a code above 0xFFFC
                // passes 65535 and Convert.ToChar throws OverflowException.
                int b = ((int)value[i]) + 3;
                outst = outst + Convert.ToChar(b).ToString();
            }
            return outst;
        }

        public static string DecryptLinear(String value)
        {
            string outst = "";
            for (int i = 0; i <= value.Length - 1; i++)
            {
                // Undoes EncryptLinear; a char code below 3 goes negative and Convert.ToChar
                // throws OverflowException.
                int b = ((int)value[i]) - 3;
                outst = outst + Convert.ToChar(b).ToString();
            }
            return outst;
        }

        
        public static string DecryptString(string base64StringToDecrypt)
        {
            // Uses windowsPhone, which GetProvider maps to ECB, together with the built-in
            // passphrase.
            return DecryptString(base64StringToDecrypt, keyToTranslete, MobileType.windowsPhone);
        }


        public static string DecryptString(string base64StringToDecrypt, string passphrase, MobileType mobileType)
        {
            string returnstring = "";
            // Empty or whitespace-only input returns ""; a null argument throws at Trim.
            if (base64StringToDecrypt.Trim() != "")
            {

                using (AesManaged provider = GetProvider(Encoding.UTF8.GetBytes(passphrase), mobileType))
                {
                    byte[] source = Convert.FromBase64String(base64StringToDecrypt);

                    // Create a decrytor to perform the stream transform.
                    ICryptoTransform decryptor = provider.CreateDecryptor();

                    // The decryptor strips the PKCS7 padding, and StreamReader decodes the
                    // plaintext as UTF-8 by default, matching EncryptString's encoding.
                    returnstring = new StreamReader(new CryptoStream(new MemoryStream(source, 0, source.Length), decryptor, CryptoStreamMode.Read)).ReadToEnd();

                }

            }

            return returnstring;
        }
        public EncryptedString()
        {
        }

        /// <summary>
        /// Selects the cipher mode in GetProvider: ios gets CBC, the other two get ECB.
        /// </summary>
        public enum MobileType
        {
            ios,
            android,
            windowsPhone
        }

        /// <summary>
        /// Because Mode and Padding are not set here, AesManaged's defaults (CBC, PKCS7) apply, and
        /// the decoded built-in key must have a legal AES length.
        /// </summary>
        public string decryptString(string dataString)
        {
            if (dataString.Trim() != "")
            {
                AesManaged rij = new AesManaged();
                
                byte[] dados = Convert.FromBase64String(dataString);
                byte[] iV = new byte[16];
                byte[] keyBytes = Convert.FromBase64String(keyToTranslete);
                rij.CreateDecryptor();
                ICryptoTransform decryptor = rij.CreateDecryptor(keyBytes, iV);
               
                // The bytes go through encodeBytesToString and come back unchanged from
                // encodeStringToBytes, because every char produced this way is below 256.
                return performCryptoAndEncoding(encodeBytesToString(dados), decryptor);
            }

            return "";
        }

        private string performCryptoAndEncoding(string dataToEncryptOrDecrypt, ICryptoTransform transform)
        {

            //encode dataToEncryptOrDecrypt to bytes
            byte[] bytes = encodeStringToBytes(dataToEncryptOrDecrypt);

            //declare output stream
            MemoryStream outputMemoryStream = new MemoryStream();

            //pass the stream to the CryptoStream controller
            CryptoStream cryptStream = new CryptoStream(outputMemoryStream, transform, CryptoStreamMode.Write);

            //encrypt/decrypt the data
            cryptStream.Write(bytes, 0, bytes.Length);

            //flush the buffer
            cryptStream.FlushFinalBlock();

            //get resulted stream
            outputMemoryStream.Position = 0;
            // Position was reset to 0 first, so the whole output buffer is read back.
            byte[] result = new byte[outputMemoryStream.Length];

            //prepare stream to be read
            outputMemoryStream.Read(result, 0, result.Length);

            //close streams
            cryptStream.Close();
            outputMemoryStream.Close();

            //return encrypted/decrypted data
            return encodeBytesToString(result);
        }


        /// <summary>
        /// The cast keeps only the low 8 bits: 'é' (U+00E9) stays 0xE9, but U+0141 becomes 0x41.
        /// </summary>
        private byte[] encodeStringToBytes(string dataToEncode)
        {
            List<byte> output = new List<byte>();
            char[] chars = dataToEncode.ToCharArray();

            foreach (char c in chars)
            {
                output.Add((byte)c);
            }

            return output.ToArray();
        }

        /// <summary>
        /// Each byte maps to the char with the same code, giving one char per byte.
        /// </summary>
        private string encodeBytesToString(byte[] dataToEncode)
        {
            string output = "";
            foreach (byte b in dataToEncode)
            {
                output += ((char)b).ToString();
            }
            return output;
        }


        private static AesManaged GetProvider(byte[] key, MobileType mobileType)
        {
            AesManaged provider = new AesManaged();

            provider.BlockSize = 128;
            provider.KeySize = 128;
            if (mobileType == MobileType.ios)
                provider.Mode = CipherMode.CBC;
            else
                provider.Mode = CipherMode.ECB;

            provider.Padding = PaddingMode.PKCS7;
            // The generated IV is replaced by a fixed 16-byte array, so encryptor and decryptor
            // agree on the IV without it being stored with the ciphertext.
            provider.GenerateIV();
            provider.IV = new byte[16];

            byte[] keyBytes = GetKey(key, provider);
            provider.Key = keyBytes;
            return provider;
        }

        private static byte[] GetKey(byte[] suggestedKey, SymmetricAlgorithm p)
        {
            byte[] sk = suggestedKey;

            List<byte> retval = new List<byte>();

            // For AES the smallest legal key size is 128 bits, so 16 bytes are taken cyclically:
            // passphrase "abc" gives abcabcabcabcabca, a longer passphrase contributes only its
            // first 16 bytes, and an empty one throws DivideByZeroException.
            for (int i = 0; i < p.LegalKeySizes[0].MinSize; i += 8)
            {
                retval.Add(sk[i / 8 % sk.Length]);
            }
            return retval.ToArray();
        }
    }
}
