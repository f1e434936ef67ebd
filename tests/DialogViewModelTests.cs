using Xunit;

public class DialogViewModelTests
{
    [Fact]
    public void UpdateNoticeShowsThisVersionAndTheOneTheCheckFound()
    {
        var localizer = new KeyLocalizer();
        AboutViewModelBase notice = new AboutViewModel(localizer);
        string changed = null;
        notice.PropertyChanged += (sender, e) => changed = e.PropertyName;

        Assert.Equal(UpdateChecker.GetVersionLabel(), notice.CurrentVersion);
        Assert.Equal(UpdateChecker.LatestVersion, notice.LatestVersion);
        Assert.Equal("UpdateLabel", notice.UpdateLabel);

        localizer.SetLanguage("en");
        Assert.Equal(string.Empty, changed);
    }

    [Fact]
    public void ExitNoticeFollowsTheLanguageAndOpensOnlyALinkItIsGiven()
    {
        var localizer = new KeyLocalizer();
        ILinkCardViewModel notice = new LinkCardViewModel(localizer);
        string changed = null;
        notice.PropertyChanged += (sender, e) => changed = e.PropertyName;

        Assert.Equal(new[] { "Title", "Text1", "Text2", "Text3" }, new[] { notice.Title, notice.Text1, notice.Text2, notice.Text3 });
        localizer.SetLanguage("en");
        Assert.Equal(string.Empty, changed);
        Assert.False(notice.OpenBrowserCommand.CanExecute(null));
        Assert.True(notice.OpenBrowserCommand.CanExecute("support page"));
    }
}
