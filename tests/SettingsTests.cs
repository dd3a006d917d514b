using UnityEngine;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests
{
    [Fact]
    public void SoundAndMusicAreOnUntilAMuteKeyHoldsOne()
    {
        PlayerPrefs.DeleteAll();
        Assert.True(GTConstants.IsSoundOn());
        Assert.True(GTConstants.IsMusicOn());

        PlayerPrefs.SetInt(GTConstants.kKEYISSOUNDMUTE, 1);
        Assert.False(GTConstants.IsSoundOn());
        Assert.True(GTConstants.IsMusicOn());
        PlayerPrefs.SetInt(GTConstants.kKEYISMUSICMUTE, 1);
        Assert.False(GTConstants.IsMusicOn());
    }
}
