using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of shared/jobs.md, from its start to what the player sees.
/// </summary>
public class JobTests : GameTest {

	[Fact]
	public void LapsAndTheFinish () {
		var watch = System.Diagnostics.Stopwatch.StartNew();
		PlayerPrefs.SetInt("SOUND", 1);
		Load("Level1");
		ClearHurdle();
		LapCountManagerCS laps = Script<LapCountManagerCS>();
		Assert.Equal(1, laps.CurrentLap);
		RunUntil(() => laps.CurrentLap == 2);
		Run(0.1f);
		Assert.Equal("2/3", laps.LApTExt.text);
		Assert.True(laps.LapCompleteAudio.activeSelf);
		RunUntil(() => laps.CurrentLap == 3);
		Run(1.6f);
		Assert.Equal(1, PlayerPrefs.GetInt("FINAL_LAP"));
		Assert.True(laps.FinalLapAudio.activeSelf);
		RunUntil(() => PlayerPrefs.GetInt("RACE_COMPLETED") == 1);
		Assert.Equal("3/3", laps.LApTExt.text);
		Assert.True(laps.FireWorks.activeSelf);
		Animation clips = Find<Animation>("Main Camera");
		Assert.True(clips.IsPlaying("CamAnimation17_RaceComplete") || clips.IsPlaying("CamAnimation18_RaceComplete2"));
		Run(4.9f);
		Assert.False(Game.LevelCompleteObjects.activeSelf);
		Run(0.2f);
		Assert.True(Game.LevelCompleteObjects.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("IS_LEVEL2_LOCKED"));
		Assert.Equal("Level2", Game_Manager_CS.NextLevel_name);
		System.IO.File.WriteAllText("/tmp/t.txt", watch.ElapsedMilliseconds.ToString());
	}
}
