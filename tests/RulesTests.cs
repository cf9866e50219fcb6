/*
 * Checks scoring and progression rules after a fresh start: the star thresholds for a level time,
 * which saved results are kept, and where loading the next level leads.
 */
using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void StarsCountTheStarTimesTheLevelTimeIsWithin()
	{
		Play.Start("--level", "2");
		// Thresholds are inclusive: 100 still earns three stars and 180 still earns one.
		Assert.Equal(3, GameCore.GetUserStars(100));
		Assert.Equal(2, GameCore.GetUserStars(100.01f));
		Assert.Equal(1, GameCore.GetUserStars(180));
		Assert.Equal(0, GameCore.GetUserStars(180.01f));
	}

	[Fact]
	public void TheSavedResultKeepsTheLowerTimeAndTheHigherStars()
	{
		Play.Start();
		Assert.True(GameCore.CheckUserBestTime(500));
		UserSettings.SaveLevelResult(3, 100);
		UserSettings.SaveLevelResult(1, 90);
		UserSettings.SaveLevelResult(2, 95);
		Assert.Equal(90, UserSettings.GetLevelTime(-1));
		Assert.Equal(3, UserSettings.GetLevelStars(0));
		// Only a strictly lower time beats the saved best.
		Assert.False(GameCore.CheckUserBestTime(90));
		Assert.True(GameCore.CheckUserBestTime(89.9f));
	}

	[Fact]
	public void TheNextLevelAfterTheLastIsTheLevelSelection()
	{
		Play.Start("--level", "2");
		GameCore.LoadNextLevel();
		Play.Run("frame");
		Assert.Equal(1, Play.Count("scene 1 is not in this build"));
		Assert.Equal(2, Settings.GetActiveLevel());
	}
}
