/*
 * Downloads a URL into a stream, completing the request at the headers so the body is read as a
 * stream. When both a progress sink and a Content-Length exist, copied bytes become a percentage
 * and 100 is reported at the end; otherwise a plain copy runs. The private copy helper checks its
 * streams and reports the running byte total after each write.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

internal static partial class AppHelpers
{
    public static Task DownloadToStreamAsync(this HttpClient client, string url, Stream destination, IProgress<float>? progress, CancellationToken cancellationToken)
    {
        async Task DownloadAsync()
        {
            long? contentLength;
            using var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            contentLength = response.Content.Headers.ContentLength;
            using var source = await response.Content.ReadAsStreamAsync();
            // Without a known length no percentage can be computed, so no progress is reported at
            // all.
            if (progress == null || !contentLength.HasValue)
            {
                await source.CopyToAsync(destination);
            }
            else
            {
                var byteProgress = new Progress<long>(ReportBytes);
                await source.CopyToWithProgressAsync(destination, 81920, byteProgress, cancellationToken);
                // Reports exactly 100 once copying finishes, whatever the last computed fraction
                // was.
                progress.Report(100);
            }

            void ReportBytes(long bytes)
            {
                // For example, 40,960 bytes of an 81,920-byte body gives 50.
                progress!.Report((float)bytes / contentLength!.Value * 100f);
            }
        }

        return DownloadAsync();
    }

    private static Task CopyToWithProgressAsync(this Stream source, Stream destination, int bufferSize, IProgress<long> progress,
        CancellationToken cancellationToken)
    {
        async Task CopyAsync()
        {
            if (!source.CanRead)
            {
                throw new ArgumentException("Has to be readable", "source");
            }

            if (!destination.CanWrite)
            {
                throw new ArgumentException("Has to be writable", "destination");
            }

            if (bufferSize < 0)
            {
                throw new ArgumentOutOfRangeException("Must be positive");
            }

            var buffer = new byte[bufferSize];
            long totalBytesRead = 0;
            while (true)
            {
                var bytesRead = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false);
                // A zero-byte read marks the end of the source and ends the loop.
                if (bytesRead == 0)
                {
                    break;
                }

                await destination.WriteAsync(buffer, 0, bytesRead, cancellationToken).ConfigureAwait(false);

                totalBytesRead += bytesRead;
                // The cumulative total is reported, not the chunk size, since ReportBytes divides
                // it by the full content length.
                progress?.Report(totalBytesRead);
            }
        }

        return CopyAsync();
    }
}
