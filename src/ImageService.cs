/*
 * Fetches game images and other data over HTTP for numeric game IDs. It keeps downloaded image
 * bytes per ID and records IDs that returned no image so they are not requested again.
 * GetImageAsync checks the byte cache first, then the offline state and the missing set, and only
 * then downloads; every bitmap is built by DecodeBitmap. The list, entry, connection and status
 * methods pass their arguments to SessionHost and cast the returned object to the expected task
 * type. SendRequestAsync builds an authorized GET that carries the token of the session set
 * through SetSession, and reports failure only through the log and the returned status code.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System;
using System.Windows.Media.Imaging;
using System.IO;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Net;

static class ImageService
{
    /// <summary>
    /// SetSession replaces this, and SendRequestAsync reads whichever session is current when it
    /// sends.
    /// </summary>
    private static AppSession _session = new AppSession();
    /// <summary>
    /// Stores raw bytes rather than bitmaps, so each cache hit decodes a fresh frame.
    /// </summary>
    public static ConcurrentDictionary<int, byte[]> ImageCache = new ConcurrentDictionary<int, byte[]>();
    /// <summary>
    /// IDs whose download gave null. Nothing in this class removes them, so later calls get the
    /// logo instead of another request.
    /// </summary>
    private static readonly HashSet<int> NotFoundIcons = new HashSet<int>();

    /// <summary>
    /// One client is shared by all requests, with at most five simultaneous connections to one
    /// server.
    /// </summary>
    public static readonly HttpClient HttpClientInstance = new HttpClient(new HttpClientHandler
    {
        MaxConnectionsPerServer = 5
    });
    /// <summary>
    /// One shared instance becomes the body of every request that SendRequestAsync builds.
    /// </summary>
    internal static readonly StringContent EmptyContent = new StringContent(string.Empty, Encoding.UTF8, StringTable2.Get(-1980124265));

    internal static AppSession GetSession()
    {
        return _session;
    }

    internal static void SetSession(AppSession session)
    {
        _session = session;
    }

    public static async Task<BitmapSource> GetImageAsync(int gameID)
    {
        // ID 0 never reaches the cache or the network.
        if (gameID == 0)
            return null;
        // A cached ID is served even when offline; only uncached IDs fall back to the logo.
        if (ImageCache.TryGetValue(gameID, out byte[] imageArray))
            return DecodeBitmap(imageArray);
        else if (ConnectionMonitor.Instance.IsOffline() || NotFoundIcons.Contains(gameID))
            return GlobalState.logoImage;

        imageArray = await GetBytesAsync($"{ StringTable2.Get(-1980112270) }{ gameID }{ StringTable2.Get(-1980112337) }");
        if (imageArray == null)
        {
            // On the first null result this call returns null, and later calls for the same ID
            // return the logo.
            NotFoundIcons.Add(gameID);
            return null;
        }
        else
            try
            {
                BitmapSource bitmap = DecodeBitmap(imageArray);
                // TryAdd keeps the bytes already stored if another call cached this ID first.
                ImageCache.TryAdd(gameID, imageArray);
                return bitmap;
            }
            catch
            {
                return null;
            }
    }

    public static async Task<BitmapSource> GetThumbnailAsync(int gameID)
    {
        if (gameID == 0)
            return null;
        // Thumbnails are neither cached nor marked as missing, so every call made while online
        // downloads again.
        if (ConnectionMonitor.Instance.IsOffline())
            return null;

        byte[] imageArray = await GetBytesAsync($"{ StringTable2.Get(-1980112216) }{ gameID }{ StringTable2.Get(-1980112294) }");
        if (imageArray == null)
            return null;
        try
        {
            return DecodeBitmap(imageArray);
        }
        catch
        {
            return null;
        }
    }

    public static Task<ObservableCollection<BitmapSource>> GetImagesAsync()
    {
        return (Task<ObservableCollection<BitmapSource>>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetCodeStream(), "7Rol.(d^JR", null);
    }

    internal static BitmapSource DecodeBitmap(byte[] imageArray)
    {
        BitmapFrame frame = BitmapFrame.Create(new MemoryStream(imageArray), BitmapCreateOptions.None, BitmapCacheOption.Default);
        // Freezing lets the frame be used on threads other than the one that decoded it.
        frame.Freeze();
        return frame;
    }

    /// <summary>
    /// The URL is the only argument, and a null result is what the image methods treat as a missing
    /// image.
    /// </summary>
    public static Task<byte[]> GetBytesAsync(string url)
    {
        object[] parameters = new object[] { url };
        return (Task<byte[]>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetCodeStream(), "7Rok7/j_fh", parameters);
    }

    public static Task<bool> CheckConnectionAsync()
    {
        return (Task<bool>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetCodeStream(), "7Rok&;F*Q6", null);
    }

    public static Task<List<GameTitle2>> GetListAsync()
    {
        return (Task<List<GameTitle2>>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetCodeStream(), "7Rol.<^Au:", null);
    }

    public static Task<List<GameInfo>> GetEntriesAsync(int count)
    {
        object[] parameters = new object[] { count };
        return (Task<List<GameInfo>>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetCodeStream(), "7RojtYsL]A", parameters);
    }

    public static Task<Tuple<ResultInfo, HttpStatusCode>> GetWithStatusAsync(int gameProfileId)
    {
        object[] parameters = new object[] { gameProfileId };
        return (Task<Tuple<ResultInfo, HttpStatusCode>>)SessionHost.GetSharedInstance().Invoke(SessionHost.GetCodeStream(), "7RolH[6d,E", parameters);
    }

    internal static async Task<HttpStatusCode> SendRequestAsync(int id)
    {
        try
        {
            var requestObject = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri($"{ StringTable2.Get(-1980112045) }{ id }"),
                Content = EmptyContent
            };
            // The credential is the base64 of the UTF-8 bytes of a resource text, and the scheme
            // comes from StringTable2.
            requestObject.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(StringTable2.Get(-1980106402), Convert.ToBase64String(Encoding.UTF8.GetBytes(ResourceTable.NotRequiredHttpEmailAddress.GetText())));
            // The token is read on every call, so a session replaced with SetSession applies from
            // the next request on.
            requestObject.Headers.Add(StringTable2.Get(-1980106398), GetSession().GetToken());
            HttpResponseMessage response = await HttpClientInstance.SendAsync(requestObject);
            if (!response.IsSuccessStatusCode)
            {
                GlobalState.WriteLog(string.Format(ResourceTable.SeriousSendError.GetText(), response.StatusCode));
                return response.StatusCode;
            }
            return response.StatusCode;
        }
        catch (Exception ex)
        {
            // Returns NoContent instead of throwing, which makes a failed send look the same as a
            // real 204 response.
            GlobalState.WriteLog(string.Format(ResourceTable.SeriousSendError.GetText(), ex.Message));
            return HttpStatusCode.NoContent;
        }
    }
}
