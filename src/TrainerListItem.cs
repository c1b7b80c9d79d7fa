/*
 * Pairs a game profile with a trainer model for one list entry. The display name comes from the
 * trainer's game title, and the sort order is the trainer's order value cast to int.
 */
using System.Runtime.CompilerServices;
#nullable enable

public sealed class TrainerListItem : NamedItemBase
{
	private readonly GameProfile _gameProfile;

	private readonly TrainerModel _trainerModel;

	public string Name => GetTrainerModel().Game.GetTitle();

	internal TrainerListItem(GameProfile gameProfile, TrainerModel trainerModel)
	{
		_gameProfile = gameProfile;
		_trainerModel = trainerModel;
	}

	public GameProfile GetGameProfile()
	{
		return _gameProfile;
	}

	public TrainerModel GetTrainerModel()
	{
		return _trainerModel;
	}

	[SpecialName]
	public int GetSortOrder()
	{
		return (int)GetTrainerModel().GetOrder();
	}
}
