/*
 * Encrypts and decrypts with RSA block by block. Encryption reads at most the key size in bytes
 * minus 11 per block and writes each ciphertext block; decryption reads full key-size blocks back.
 * The RSAParameters overloads import the key into a temporary provider and hand off to the
 * provider overloads. Text is taken as UTF-8 for encryption and as Base64 for decryption. Every
 * result is a MemoryStream rewound to the start.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace WelreTro.Utils {
    public class RSAEncryptionHelper {

        public static RSAParameters GenerateKeyPair(RSAStrength strength) {
            // The strength value cast to int is the key size in bits; exporting with true includes
            // the private parts.
            using (var rsa = new RSACryptoServiceProvider((int)strength))
                return rsa.ExportParameters(true);
        }

        public static RSAParameters GetPublicKey(RSAParameters pair) {
            // Only modulus and exponent are copied, so the result can encrypt but not decrypt.
            return new RSAParameters() { Modulus = pair.Modulus, Exponent = pair.Exponent };
        }

        public static MemoryStream Encrypt(string input, RSAParameters pair) {
            using (var rsa = new RSACryptoServiceProvider()) {
                rsa.ImportParameters(pair);
                // UTF-8 keeps every character; ASCII text gives the same bytes as in ASCII encoding.
                return Encrypt(new MemoryStream(Encoding.UTF8.GetBytes(input)), rsa);
            }
        }

        public static MemoryStream Encrypt(Stream input, RSAParameters pair) {
            using (var rsa = new RSACryptoServiceProvider()) {
                rsa.ImportParameters(pair);
                return Encrypt(input, rsa);
            }
        }

        public static MemoryStream Encrypt(string input, RSACryptoServiceProvider rsa) {
            return Encrypt(new MemoryStream(Encoding.UTF8.GetBytes(input)), rsa);
        }

        public static MemoryStream Encrypt(Stream input, RSACryptoServiceProvider rsa) {
            // For a 2048-bit key: 256 bytes minus 11 gives 245 plaintext bytes per block, each
            // becoming 256 bytes of ciphertext.
            int chunkSize = (rsa.KeySize / 8) - 11;
            byte[] chunk = new byte[chunkSize];
            MemoryStream output = new MemoryStream();
            while (true) {
                // A short read makes a smaller block rather than waiting to fill it; each
                // ciphertext block is still a full key size, so decryption is unaffected.
                int bytes = input.Read(chunk, 0, chunkSize);
                if (bytes == 0) {
                    break;
                }
                byte[] actChunk;
                if (bytes != chunkSize) {
                    actChunk = new byte[bytes];
                    // The provider encrypts the whole array, so a partial block is copied to an
                    // array of exactly its length.
                    System.Buffer.BlockCopy(chunk, 0, actChunk, 0, bytes);
                } else {
                    actChunk = chunk;
                }
                // False selects PKCS#1 v1.5 padding, whose 11 bytes of overhead set the chunk size
                // above.
                byte[] encrypted = rsa.Encrypt(actChunk, false);
                output.Write(encrypted, 0, encrypted.Length);
            }
            output.Seek(0, SeekOrigin.Begin);
            return output;
        }

        public static MemoryStream Decrypt(string input, RSACryptoServiceProvider rsa) {
            // The Base64 text must encode the raw bytes produced by the Encrypt methods.
            return Decrypt(new MemoryStream(Convert.FromBase64String(input)), rsa);
        }

        public static MemoryStream Decrypt(Stream input, RSACryptoServiceProvider rsa) {
            // Every ciphertext block is exactly the key size in bytes, e.g. 256 for a 2048-bit
            // key.
            int chunkSize = rsa.KeySize / 8;
            byte[] chunk = new byte[chunkSize];
            MemoryStream output = new MemoryStream();
            while (true) {
                // A stream may return part of a block per read, so reading goes on until the
                // block is whole or the stream ends.
                int bytes = 0, read;
                while (bytes < chunkSize && (read = input.Read(chunk, bytes, chunkSize - bytes)) > 0) bytes += read;
                if (bytes == 0) {
                    break;
                }
                byte[] actChunk;
                if (bytes != chunkSize) {
                    actChunk = new byte[bytes];
                    System.Buffer.BlockCopy(chunk, 0, actChunk, 0, bytes);
                } else {
                    actChunk = chunk;
                }
                byte[] decrypted = rsa.Decrypt(actChunk, false);
                output.Write(decrypted, 0, decrypted.Length);
            }
            output.Seek(0, SeekOrigin.Begin);
            return output;
        }

        public static MemoryStream Decrypt(string input, RSAParameters pair) {
            return Decrypt(new MemoryStream(Convert.FromBase64String(input)), pair);
        }

        public static MemoryStream Decrypt(Stream input, RSAParameters pair) {
            using (var rsa = new RSACryptoServiceProvider()) {
                // The provider is disposed after Decrypt returns; the returned MemoryStream is
                // separate from it.
                rsa.ImportParameters(pair);
                return Decrypt(input, rsa);
            }
        }
    }
}
