/*
 * Holds process-wide state that the static constructor sets up once. This covers separator sets,
 * the current selection, folders under the executable's directory, three image caches read from a
 * data stream, the game collections and two images. The other members are helpers that share this
 * state. LoadAllGamesAsync refills the game collection, WriteLog appends under a lock, Restart
 * relaunches or ends the process, IsFileLocked probes for exclusive access, and ShowErrorPage
 * switches the trainer view to its debug page.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Media.Imaging;
#nullable enable

internal static class GlobalState
{
	public static readonly Random Random;

	public static readonly char[] Separators;

	public static readonly string[] LineSeparators;

	public static bool IsInitialized;

	internal static bool IsRestarting;

	/// <summary>
	/// -1 means nothing is selected. The field is volatile, so reads on other threads see the
	/// latest write.
	/// </summary>
	public static volatile int SelectedIndex;

	public static volatile string SelectedName;

	public static readonly string ExecutablePath;

	public static readonly string ExecutableDirectory;

	public static readonly string ConfigPath;

	public static readonly string CachePath;

	public static readonly string BackupPath;

	public static readonly string ProfilePath;

	public static readonly string LogPath;

	public static readonly string TempPath;

	internal static readonly ImageCache PrimaryCache;

	internal static readonly ImageCache SecondaryCache;

	internal static readonly ImageCache TertiaryCache;

	private static readonly ObservableCollection<GameTitle2> _gameList;

	private static readonly ObservableCollection<GameTitle2> _alternateGameList;

	private static readonly ObservableCollection<TrainerInfo> _gameGroups;

	private static bool _isUpdatingGames;

	private static readonly ObservableCollection<GameTitle2> _allGames;

	internal static BitmapImage? logoImage;

	internal static BitmapImage? bannerImage;

	private static readonly object _logLock;

	/// <summary>
	/// Each read allocates a new array and returns a span over it.
	/// </summary>
	internal static ReadOnlySpan<byte> StubNameBytes
	{
		get
		{
			return new byte[]
			{
				69, 120, 97, 109, 112, 108, 101, 115, 111, 102,
				116, 32, 84, 114, 97, 105, 110, 101, 114, 32,
				83, 116, 117, 98
			};
		}
	}

	public static ObservableCollection<TrainerInfo> GetGameGroups()
	{
		return _gameGroups;
	}

	public static ObservableCollection<GameTitle2> AllGamesList => _allGames;

	static GlobalState()
	{
		Random = new Random();
		Separators = new char[2] { ';', '|' };
		LineSeparators = new string[2] { Environment.NewLine, StringTable2.GetString(-1980109100) };
		IsInitialized = true;
		SelectedIndex = -1;
		SelectedName = string.Empty;
		ExecutablePath = Environment.ProcessPath;
		// Every folder path below is relative to the directory that holds the running executable.
		ExecutableDirectory = Path.GetDirectoryName(ExecutablePath);
		ConfigPath = Path.Combine(ExecutableDirectory, StringTable2.GetString(-1980109092));
		CachePath = Path.Combine(ExecutableDirectory, StringTable2.GetString(-1980109080));
		BackupPath = Path.Combine(ExecutableDirectory, StringTable2.GetString(-1980109180));
		ProfilePath = Path.Combine(ExecutableDirectory, StringTable2.GetString(-1980109160));
		LogPath = Path.Combine(ExecutableDirectory, StringTable2.GetString(-1980109143));
		TempPath = Path.Combine(ExecutableDirectory, StringTable2.GetString(-1980109121));
		// Must run before anything reads the caches. An exception thrown here escapes the static
		// constructor and leaves the type unusable.
		LoadCaches(ref PrimaryCache, ref SecondaryCache, ref TertiaryCache);
		_gameList = new ObservableCollection<GameTitle2>();
		_alternateGameList = new ObservableCollection<GameTitle2>();
		_gameGroups = new ObservableCollection<TrainerInfo>();
		// _isUpdatingGames is still false at this point, so _allGames always refers to _gameList.
		_allGames = (_isUpdatingGames ? _alternateGameList : _gameList);
		_logLock = new object();
		// Only an IOException is swallowed, and it leaves the unassigned image fields null; any
		// other exception escapes the constructor.
		try
		{
			LoadImages();
		}
		catch (IOException)
		{
		}
	}

	/// <summary>
	/// Kept out of the static constructor, so that an imaging assembly that cannot be loaded
	/// (a FileNotFoundException) is caught there like any other IOException.
	/// </summary>
	private static void LoadImages()
	{
		logoImage = new BitmapImage(new Uri(StringTable2.GetString(-1980109301)));
		bannerImage = new BitmapImage(new Uri(StringTable2.GetString(-1980109255)));
	}

	/// <summary>
	/// The avatar shown until the user picks one: the program's logo.
	/// </summary>
	public static BitmapSource? DefaultAvatar => logoImage;

	public static async Task LoadAllGamesAsync()
	{
		List<GameTitle2>? list = await ImageService.GetListAsync();
		// A null result leaves the current list untouched.
		if (list != null)
		{
			_isUpdatingGames = true;
			// The same collection is cleared and refilled rather than replaced, so bound views
			// keep their reference and receive a reset followed by one add per item.
			AllGamesList.Clear();
			foreach (GameTitle2 item in list)
			{
				AllGamesList.Add(item);
			}
			_isUpdatingGames = false;
		}
	}

	public static void WriteLog(string message)
	{
		lock (_logLock)
		{
			// The lock serializes appends from threads in this process. Each line starts with the
			// local time in short format.
			File.AppendAllText(LogPath, DateTime.Now.ToShortTimeString() + StringTable2.GetString(-1980117293) + message + Environment.NewLine);
		}
	}

	public static void Restart(bool isRestart)
	{
		Process.Start(new ProcessStartInfo
		{
			Arguments = StringTable2.GetString(-1980112408) + Environment.ProcessPath + StringTable2.GetString(-1980124666),
			WindowStyle = ProcessWindowStyle.Hidden,
			CreateNoWindow = true,
			FileName = StringTable2.GetString(-1980112481),
			UseShellExecute = true
		});
		// On restart, IsRestarting is set and the main window is asked to close, so normal
		// shutdown runs. Otherwise the process is killed at once.
		if (isRestart)
		{
			IsRestarting = true;
			Process.GetCurrentProcess().CloseMainWindow();
		}
		else
		{
			Process.GetCurrentProcess().Kill();
		}
	}

	public static bool IsFileLocked(string filePath)
	{
		try
		{
			// FileShare.None fails with an IOException while any other handle is open on the file.
			// A missing file also throws an IOException subclass, so it too is reported as locked.
			using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			{
				fileStream.Close();
			}
		}
		catch (IOException)
		{
			return true;
		}
		return false;
	}

	public static void ShowErrorPage()
	{
		SoundPlayer.PlayNotification(SoundPlayer.Notification.Error, true);
		var context = ViewContextLocator.GetRootDataContext();
		// Without a root context or a trainer view, only the sound plays.
		if (context != null && context.TrainerView != null)
		{
			context.TrainerView.SelectedTrainerPage = App.TrainerPage.Debug;
		}
	}

	internal static string JoinNames(App.DistributionPlatform2[] platforms)
	{
		IEnumerable<string> names = platforms.Select((App.DistributionPlatform2 x) => Enum.GetName(x)?.ToUpper() + StringTable2.GetString(-1980109108));
		// Each name is uppercased and given a suffix, the results are concatenated, and trailing
		// '/' characters are trimmed. An undefined enum value adds only its suffix, and an empty
		// array yields an empty string.
		return string.Concat(names.ToArray()).TrimEnd('/');
	}

	private static void LoadCaches(ref ImageCache primary, ref ImageCache secondary, ref ImageCache tertiary)
	{
		object[] array = new object[3] { primary, secondary, tertiary };
		ApiClient2 client = SessionHost.GetSharedInstance();
		Stream stream = SessionHost.OpenDataStream();
		try
		{
			client.Deserialize(stream, "PLACEHOLDER_KEY", array);
		}
		finally
		{
			// The slots are copied back even when Deserialize throws, and the exception still
			// propagates afterwards.
			primary = (ImageCache)array[0];
			secondary = (ImageCache)array[1];
			tertiary = (ImageCache)array[2];
		}
	}
}
