/*
 * Copies a stream into a new MemoryStream, gzip-compressing or decompressing it in 1024-byte reads
 * from the input's current position. The result is rewound to position 0 so callers can read it at
 * once.
 */
using System.IO;
using ICSharpCode.SharpZipLib.GZip;

namespace WelreTro.Utils {
    public class CompressionHelper {
        public static MemoryStream GetCompressedStreamCopy(Stream input) {
            MemoryStream output = new MemoryStream();
            var compressedOutput = new GZipOutputStream(output);
            byte[] data = new byte[1024];
            int read = 0;
            while (true) {
                read = input.Read(data, 0, 1024);
                if (read == 0) {
                    break;
                }
                compressedOutput.Write(data, 0, read);
            }
            // Finish writes the gzip trailer without closing the MemoryStream, so it can still be
            // rewound and returned.
            compressedOutput.Finish();
            output.Seek(0, SeekOrigin.Begin);
            return output;
        }

        public static MemoryStream GetUncompressedStreamCopy(Stream input) {
            MemoryStream output = new MemoryStream();
            var compressedInput = new GZipInputStream(input);
            byte[] data = new byte[1024];
            int read = 0;
            while (true) {
                read = compressedInput.Read(data, 0, 1024);
                // A read of 0 means the end of the decompressed data.
                if (read == 0) {
                    break;
                }
                output.Write(data, 0, read);
            }
            output.Seek(0, SeekOrigin.Begin);
            return output;
        }
    }
}
