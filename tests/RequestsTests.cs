using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using App;
using Xunit;

public class RequestsTests
{
    [Fact]
    public void Each_store_number_sets_only_its_own_store_flag()
    {
        var flags = new (DistributionPlatform2 Store, Func<FundingGame, bool> IsSet)[]
        {
            (DistributionPlatform2.None, game => game.IsCHChoice),
            (DistributionPlatform2.Steam, game => game.IsSteam),
            (DistributionPlatform2.GOG, game => game.IsGog),
            (DistributionPlatform2.EAPlay, game => game.IsEaPlay),
            (DistributionPlatform2.WindowsStore, game => game.IsWindowsStore),
            (DistributionPlatform2.UbisoftConnect, game => game.IsUbisoft),
            (DistributionPlatform2.UbisoftPlus, game => game.IsUbisoftPlus),
            (DistributionPlatform2.Retail, game => game.IsRetail),
            (DistributionPlatform2.Oculus, game => game.IsOculus),
            (DistributionPlatform2.Bethesda, game => game.IsBethesda),
            (DistributionPlatform2.XboxGamePass, game => game.IsGamePass),
            (DistributionPlatform2.Epic, game => game.IsEpic),
            (DistributionPlatform2.RockstarLauncher, game => game.IsRockstarLauncher),
        };

        foreach (var (store, _) in flags)
        {
            FundingGame game = new FundingGame { DistIDRef = (int)store };
            Assert.Equal(flags.Select(flag => flag.Store == store), flags.Select(flag => flag.IsSet(game)));
        }
    }

    [Fact]
    public void The_pledge_page_gets_the_campaign_store_and_title_and_a_signed_out_user_can_pledge_nothing()
    {
        FundingGame game = new FundingGame { DistIDRef = (int)DistributionPlatform2.Epic, TitleID = 4321, CreditsNeeded = 120 };
        Assert.True(game.AddCreditsCommand.CanExecute(null));
        Assert.False(new FundingGame { CreditsNeeded = 0 }.AddCreditsCommand.CanExecute(null));

        // AddCreditsCommand opens the (WPF) pledge page, then sets up its view model with this
        // lambda of FundingGame's, which is run here on its own.
        MethodInfo configure = typeof(FundingGame).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
            .Where(method => method.Name.StartsWith("<get_AddCreditsCommand>"))
            .Single(method => method.GetParameters().Select(parameter => parameter.ParameterType).SequenceEqual(new[] { typeof(CreditSubmissionViewModel) }));
        CreditSubmissionViewModel page = new CreditSubmissionViewModel();
        configure.Invoke(game, new object[] { page });

        // SubmitRequest sends { accountId, Credits, referenceId }.
        Assert.Equal((int)DistributionPlatform2.Epic, page.accountId);
        Assert.Equal(4321, page.referenceId);
        Assert.Same(game, page.session);
        Assert.Equal(0, page.MaxCredits);
    }

    [Fact]
    public void Set_to_max_pledges_the_most_the_page_allows()
    {
        CreditSubmissionViewModel page = new CreditSubmissionViewModel { MaxCredits = 120, Credits = 5 };

        page.SetToMaxCommand.Execute(null);

        Assert.Equal(120, page.Credits);
    }

    [Fact]
    public void A_game_name_of_letters_digits_and_spaces_passes_and_any_other_gives_its_error_key()
    {
        GameSubmitViewModel form = new GameSubmitViewModel();
        List<string> rechecked = new List<string>();
        form.ErrorsChanged += (sender, e) => rechecked.Add(e.PropertyName);

        Assert.Equal(new[] { "SelectedGameTitle" }, form.GetErrors(nameof(GameSubmitViewModel.GameName)).Cast<string>());
        Assert.True(form.HasError);

        form.GameName = "Half Life 2";
        Assert.Empty(form.GetErrors(nameof(GameSubmitViewModel.GameName)));
        Assert.False(form.HasError);

        form.GameName = "Half-Life";
        Assert.Equal(new[] { "SelectedGameTitle" }, form.GetErrors(nameof(GameSubmitViewModel.GameName)).Cast<string>());

        // The pattern's $ also matches before a last line break, which the second check catches.
        form.GameName = "Portal\n";
        Assert.Equal(new[] { "SelectedGameTitleLine" }, form.GetErrors(nameof(GameSubmitViewModel.GameName)).Cast<string>());
        Assert.True(form.HasError);

        Assert.Empty(form.GetErrors(nameof(GameSubmitViewModel.DistributionChoice)));
        Assert.Equal(Enumerable.Repeat(nameof(GameSubmitViewModel.GameName), 3), rechecked);
    }
}
