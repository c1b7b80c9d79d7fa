/*
 * Holds one funding campaign as read from JSON through the JsonPropertyName mappings, plus
 * view-only members marked JsonIgnore. GameCover loads its image lazily: it shows the shared logo
 * until the background fetch succeeds and raises a change notice. AddCreditsCommand opens a pledge
 * page for this campaign and caps the pledge at what the session can afford and the goal still
 * needs. The Is* flags each test DistIDRef against one fixed number so the view can pick a store
 * badge.
 */
using System;
using System.Text.Json.Serialization;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using App;

/// <summary>
/// A game whose campaign collects credits toward its funding goal.
/// </summary>
public sealed class FundingGame : ViewModelBase
{
	/// <summary>
	/// Stays null until an image fetch returns a bitmap. While it is null, every read of GameCover
	/// starts another fetch.
	/// </summary>
	private BitmapSource? gameCover;

	/// <summary>
	/// Title ID for the Campaign
	/// </summary>
	[JsonPropertyName("TitleID")]
	public int TitleID { get; set; }

	/// <summary>
	/// Name of the Campaign
	/// </summary>
	[JsonPropertyName("Name")]
	public string Name { get; set; } = string.Empty;

	/// <summary>
	/// The total number of requests.
	/// </summary>
	[JsonPropertyName("requests")]
	public int Requests { get; set; }

	/// <summary>
	/// The percentage of the progressbar.
	/// </summary>
	[JsonPropertyName("funded_percentage")]
	public int FundedPercentage { get; set; }

	/// <summary>
	/// The amount of credits needed for the goal.
	/// </summary>
	[JsonPropertyName("credits_needed")]
	public int CreditsNeeded { get; set; }

	/// <summary>
	/// Aurora's UserID
	/// </summary>
	[JsonPropertyName("user_id")]
	public int UserId { get; set; }

	/// <summary>
	/// Amount of credits the user has for the campaign
	/// </summary>
	[JsonPropertyName("chucredits")]
	public int Chucredits { get; set; }

	/// <summary>
	/// The game's cover image.
	/// </summary>
	[JsonIgnore]
	public BitmapSource GameCover
	{
		get
		{
			if (gameCover is not null) return gameCover;
			GetGameCover();
			return GlobalState.logoImage;
		}
		private set => gameCover = value;
	}

	/// <summary>
	/// Runs without being awaited. A non-null bitmap is stored through the private setter. The
	/// change notice then makes bindings read GameCover again and get the cached cover. A null
	/// result leaves the field unset, so the next read tries again.
	/// </summary>
	private async void GetGameCover()
	{
		BitmapSource? bitmap = await ImageService.GetImageAsync(TitleID);

		if (bitmap is not null)
		{
			GameCover = bitmap;
			OnPropertyChanged(nameof(GameCover));
		}
	}

	/// <summary>
	/// Assigned Distribution ID
	/// </summary>
	[JsonPropertyName("distIDRef")]
	public int DistIDRef { get; set; }

	/// <summary>
	/// When the campaign was requested; the requests page lists the newest first.
	/// </summary>
	public DateTime Date { get; set; }

	/// <summary>
	/// Whether funding is complete or not.
	/// </summary>
	[JsonIgnore]
	public bool IsFunded => CreditsNeeded <= 0;

	/// <summary>
	/// Add credits command.
	/// </summary>
	[JsonIgnore]
	public RelayCommand AddCreditsCommand =>
		new(async (_) => {
			// A new command is built on every read of this property. It can run only while
			// CreditsNeeded is above zero, which is the opposite of IsFunded.
			ViewModelExtensions.ConfigureViewModel<CreditSubmissionViewModel>(
				FrameworkContent.Navigate<PageView>(string.Empty),
				viewModel => {
					viewModel.accountId = DistIDRef;
					viewModel.referenceId = TitleID;
					viewModel.session = this;
					// The pledge limit is the smaller of the session's credits and CreditsNeeded.
					// For example, 300 credits against 120 needed gives 120, and 50 credits gives
					// 50.
					viewModel.MaxCredits = ImageService.GetSession().Credits >= CreditsNeeded ? CreditsNeeded : ImageService.GetSession().Credits;
				});
		}, (_) => CreditsNeeded > 0);

	/// <summary>
	/// Expects the root ContentPanel's first child to be the library view. Children[0] throws when
	/// the panel is empty, and a first child of another type does nothing.
	/// LoadQueuesAsync is not awaited.
	/// </summary>
	internal void RefreshCardView()
	{
		LibraryView? view = ViewContextLocator.RootView.ContentPanel.Children[0] as LibraryView;
		if (view is not null)
			((LibraryViewModel)view.DataContext).LoadQueuesAsync();
	}

	/// <summary>
	/// A DistIDRef of 0 is also the value an int keeps when the JSON has no distIDRef, so such
	/// campaigns report true here.
	/// </summary>
	[JsonIgnore]
	public bool IsCHChoice => DistIDRef == 0;

	/// <summary>
	/// Whether the campaign funds a game on Steam.
	/// </summary>
	[JsonIgnore]
	public bool IsSteam => DistIDRef == 1;

	/// <summary>
	/// Whether the campaign funds a game on GOG.
	/// </summary>
	[JsonIgnore]
	public bool IsGog => DistIDRef == 2;

	/// <summary>
	/// Whether the campaign funds a game on EA Play.
	/// </summary>
	[JsonIgnore]
	public bool IsEaPlay => DistIDRef == 3;

	/// <summary>
	/// Whether the campaign funds a game on Windows Store
	/// </summary>
	[JsonIgnore]
	public bool IsWindowsStore => DistIDRef == 4;

	[JsonIgnore]
	public bool IsUbisoftPlus => DistIDRef == 6;

	[JsonIgnore]
	public bool IsUbisoft => DistIDRef == 5;

	[JsonIgnore]
	public bool IsRetail => DistIDRef == 7;

	[JsonIgnore]
	public bool IsOculus => DistIDRef == 8;

	[JsonIgnore]
	public bool IsBethesda => DistIDRef == 9;

	[JsonIgnore]
	public bool IsGamePass => DistIDRef == 10;

	[JsonIgnore]
	public bool IsEpic => DistIDRef == 11;

	[JsonIgnore]
	public bool IsRockstarLauncher => DistIDRef == 12;
}
