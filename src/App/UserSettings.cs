/*
 * Holds the application's user preferences in one lazily created instance and persists them as
 * indented JSON in a settings file under the user's roaming application data folder. Load must run
 * before other code keeps a reference to Instance, because it replaces the static instance with
 * the deserialized one. Load prefers the file in the newer folder, falls back to the older folder
 * (then flags the user as new), and keeps defaults when neither file exists. Save always writes to
 * the newer folder. Many setters raise change notifications only on a real change, and several
 * derive WPF brushes, decoded images or drawing colours from the stored strings and bytes, so
 * deserialization runs that same conversion logic.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using System.IO;
using System.Drawing;
using System.Windows.Input;
using System.Text.Json.Serialization;
using System.Linq;
using IoBitmap = System.Drawing.Bitmap;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Diagnostics;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace App
{
    /// <summary>
    /// Global application settings, persisted as JSON.
    /// Provides central access to UI, theme, hotkey, trainer and login preferences.
    /// </summary>
    public sealed class UserSettings : ViewModelBase
    {
        /// <summary>
        /// Folder of the older settings file; Load reads a.settings from here only when the newer
        /// folder has none.
        /// </summary>
        [JsonIgnore]
        public static readonly string roamingDataDirectory = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\Aurora";

        /// <summary>
        /// Folder that Save writes to and Load checks first.
        /// </summary>
        [JsonIgnore]
        private static readonly string settingsDirectory = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\Aurora-Client";

        [JsonIgnore]
        public static readonly string logDirectory = $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\Aurora-Client\\AuroraClientPartloader.exe";

        /// <summary>
        /// Backing store for Instance: created on first access, and replaced as a whole by Load
        /// after a successful deserialize.
        /// </summary>
        private static UserSettings instance = null;

        /// <summary>
        /// Collection fields start empty rather than null, so a settings file that lacks one of
        /// these keys leaves an empty collection; a key written as JSON null still replaces it with
        /// null.
        /// </summary>
        private Dictionary<string, string> offlineTrainersIndex = new();
        private bool isNewUser;
        private bool textToSpeech;
        private bool includePreviewVersions;
        private bool minimizeToTray;
        private bool minimizeToTrayUsingMinimizeButton = true;
        private bool useMicaEffect = true;
        private ObservableCollection<TrainerEntry2> favoriteTrainers = new();
        private List<int> processWatcherIgnoreList = new();
        private ObservableCollection<GameInfo2> recentGames = new();
        private Dictionary<int, DistributionPlatform2> trainerListDistributionChoice = new();
        private ObservableCollection<string> standaloneTrainerDirectories = new();
        private HashSet<Guid> ignoredMessages = new();
        /// <summary>
        /// These initial values apply to new users and to any key missing from a loaded file; e.g.
        /// the main window is 1310 by 910 until a saved size is read.
        /// </summary>
        private double volume = 0.5;
        private double mainWindowHeight = 910;
        private double mainWindowWidth = 1310;
        private double mainWindowTop;
        private double mainWindowLeft;
        private string lastReadMessageId = string.Empty;
        private bool hasUnreadMessage;
        /// <summary>
        /// Hotkey defaults; the hotkey setters below compare by reference, so replacing one of
        /// these with an equal but new HotKey still counts as a change.
        /// </summary>
        private HotKey muteTrainerHotkey = new(Key.M, ModifierKeys.Control);
        private HotKey activateTrainerHotkey = new(Key.F1, ModifierKeys.None);
        private HotKey defaultStartingHotkey = new(Key.NumPad1, ModifierKeys.None);
        private bool hotkeysMutedAtStart;
        private ControllerButton controllerToggleKey = ControllerButton.LeftThumb;
        private bool autoCenterMainWindowOnStart;
        private bool useDarkMode = true;
        private bool includeThirdParty;
        private bool disableIngameOverlayGlobal;
        private bool mobileAppDisableOverlay = true;
        private bool mobileAppDisableHotkeys = true;
        private VoiceSex2 voiceSex;
        private KeyboardManufacturer keyboardRGBManufacturer;
        private bool keyboardRGB;
        private bool showTrainerChangelog = true;
        private bool showControllerNotifications = true;
        private bool autoLogin;
        private bool enableHardwareAcceleration = true;
        private string headerBackgroundColor = string.Empty;
        private string headerForegroundColor = string.Empty;
        private string headerForegroundColorOrange = string.Empty;
        private string headerForegroundColorWhite = string.Empty;
        private string keyboardRGBActivateColor = "Green";
        private string keyboardRGBDeactivateColor = "Red";
        private string email = string.Empty;
        private string password = string.Empty;
        private bool rememberLogin;
        private string auroraVersion;
        private bool useProcessWatcher = true;
        private bool autoDownloadOfflineTrainers = true;
        private bool hideGlobalSearchButton;
        private bool expandFavoriteList;
        private bool hideFavoriteExpandButton;
        private TrainerView trainerViewMode;
        private bool freeUserWelcomeMessageShown;

        /// <summary>
        /// Lazy and unsynchronized: the first access on any thread builds a defaults instance, and
        /// code that stores that object before Load runs keeps the defaults, because Load swaps the
        /// static field.
        /// </summary>
        public static UserSettings Instance
        {
            get
            {
                instance ??= new UserSettings();
                return instance;
            }
        }

        /// <summary>
        /// Path of the settings file in the older folder, read only for migration.
        /// </summary>
        private static string GetSettingsFileLocation() => Path.Combine(roamingDataDirectory, "a.settings");

        /// <summary>
        /// Path of the settings file in the newer folder, used by Load, Save and
        /// OpenSettingsFolder.
        /// </summary>
        private static string GetSettingsFileLocationNew() => Path.Combine(settingsDirectory, "a.settings");

        public static void Load()
        {
            try
            {
                // Set only when the file comes from the older folder, so the user can be flagged
                // as new after the values are read.
                bool migrated = false;
                string sourcePath;

                // The newer location wins when both files exist, so the older file is ignored once
                // a Save has written the newer one.
                if (File.Exists(GetSettingsFileLocationNew()))
                {
                    sourcePath = GetSettingsFileLocationNew();
                }
                else if (File.Exists(GetSettingsFileLocation()))
                {
                    sourcePath = GetSettingsFileLocation();
                    migrated = true; // old Aurora settings → new path
                }
                else
                {
                    // No file anywhere: this access creates the defaults instance, fills the
                    // header brushes from the current theme resources and marks the user as new;
                    // nothing reaches disk until Save runs.
                    Instance.RefreshHeaderColors();
                    Instance.IsNewUser = true; // first launch with new settings system
                    return;
                }

                // Deserialization calls the public setters in the order the keys appear in the
                // file, so colour parsing, image decoding and the dark-mode refresh all run during
                // the read.
                instance = JsonSerializer.Deserialize<UserSettings>(File.ReadAllBytes(sourcePath));
                // A file taken from the older folder keeps its values but still marks the user as
                // new; the next Save writes those values to the newer folder.
                if (migrated)
                    instance.IsNewUser = true;
            }
            catch (Exception ex)
            {
                // Read and parse failures are only logged; instance keeps its previous value, and
                // if that was null the next Instance access creates defaults.
                GlobalState.WriteLog("Error Loading Settings: " + ex.Message);
            }
        }

        /// <summary>
        /// Serializes the current Instance, creating a defaults instance if none exists, as
        /// indented UTF-8 JSON and overwrites the newer file; CreateDirectory does nothing when the
        /// folder already exists.
        /// </summary>
        public static void Save()
        {
            try
            {
                Directory.CreateDirectory(settingsDirectory);
                File.WriteAllBytes(GetSettingsFileLocationNew(), JsonSerializer.SerializeToUtf8Bytes(Instance, new JsonSerializerOptions() { WriteIndented = true }));
            }
            catch (Exception ex)
            {
                // Logging is wrapped too, so a failing log write can't escape Save; both failures
                // are then dropped.
                try
                {
                    GlobalState.WriteLog($"[{DateTime.Now.ToString(CultureInfo.InvariantCulture)}]: Error Saving Settings: " + ex);
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// A new command object is built on each property read. It checks only the newer file, so
        /// settings that still sit only in the older folder produce the "no settings file" message.
        /// </summary>
        [JsonIgnore]
        public RelayCommand OpenSettingsFolder => new(o =>
        {
            if (!File.Exists(GetSettingsFileLocationNew()))
            {
                _ = MessageBox.Show("No settings file has been generated yet. Please start a trainer to generate said file.", "No setting file found", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            try
            {
                // explorer.exe with /select opens the containing folder with the file highlighted;
                // the path is quoted so spaces in it survive, and start failures are swallowed.
                Process.Start(new ProcessStartInfo("explorer.exe", @"/select, """ + GetSettingsFileLocationNew() + @"""") { UseShellExecute = true });
            }
            catch
            {
                return;
            }
        }, null);

        /// <summary>
        /// Collection properties are reassigned as a whole on load and raise no notification when
        /// set; changes made to the collection in place are what the next Save writes.
        /// </summary>
        [JsonPropertyName("OfflineTrainersIndex")]
        public Dictionary<string, string> OfflineTrainersIndex
        {
            get => this.offlineTrainersIndex;
            set => this.offlineTrainersIndex = value;
        }

        /// <summary>
        /// Set by Load for first runs and migrated files; the setter raises no change notification.
        /// </summary>
        [JsonPropertyName("IsNewUser")]
        public bool IsNewUser
        {
            get => this.isNewUser;
            set => this.isNewUser = value;
        }

        /// <summary>
        /// Notifying setters like this one return early on an equal value, so bindings refresh only
        /// on a real change.
        /// </summary>
        [JsonPropertyName("TextToSpeech")]
        public bool TextToSpeech
        {
            get => this.textToSpeech;
            set
            {
                if (value == this.textToSpeech) return;

                this.textToSpeech = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("IncludePreviewVersions")]
        public bool IncludePreviewVersions
        {
            get => this.includePreviewVersions;
            set
            {
                if (value == this.includePreviewVersions) return;

                this.includePreviewVersions = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("MinimizeToTray")]
        public bool MinimizeToTray
        {
            get => this.minimizeToTray;
            set
            {
                if (value == this.minimizeToTray) return;

                this.minimizeToTray = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("MinimizeToTrayUsingMinimizeButton")]
        public bool MinimizeToTrayUsingMinimizeButton
        {
            get => this.minimizeToTrayUsingMinimizeButton;
            set
            {
                if (value == this.minimizeToTrayUsingMinimizeButton) return;

                this.minimizeToTrayUsingMinimizeButton = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("UseMicaEffect")]
        public bool UseMicaEffect
        {
            get => this.useMicaEffect;
            set
            {
                if(value == this.useMicaEffect) return;

                this.useMicaEffect = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("FavoriteTrainers")]
        public ObservableCollection<TrainerEntry2> FavoriteTrainers
        {
            get => this.favoriteTrainers;
            set => this.favoriteTrainers = value;
        }

        [JsonPropertyName("ProcessWatcherIgnoreList")]
        public List<int> ProcessWatcherIgnoreList
        {
            get => this.processWatcherIgnoreList;
            set => this.processWatcherIgnoreList = value;
        }

        [JsonPropertyName("RecentGames")]
        public ObservableCollection<GameInfo2> RecentGames
        {
            get => this.recentGames;
            set => this.recentGames = value;
        }

        [JsonPropertyName("TrainerListDistributionChoice")]
        public Dictionary<int, DistributionPlatform2> TrainerListDistributionChoice
        {
            get => this.trainerListDistributionChoice;
            set => this.trainerListDistributionChoice = value;
        }

        [JsonPropertyName("StandaloneTrainerDirectories")]
        public ObservableCollection<string> StandaloneTrainerDirectories
        {
            get => this.standaloneTrainerDirectories;
            set => this.standaloneTrainerDirectories = value;
        }

        [JsonPropertyName("IgnoredMessages")]
        public HashSet<Guid> IgnoredMessages
        {
            get => this.ignoredMessages;
            set => this.ignoredMessages = value;
        }

        /// <summary>
        /// Plain setters like this one raise no notification, so a binding is not refreshed when
        /// code changes the value.
        /// </summary>
        [JsonPropertyName("Volume")]
        public double Volume
        {
            get => this.volume;
            set => this.volume = value;
        }

        [JsonPropertyName("MainWindowHeight")]
        public double MainWindowHeight
        {
            get => this.mainWindowHeight;
            set => this.mainWindowHeight = value;
        }

        [JsonPropertyName("MainWindowWidth")]
        public double MainWindowWidth
        {
            get => this.mainWindowWidth;
            set => this.mainWindowWidth = value;
        }

        [JsonPropertyName("MainWindowTop")]
        public double MainWindowTop
        {
            get => this.mainWindowTop;
            set => this.mainWindowTop = value;
        }

        [JsonPropertyName("MainWindowLeft")]
        public double MainWindowLeft
        {
            get => this.mainWindowLeft;
            set => this.mainWindowLeft = value;
        }

        /// <summary>
        /// Stored under the key LastReadMessage while the field holds the message id.
        /// </summary>
        [JsonPropertyName("LastReadMessage")]
        public string LastReadMessage
        {
            get => this.lastReadMessageId;
            set => this.lastReadMessageId = value;
        }

        /// <summary>
        /// Not saved, so it starts as false on every launch.
        /// </summary>
        [JsonIgnore]
        public bool HasUnreadMessage
        {
            get => this.hasUnreadMessage;
            set
            {
                if(value == this.hasUnreadMessage) return;

                this.hasUnreadMessage = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// ReferenceEquals: assigning the identical object is skipped, but a new HotKey with the
        /// same keys notifies.
        /// </summary>
        [JsonPropertyName("MuteTrainerHotkey")]
        public HotKey MuteTrainerHotkey
        {
            get => this.muteTrainerHotkey;
            set
            {
                if (ReferenceEquals(value, this.muteTrainerHotkey)) return;

                this.muteTrainerHotkey = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("ActivateTrainerHotkey")]
        public HotKey ActivateTrainerHotkey
        {
            get => this.activateTrainerHotkey;
            set
            {
                if (ReferenceEquals(value, this.activateTrainerHotkey)) return;

                this.activateTrainerHotkey = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("DefaultStartingHotkey")]
        public HotKey DefaultStartingHotkey
        {
            get => this.defaultStartingHotkey;
            set
            {
                if (ReferenceEquals(value, this.defaultStartingHotkey)) return;

                this.defaultStartingHotkey = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("HotkeysMutedAtStart")]
        public bool HotkeysMutedAtStart
        {
            get => this.hotkeysMutedAtStart;
            set => this.hotkeysMutedAtStart = value;
        }

        /// <summary>
        /// No equality check, so every assignment notifies, including the same value.
        /// </summary>
        [JsonPropertyName("ControllerToggleKey")]
        public ControllerButton ControllerToggleKey
        {
            get => this.controllerToggleKey;
            set
            {
                this.controllerToggleKey = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("AutoCenterMainWindowOnStart")]
        public bool AutoCenterMainWindowOnStart
        {
            get => this.autoCenterMainWindowOnStart;
            set => this.autoCenterMainWindowOnStart = value;
        }

        /// <summary>
        /// Dark mode is the default; a change swaps theme dictionaries before refreshing the header
        /// brushes.
        /// </summary>
        [JsonPropertyName("UseDarkMode")]
        public bool UseDarkMode
        {
            get => this.useDarkMode;
            set
            {
                // Re-assigning the current value still re-reads header brushes from the loaded
                // resources; during Load this runs when the file holds true, which matches the
                // default.
                if (value == this.useDarkMode)
                {
                    RefreshHeaderColors(); // re-apply to make sure everything is up to date
                    return;
                }

                this.useDarkMode = value;
                this.OnPropertyChanged();

                // Dictionaries are swapped before the refresh so that FindResource in
                // RefreshHeaderColors sees the new theme's brushes.
                UpdateThemeBrushes(value ? ColorTheme.Dark : ColorTheme.Light);
                RefreshHeaderColors();
            }
        }

        [JsonPropertyName("IncludeThirdParty")]
        public bool IncludeThirdParty
        {
            get => this.includeThirdParty;
            set
            {
                if (value == this.includeThirdParty) return;

                this.includeThirdParty = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only header parts with no custom colour string get the theme brush, so custom colours
        /// survive a theme switch. All five notifications fire every time so bound views re-read
        /// every brush and the image. FindResource throws if a key is missing from the loaded
        /// dictionaries, and each resource must be a SolidColorBrush for the cast to succeed.
        /// </summary>
        internal void RefreshHeaderColors() 
        {
            if (String.IsNullOrEmpty(HeaderBackgroundColor))
                HeaderBackgroundBrushInternal = (SolidColorBrush)Application.Current.FindResource("base-100-brush");

            if (String.IsNullOrEmpty(HeaderForegroundColor))
                HeaderForegroundBrushInternal = (SolidColorBrush)Application.Current.FindResource("base-content-brush");

            if (String.IsNullOrEmpty(HeaderForegroundColorOrange))
                HeaderForegroundOrangeBrushInternal = (SolidColorBrush)Application.Current.FindResource($"primary-brush");

            if (String.IsNullOrEmpty(HeaderForegroundColorWhite))
                HeaderForegroundWhiteBrushInternal = (SolidColorBrush)Application.Current.FindResource("primary-content-brush");

            // An absent or empty stored image clears the displayed header image; a stored image
            // keeps its decoded form.
            if (HeaderBackgroundImage == null || HeaderBackgroundImage.Length == 0)
                HeaderBackgroundImageInternal = null;

            OnPropertyChanged(nameof(HeaderBackgroundBrushInternal));
            OnPropertyChanged(nameof(HeaderForegroundBrushInternal));
            OnPropertyChanged(nameof(HeaderForegroundOrangeBrushInternal));
            OnPropertyChanged(nameof(HeaderForegroundWhiteBrushInternal));
            OnPropertyChanged(nameof(HeaderBackgroundImageInternal));
        }

        /// <summary>
        /// Clearing removes every merged dictionary of the application, including any not added
        /// here. The three are re-added in a fixed order, and WPF searches merged dictionaries from
        /// last to first, so a key in the Corporate file wins over the same key earlier. Dark gives
        /// WickedDark.xaml, ISK.xaml, CorporateDark.xaml; Light gives WickedLight.xaml, ISK.xaml,
        /// Corporate.xaml.
        /// </summary>
        internal static void UpdateThemeBrushes(ColorTheme mode)
        {
            Application.Current.Resources.MergedDictionaries.Clear();
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri($"Theme/Wicked{mode.ToString()}.xaml", UriKind.RelativeOrAbsolute) });
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri($"Theme/ISK.xaml", UriKind.RelativeOrAbsolute) });
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri($"Theme/Corporate{(mode == ColorTheme.Dark ? "Dark" : "")}.xaml", UriKind.Relative) });

            // Window attributes are applied again after a theme swap only while the Mica effect is
            // on and a root view exists.
            if (Instance.UseMicaEffect && ViewContextLocator.RootView != null)
                WindowExtensions.ApplyDwmAttributes(ViewContextLocator.RootView);
        }

        [JsonPropertyName("DisableIngameOverlayGlobal")]
        public bool DisableIngameOverlayGlobal
        {
            get => this.disableIngameOverlayGlobal;
            set
            {
                if (value == this.disableIngameOverlayGlobal) return;

                this.disableIngameOverlayGlobal = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("MobileAppDisableOverlay")]
        public bool MobileAppDisableOverlay
        {
            get => this.mobileAppDisableOverlay;
            set
            {
                if (value == this.mobileAppDisableOverlay) return;

                this.mobileAppDisableOverlay = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("MobileAppDisableHotkeys")]
        public bool MobileAppDisableHotkeys
        {
            get => this.mobileAppDisableHotkeys;
            set
            {
                if (value == this.mobileAppDisableHotkeys) return;

                this.mobileAppDisableHotkeys = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as an empty array, which AvatarImageBitmap shows as the default avatar.
        /// </summary>
        private byte[] avatarImage = Array.Empty<byte>();

        /// <summary>
        /// Array comparison is by reference, so a new array with identical bytes is decoded again.
        /// </summary>
        [JsonPropertyName("AvatarImage")]
        public byte[] AvatarImage
        {
            get => this.avatarImage;
            set
            {
                if (value == this.avatarImage)
                    return;

                this.avatarImage = value;

                // Only non-empty bytes are decoded and announce a new bitmap; the notification for
                // the raw bytes follows in every case that gets past the equality check.
                if(value != null && value.Length > 0)
                {
                    this.avatarImageBitmap = ImageService.DecodeBitmap(value);
                    this.OnPropertyChanged(nameof(this.AvatarImageBitmap));
                }

                this.OnPropertyChanged();
            }
        }

        private BitmapSource avatarImageBitmap;

        /// <summary>
        /// Falls back to the default avatar while no bitmap has been decoded.
        /// </summary>
        [JsonIgnore]
        public BitmapSource AvatarImageBitmap => this.avatarImageBitmap ?? GlobalState.DefaultAvatar;

        public enum VoiceSex2 { Male, Female }

        /// <summary>
        /// Every member in declaration order, Male then Female, built again on each read.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<VoiceSex2> VoiceSexTypesValues => (IEnumerable<VoiceSex2>)Enum.GetValues(typeof(VoiceSex2));

        [JsonPropertyName("VoiceSex")]
        public VoiceSex2 VoiceSex
        {
            get => this.voiceSex;
            set => this.voiceSex = value;
        }

        public enum KeyboardManufacturer { Corsair, Logitech, Razer, Roccat, SteelSeries, Asus }

        /// <summary>
        /// Every manufacturer member in declaration order, built again on each read.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<KeyboardManufacturer> KeyboardManufacturerValues => (IEnumerable<KeyboardManufacturer>)Enum.GetValues(typeof(KeyboardManufacturer));

        /// <summary>
        /// Order -1 places this key before all properties with the default order 0 when
        /// serializing, so it is also set first when a saved file is loaded.
        /// </summary>
        [JsonPropertyName("KeyboardRGBManufacturer")]
        [JsonPropertyOrder(-1)]
        public KeyboardManufacturer KeyboardRGBManufacturer
        {
            get => this.keyboardRGBManufacturer;
            set => this.keyboardRGBManufacturer = value;
        }

        [JsonPropertyName("KeyboardRGB")]
        public bool KeyboardRGB
        {
            get => this.keyboardRGB;
            set
            {
                if (value == this.keyboardRGB) return;

                this.keyboardRGB = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("ShowTrainerChangelog")]
        public bool ShowTrainerChangelog
        {
            get => this.showTrainerChangelog;
            set
            {
                if (value == this.showTrainerChangelog) return;

                this.showTrainerChangelog = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("ShowControllerNotifications")]
        public bool ShowControllerNotifications
        {
            get => this.showControllerNotifications;
            set
            {
                if (value == this.showControllerNotifications) return;

                this.showControllerNotifications = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("AutoLogin")]
        public bool AutoLogin
        {
            get => this.autoLogin;
            set
            {
                if (value == this.autoLogin) return;

                this.autoLogin = value;
                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("EnableHardwareAcceleration")]
        public bool EnableHardwareAcceleration
        {
            get => this.enableHardwareAcceleration;
            set
            {
                if(value == this.enableHardwareAcceleration) return;

                this.enableHardwareAcceleration = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Brush for the header background: parsed from HeaderBackgroundColor or, when that is
        /// empty, the theme resource set by RefreshHeaderColors; not saved.
        /// </summary>
        [JsonIgnore]
        public SolidColorBrush HeaderBackgroundBrushInternal { get; set; }
        /// <summary>
        /// ColorTranslator.FromHtml accepts hex strings and named colours; e.g. "#FF8000" gives
        /// A=255, R=255, G=128, B=0, which becomes a WPF brush with the same channels.
        /// </summary>
        [JsonPropertyName("HeaderBackgroundColor")]
        public string HeaderBackgroundColor
        {
            get => this.headerBackgroundColor;
            set
            {
                if (value == this.headerBackgroundColor) return;

                // Null and empty are both stored as empty, and the brush falls back to the theme
                // resource.
                if (String.IsNullOrEmpty(value))
                {
                    this.headerBackgroundColor = String.Empty;
                    this.OnPropertyChanged();
                    RefreshHeaderColors();
                    return;
                }

                // An unparseable string is dropped silently: the stored string, the brush and the
                // notifications all stay unchanged.
                try
                {
                    var converted = ColorTranslator.FromHtml(value);

                    HeaderBackgroundBrushInternal = new SolidColorBrush(System.Windows.Media.Color.FromArgb(converted.A, converted.R, converted.G, converted.B));
                    this.headerBackgroundColor = value;
                    this.OnPropertyChanged();
                    this.OnPropertyChanged(nameof(HeaderBackgroundBrushInternal));
                }
                catch { }
            }
        }

        [JsonIgnore]
        public SolidColorBrush HeaderForegroundBrushInternal { get; set; }
        /// <summary>
        /// Same parsing and fallback rules as HeaderBackgroundColor, applied to the main foreground
        /// brush.
        /// </summary>
        [JsonPropertyName("HeaderForegroundColor")]
        public string HeaderForegroundColor
        {
            get => this.headerForegroundColor;
            set
            {
                if (value == this.headerForegroundColor) return;

                if (String.IsNullOrEmpty(value))
                {
                    this.headerForegroundColor = String.Empty;
                    this.OnPropertyChanged();
                    RefreshHeaderColors();
                    return;
                }

                try
                {
                    var converted = ColorTranslator.FromHtml(value);

                    HeaderForegroundBrushInternal = new SolidColorBrush(System.Windows.Media.Color.FromArgb(converted.A, converted.R, converted.G, converted.B));
                    this.headerForegroundColor = value;
                    this.OnPropertyChanged();
                    this.OnPropertyChanged(nameof(HeaderForegroundBrushInternal));
                }
                catch { }
            }
        }

        [JsonIgnore]
        public SolidColorBrush HeaderForegroundOrangeBrushInternal { get; set; }
        /// <summary>
        /// Same parsing and fallback rules as HeaderBackgroundColor; an empty value falls back to
        /// the primary theme brush.
        /// </summary>
        [JsonPropertyName("HeaderForegroundColorOrange")]
        public string HeaderForegroundColorOrange
        {
            get => this.headerForegroundColorOrange;
            set
            {
                if (value == this.headerForegroundColorOrange) return;


                if (String.IsNullOrEmpty(value))
                {
                    this.headerForegroundColorOrange = String.Empty;
                    this.OnPropertyChanged();
                    RefreshHeaderColors();
                    return;
                }

                try
                {
                    var converted = ColorTranslator.FromHtml(value);

                    HeaderForegroundOrangeBrushInternal = new SolidColorBrush(System.Windows.Media.Color.FromArgb(converted.A, converted.R, converted.G, converted.B));
                    this.headerForegroundColorOrange = value;
                    this.OnPropertyChanged();
                    this.OnPropertyChanged(nameof(HeaderForegroundOrangeBrushInternal));
                }
                catch { }
            }
        }

        [JsonIgnore]
        public SolidColorBrush HeaderForegroundWhiteBrushInternal { get; set; }
        /// <summary>
        /// Same parsing and fallback rules as HeaderBackgroundColor; an empty value falls back to
        /// the primary content theme brush.
        /// </summary>
        [JsonPropertyName("HeaderForegroundColorWhite")]
        public string HeaderForegroundColorWhite
        {
            get => this.headerForegroundColorWhite;
            set
            {
                if (value == this.headerForegroundColorWhite) return;


                if (String.IsNullOrEmpty(value))
                {
                    this.headerForegroundColorWhite = String.Empty;
                    this.OnPropertyChanged();
                    RefreshHeaderColors();
                    return;
                }

                try
                {
                    var converted = ColorTranslator.FromHtml(value);

                    HeaderForegroundWhiteBrushInternal = new SolidColorBrush(System.Windows.Media.Color.FromArgb(converted.A, converted.R, converted.G, converted.B));
                    this.headerForegroundColorWhite = value;
                    this.OnPropertyChanged();
                    this.OnPropertyChanged(nameof(HeaderForegroundWhiteBrushInternal));
                }
                catch { }
            }
        }

        /// <summary>
        /// Decoded header image, set by the HeaderBackgroundImage setter or cleared by
        /// RefreshHeaderColors; not saved.
        /// </summary>
        [JsonIgnore]
        public ImageSource HeaderBackgroundImageInternal { get; set; }

        private byte[] headerBackgroundImage;

        /// <summary>
        /// Null clears the decoded image. A decode failure is swallowed before either field
        /// changes, so the previous bytes and image stay. Comparison is by array reference.
        /// </summary>
        [JsonPropertyName("HeaderBackgroundImage")]
        public byte[] HeaderBackgroundImage
        {
            get => this.headerBackgroundImage;
            set
            {
                if (value == this.headerBackgroundImage) return;

                try
                {
                    HeaderBackgroundImageInternal = value == null ? null : ImageService.DecodeBitmap(value);
                    this.headerBackgroundImage = value;

                    this.OnPropertyChanged();
                    this.OnPropertyChanged(nameof(HeaderBackgroundImageInternal));
                }
                catch { }
            }
        }

        /// <summary>
        /// The stored string starts as "Green", matching the initial drawing colour below.
        /// </summary>
        [JsonPropertyName("KeyboardRGBActivateColor")]
        public string KeyboardRGBActivateColor
        {
            get => this.keyboardRGBActivateColor;
            set
            {
                if (value == this.keyboardRGBActivateColor) return;

                try
                {
                    var converted = ColorTranslator.FromHtml(value);

                    KeyboardRGBActivateColorInternal = converted;
                    this.keyboardRGBActivateColor = value;
                    this.OnPropertyChanged();
                }
                catch
                {
                    KeyboardRGBActivateColorInternal = System.Drawing.Color.Green;
                }
            }
        }

        /// <summary>
        /// Starts as Green so it matches the default string before any setter runs; a loaded file
        /// holding "Green" hits the equality check and leaves this untouched.
        /// </summary>
        [JsonIgnore]
        public System.Drawing.Color KeyboardRGBActivateColorInternal = System.Drawing.Color.Green;

        /// <summary>
        /// Same rules as KeyboardRGBActivateColor, with Red as the fallback colour.
        /// </summary>
        [JsonPropertyName("KeyboardRGBDeactivateColor")]
        public string KeyboardRGBDeactivateColor
        {
            get => this.keyboardRGBDeactivateColor;
            set
            {
                if (value == this.keyboardRGBDeactivateColor) return;

                try
                {
                    var converted = ColorTranslator.FromHtml(value);

                    KeyboardRGBDeactivateColorInternal = converted;
                    this.keyboardRGBDeactivateColor = value;
                    this.OnPropertyChanged();
                }
                catch
                {
                    KeyboardRGBDeactivateColorInternal = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Starts as Red to match the default string "Red".
        /// </summary>
        [JsonIgnore]
        public System.Drawing.Color KeyboardRGBDeactivateColorInternal = System.Drawing.Color.Red;

        [JsonPropertyName("Email")]
        public string Email
        {
            get => this.email;
            set => this.email = value;
        }

        /// <summary>
        /// Plain text held in memory only; ProtectedPassword carries the value in the file under
        /// the key Password.
        /// </summary>
        [JsonIgnore]
        public string Password
        {
            get => this.password;
            set => this.password = value;
        }

        /// <summary>
        /// The password as saved: encrypted for the current Windows user. A password saved in plain text before is read as it is.
        /// </summary>
        [JsonPropertyName("Password")]
        public string ProtectedPassword
        {
            // Each read encrypts again and returns Base64; a null or empty password passes through
            // unchanged, so no encryption call runs for it.
            get => string.IsNullOrEmpty(this.password) ? this.password : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(this.password), null, DataProtectionScope.CurrentUser));
            set
            {
                try
                {
                    // Any failure falls back to the raw string: text that isn't Base64, ciphertext
                    // from another Windows user, or null. A plain-text password that happens to be
                    // valid Base64 is still tried as ciphertext first and kept as it is when
                    // decryption fails.
                    this.password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
                }
                catch (Exception)
                {
                    this.password = value;
                }
            }
        }

        /// <summary>
        /// Plain flag with no notification; the login flow reads it directly.
        /// </summary>
        [JsonPropertyName("RememberLogin")]
        public bool RememberLogin
        {
            get => this.rememberLogin;
            set => this.rememberLogin = value;
        }

        /*
         * Some properties are internal and just used within the application. We use JsonIgnore to prevent these properties from being serialized and saved.
         */

        [JsonPropertyName("AuroraVersion")]
        public string AuroraVersion
        {
            get => this.auroraVersion;
            set => this.auroraVersion = value;
        }

        /// <summary>
        /// Plain flag with no notification, persisted like the others.
        /// </summary>
        [JsonPropertyName("UseProcessWatcher")]
        public bool UseProcessWatcher
        {
            get => this.useProcessWatcher;
            set => this.useProcessWatcher = value;
        }

        /// <summary>
        /// No equality check and no notification; the value is only stored.
        /// </summary>
        [JsonPropertyName("AutoDownloadOfflineTrainers")]
        public bool AutoDownloadOfflineTrainers
        {
            get => this.autoDownloadOfflineTrainers;
            set
            {
                this.autoDownloadOfflineTrainers = value;
            }
        }

        /// <summary>
        /// Notifies only on a real change.
        /// </summary>
        [JsonPropertyName("HideGlobalSearchButton")]
        public bool HideGlobalSearchButton
        {
            get => this.hideGlobalSearchButton;
            set
            {
                if(value == this.hideGlobalSearchButton) return;

                this.hideGlobalSearchButton = value;

                this.OnPropertyChanged();
            }
        }

        [JsonPropertyName("ExpandFavoriteList")]
        public bool ExpandFavoriteList
        {
            get => this.expandFavoriteList;
            set
            {
                if (value == this.expandFavoriteList) return;

                this.expandFavoriteList = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Notifies only on a real change, like ExpandFavoriteList.
        /// </summary>
        [JsonPropertyName("HideFavoriteExpandButton")]
        public bool HideFavoriteExpandButton
        {
            get => this.hideFavoriteExpandButton;
            set
            {
                if (value == this.hideFavoriteExpandButton) return;

                this.hideFavoriteExpandButton = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Enum compared by value, so re-assigning the current mode is skipped.
        /// </summary>
        [JsonPropertyName("TrainerViewMode")]
        public TrainerView TrainerViewMode
        {
            get => this.trainerViewMode;
            set
            {
                if (value == this.trainerViewMode) return;

                this.trainerViewMode = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Plain flag with no notification; once set and saved it stays set across launches.
        /// </summary>
        [JsonPropertyName("FreeUserWelcomeMessageShown")]
        public bool FreeUserWelcomeMessageShown
        {
            get => freeUserWelcomeMessageShown;
            set => freeUserWelcomeMessageShown = value;
        }
    }
}
