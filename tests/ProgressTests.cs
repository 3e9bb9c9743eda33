/*
 * Saves highestLevelBeaten to playerInfo.dat in the test's save folder and reads it back. A fresh
 * game starts at 2, and text that is not a number also reads back as 2.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgressTests {
	[Fact]
	public void SavedLevelIsReadBackAndABadFileGivesTheOneBeforeTheFirst() {
		Play.Scene(0);
		PlayerStats stats = Play.Stats;
		Assert.Equal(2, stats.highestLevelBeaten);
		stats.highestLevelBeaten = 4;
		stats.save();
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "playerInfo.dat")));
		stats.highestLevelBeaten = 0;
		stats.load();
		Assert.Equal(4, stats.highestLevelBeaten);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "playerInfo.dat"), "four");
		stats.load();
		Assert.Equal(2, stats.highestLevelBeaten);
	}
}
