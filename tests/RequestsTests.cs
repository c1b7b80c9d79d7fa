using System.Collections.Generic;
using System.Linq;
using App;
using Xunit;

public class RequestsTests
{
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
