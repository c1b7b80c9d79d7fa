using System;
using System.Windows.Media;

/// <summary>
///     Plays the voice clips that announce state changes.
/// </summary>
internal static class SoundPlayer
{
	/// <summary>
	///     The player used for all voice clips.
	/// </summary>
	private static readonly MediaPlayer system_sounds = new MediaPlayer();

	/// <summary>
	///     The voice clips that can be played.
	/// </summary>
	public enum Notification
	{
		Activated,
		Deactivated,
		PleaseWait,
		Error,
		TrainerCannotFindGame,
		TrainerActivated,
		HotkeysMuted,
		HotkeysUnmuted,
		ANewTrainerUpdateIsAvailable
	}

	/// <summary>
	///     Plays the clip for the given notification in the configured voice and volume, once the main view exists.
	/// </summary>
	public static async void PlayNotification(Notification instanceOf, bool completion)
	{
		if (ViewContextLocator.RootView == null)
		{
			return;
		}

		system_sounds.Volume = App.UserSettings.Instance.Volume;

		switch (instanceOf)
		{
		case Notification.Activated:
			system_sounds.Open(new Uri(App.UserSettings.Instance.VoiceSex == App.UserSettings.VoiceSex2.Male
				? StringTable2.net(-1980109472)
				: StringTable2.net(-1980109497), UriKind.RelativeOrAbsolute));
			break;
		case Notification.Deactivated:
			system_sounds.Open(new Uri(App.UserSettings.Instance.VoiceSex == App.UserSettings.VoiceSex2.Male
				? StringTable2.net(-1980109531)
				: StringTable2.net(-1980109446), UriKind.RelativeOrAbsolute));
			break;
		case Notification.PleaseWait:
			system_sounds.Open(new Uri(App.UserSettings.Instance.VoiceSex == App.UserSettings.VoiceSex2.Male
				? StringTable2.net(-1980109596)
				: StringTable2.net(-1980109511), UriKind.RelativeOrAbsolute));
			break;
		case Notification.Error:
			system_sounds.Open(new Uri(App.UserSettings.Instance.VoiceSex == App.UserSettings.VoiceSex2.Male
				? StringTable2.net(-1980109666)
				: StringTable2.net(-1980109576), UriKind.RelativeOrAbsolute));
			break;
		case Notification.TrainerCannotFindGame:
			system_sounds.Open(new Uri(App.UserSettings.Instance.VoiceSex == App.UserSettings.VoiceSex2.Male
				? StringTable2.net(-1980109730)
				: StringTable2.net(-1980109643), UriKind.RelativeOrAbsolute));
			break;
		case Notification.TrainerActivated:
			system_sounds.Open(new Uri(App.UserSettings.Instance.VoiceSex == App.UserSettings.VoiceSex2.Male
				? StringTable2.net(-1980109791)
				: StringTable2.net(-1980109704), UriKind.RelativeOrAbsolute));
			break;
		case Notification.HotkeysMuted:
			system_sounds.Open(new Uri(App.UserSettings.Instance.VoiceSex == App.UserSettings.VoiceSex2.Male
				? StringTable2.net(-1980108824)
				: StringTable2.net(-1980108861), UriKind.RelativeOrAbsolute));
			break;
		case Notification.HotkeysUnmuted:
			system_sounds.Open(new Uri(App.UserSettings.Instance.VoiceSex == App.UserSettings.VoiceSex2.Male
				? StringTable2.net(-1980108875)
				: StringTable2.net(-1980108914), UriKind.RelativeOrAbsolute));
			break;
		case Notification.ANewTrainerUpdateIsAvailable:
			system_sounds.Open(new Uri(App.UserSettings.Instance.VoiceSex == App.UserSettings.VoiceSex2.Male
				? StringTable2.net(-1980109042)
				: StringTable2.net(-1980108971), UriKind.RelativeOrAbsolute));
			break;
		default:
			throw new ArgumentOutOfRangeException(StringTable2.net(-1980109000), instanceOf, null);
		}

		system_sounds.Play();
	}
}
