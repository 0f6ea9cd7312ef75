/*
 * Copies stream contents either into another stream or into a byte array, reading fixed-size
 * chunks until Read returns zero.
 */
namespace PrintEngine.Common.Extensions
{
    using System.IO;

    public static class StreamExtensions
    {
        public static void Write(this Stream destination, Stream source)
        {
            // A seekable source is rewound so its whole content is copied; otherwise copying
            // starts at its current position. The destination is neither rewound nor flushed.
            if (source.CanSeek)
            {
                source.Seek(0, SeekOrigin.Begin);
            }
            
            var buffer = new byte[4096];
            int read;

            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, read);
            }
        }

        public static byte[] ReadAllBytes(this Stream stream)
        {
            const int bufferSize = 1024;
            var buffer = new byte[bufferSize];

            if (stream.CanSeek)
            {
                stream.Position = 0;
            }

            // Disposing the BufferedStream also closes the stream passed in, so the caller's
            // stream can't be used after this call.
            using (var bufferedStream = new BufferedStream(stream))
            {
                using (var memoryStream = new MemoryStream())
                {
                    int count;

                    while ((count = bufferedStream.Read(buffer, 0, bufferSize)) > 0)
                    {
                        memoryStream.Write(buffer, 0, count);
                    }

                    return memoryStream.ToArray();
                }
            }
        }
    }
}
