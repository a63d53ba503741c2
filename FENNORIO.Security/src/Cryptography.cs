/*
 * Encrypts and decrypts files or byte arrays with DES in the provider's default CBC mode with
 * PKCS7 padding, using one static key and IV shared by every call, so output of either Encrypt
 * overload can be read back by either Decrypt overload. The file-based methods stream the source
 * in 100-byte chunks through a CryptoStream into memory and return the whole result as an array,
 * which the save methods then write to the destination. A missing source yields null and nothing
 * is written. Two helpers convert between strings and bytes one char per byte.
 */
using System.Security.Cryptography;
using System.IO;

namespace FENNORIO.Security
{
    public class Cryptography
    {
        /// <summary>
        /// Key and IV are shared by all calls; changing either makes previously produced ciphertext
        /// undecryptable.
        /// </summary>
        private static byte[] Key = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
        private static byte[] IV = new byte[] { 193, 10, 127, 60, 209, 199, 240, 108 };
        /// <summary>
        /// Block size is in bits; 64 is the only size DES accepts, and any other value makes the
        /// setter throw.
        /// </summary>
        const int DES_BLOCK_SIZE = 64;
        const int BUFFER_SIZE = 100;
        private static DES CreateCryptor()
        {
            // Crear el algoritmo de cifrado
            DES CryptAlgorithm = new DESCryptoServiceProvider();
            CryptAlgorithm.BlockSize = DES_BLOCK_SIZE;
            CryptAlgorithm.Key = Key;
            CryptAlgorithm.IV = IV;
            return CryptAlgorithm;
        }
        public static void EncryptAndSaveFile(string Source, string Dest)
        {
            // Null means the source file did not exist, so no destination file is created.
            byte[] cypher = Encrypt(Source);
            if (cypher != null)
            {
                // FileMode.Create replaces any existing destination file.
                FileStream saveCypher = new FileStream(Dest, FileMode.Create, FileAccess.Write);
                BinaryWriter sWriter = new BinaryWriter(saveCypher);
                sWriter.Write(cypher);
                sWriter.Flush();
                sWriter.Close();
                saveCypher.Close();
            }
        }
        public static void DecryptAndSaveFile(string Source, string Dest)
        {
            byte[] plain = Decrypt(Source);
            if (plain != null)
            {
                FileStream savePlain = new FileStream(Dest, FileMode.Create, FileAccess.Write);
                BinaryWriter sWriter = new BinaryWriter(savePlain);
                sWriter.Write(plain);
                sWriter.Flush();
                sWriter.Close();
                savePlain.Close();
            }
        }
        public static byte[] Encrypt(string FileName)
        {
            if (!File.Exists(FileName)) { return null; }
            FileStream fSource = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            MemoryStream sOut = new MemoryStream();
            DES des = CreateCryptor();
            CryptoStream cStream = new CryptoStream(sOut, des.CreateEncryptor(), CryptoStreamMode.Write);
            long lLen = fSource.Length;
            long lPos = 0;
            int Read = 0;
            byte[] cBuffer = new byte[BUFFER_SIZE];
            // Reads until the length measured at open is consumed; lPos advances by the actual
            // bytes read, so a 250-byte file is read as 100, 100 and 50.
            while (lPos < lLen)
            {
                Read = fSource.Read(cBuffer, 0, BUFFER_SIZE);
                cStream.Write(cBuffer, 0, Read);
                lPos += Read;
            }
            // Pads and writes the last block before ToArray, so ciphertext length is the next
            // multiple of 8 above the input: 250 bytes become 256, and 256 become 264.
            cStream.FlushFinalBlock();
            byte[] cypher = sOut.ToArray();
            cStream.Close();
            sOut.Close();
            fSource.Close();
            return cypher;
        }
        public static byte[] Encrypt(byte[] Data)
        {
            MemoryStream sOut = new MemoryStream();
            DES des = CreateCryptor();
            CryptoStream cStream = new CryptoStream(sOut, des.CreateEncryptor(), CryptoStreamMode.Write);
            // An empty array still encrypts to one 8-byte padding block.
            cStream.Write(Data, 0, Data.Length);
            cStream.FlushFinalBlock();
            byte[] cypher = sOut.ToArray();
            cStream.Close();
            sOut.Close();
            return cypher;
        }
        public static byte[] Decrypt(string FileName)
        {
            if (!File.Exists(FileName)) { return null; }
            FileStream fSource = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            MemoryStream sOut = new MemoryStream();
            DES des = CreateCryptor();
            CryptoStream cStream = new CryptoStream(sOut, des.CreateDecryptor(), CryptoStreamMode.Write);
            long lLen = fSource.Length;
            long lPos = 0;
            int Read = 0;
            byte[] cBuffer = new byte[BUFFER_SIZE];
            while (lPos < lLen)
            {
                Read = fSource.Read(cBuffer, 0, BUFFER_SIZE);
                cStream.Write(cBuffer, 0, Read);
                lPos += Read;
            }
            // Removes the padding; throws CryptographicException if the input length is not a
            // multiple of 8 or the padding does not check out, as with a different key.
            cStream.FlushFinalBlock();
            byte[] plain = sOut.ToArray();
            cStream.Close();
            sOut.Close();
            fSource.Close();
            return plain;
        }
        public static byte[] Decrypt(byte[] Data)
        {
            MemoryStream sOut = new MemoryStream();
            DES des = CreateCryptor();
            CryptoStream cStream = new CryptoStream(sOut, des.CreateDecryptor(), CryptoStreamMode.Write);
            cStream.Write(Data, 0, Data.Length);
            cStream.FlushFinalBlock();
            byte[] plain = sOut.ToArray();
            cStream.Close();
            sOut.Close();
            return plain;
        }
        public static byte[] StringToByteArray(string Source)
        {
            // An empty string returns null rather than an empty array, and a null string throws.
            if (Source.Length <= 0) { return null; }
            byte[] bytes = new byte[Source.Length];
            char[] chars = Source.ToCharArray();
            for (int i = 0; i < chars.Length && i < bytes.Length; i++)
            {
                // The cast keeps only the low 8 bits, so 'é' (233) survives but U+0100 becomes 0.
                bytes[i] = (byte)chars[i];
            }
            return bytes;
        }
        public static char[] ByteToCharArray(byte[] Source)
        {
            if (Source == null) { return null; }
            char[] chars = new char[Source.Length];
            for (int i = 0; i < chars.Length && i < Source.Length; i++)
                chars[i] = (char)Source[i];
            return chars;
        }
    }
}
