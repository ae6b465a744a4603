using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the scene that the example builds, on a fresh save, through its typed commands.</summary>
public class GameTests {

	public GameTests() {
		PlayerPrefs.path = Path.GetTempFileName();
		Program.Load();
	}

	static GoldenNumbers Stats { get { return GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>(); } }

	static T Get<T>(string name) { return Engine.Objects.First(o => o.name == name).GetComponent<T>(); }

	static float Alpha(string name) { return Get<SpriteRenderer>(name).material.color.a; }

	static float X(string name) { return Get<Transform>(name).position.x; }

	static string Run(params string[] commands) {
		string said = "";
		foreach (string command in commands) said = Program.Command(command);
		return said;
	}

	[Fact]
	public void A_fresh_save_starts_at_1_gold_and_stage_667_and_a_restart_resumes() {
		Assert.StartsWith("gold [      1] per second [       ] stage 667 levels 1 0 0", Run("frames 1"));
		Stats.tempGoldFloat = 30;
		Stats.ArrayOfUpgrades[2] = 3;
		Run("frames 1");
		float gold = Stats.tempGoldFloat;
		PlayerPrefs.Save();
		Assert.StartsWith("gold [     30] per second [      8] stage 668 levels 1 0 3 0", Program.Load());
		Assert.Equal(gold, Stats.tempGoldFloat);
		Run("frames 90");
		Assert.Equal(1, Alpha("UpgradeButton"));
	}

	[Fact]
	public void Income_adds_the_gold_per_second_over_each_frames_time_up_to_9999999() {
		Stats.ArrayOfUpgrades[1] = 3;
		Stats.ArrayOfUpgrades[4] = 2;
		Run("frames 1");
		float gold = Stats.tempGoldFloat;
		Assert.Contains("per second [     20]", Run("frames 60"));
		Assert.Equal(gold + 20, Stats.tempGoldFloat, 2);
		Time.deltaTime = 1 / 30f;
		Run("frames 30");
		Assert.Equal(gold + 40, Stats.tempGoldFloat, 2);
		Stats.tempGoldFloat = 9999990;
		Stats.ArrayOfUpgrades[10] = 2;
		Assert.StartsWith("gold [9999999]", Run("frames 60"));
	}

	[Fact]
	public void The_gold_counter_blanks_leading_zeros_but_never_the_ones_digit() {
		Stats.tempGoldFloat = 4050;
		Assert.StartsWith("gold [   4050]", Run("frames 1"));
		Stats.tempGoldFloat = 0;
		Assert.StartsWith("gold [      0] per second [       ]", Run("frames 1"));
	}

	[Fact]
	public void A_tap_digs_gold_that_a_floating_number_shows_for_1_5_s() {
		Stats.ArrayOfUpgrades[5] = 2;
		Run("frames 1");
		float gold = Stats.tempGoldFloat;
		Run("tap TapHand0");
		Assert.Equal("StationShiveringHigh", Get<Animator>("TapHand0").state);
		GameObject number = GameObject.Find("NumFieldTapped(Clone)");
		int reward = int.Parse(number.GetComponent<TextMesh>().text);
		Assert.InRange(reward, 6, 12);
		Assert.Equal(gold + reward, Stats.tempGoldFloat);
		Assert.InRange(number.GetComponent<Rigidbody2D>().velocity.y, 0.3f, 0.6f);
		Run("frames 89");
		Assert.NotNull(GameObject.Find("NumFieldTapped(Clone)"));
		Run("frames 1");
		Assert.Null(GameObject.Find("NumFieldTapped(Clone)"));
	}

	[Fact]
	public void The_other_taps_play_their_animations_and_particles() {
		Run("tap TapHand1", "tap TapHand3", "tap TapHand4", "tap TapHand2", "frames 31");
		Assert.Equal("lapa_tap", Get<Animator>("TapHand1").state);
		Assert.Equal(1, Get<ParticleSystem>("TapHand3Child1").played);
		Assert.Equal("antennas_tap", Get<Animator>("TapHand4").state);
		Assert.Equal(1, Get<ParticleSystem>("TapHand4Child4").played);
		Assert.Equal(1, Get<ParticleSystem>("TapHand2Child1").played);
		Assert.Equal(2, Get<Animator>("TapHand2").speed, 3);
		Run("frames 30");
		Assert.InRange(Get<Animator>("TapHand2").speed, 1.1f, 1.9f);
		Run("frames 30");
		Assert.Equal(1, Get<Animator>("TapHand2").speed, 3);
	}

	[Fact]
	public void The_bomj_blinks_twice_on_each_call() {
		for (int call = 0; call < 2; call++) {
			Run("send bomj blink");
			int dips = 0;
			for (int i = 0; i < 60; i++) {
				Run("frames 1");
				if (Alpha("bomj") < 0.31f) dips++;
			}
			Assert.Equal(2, dips);
			Assert.Equal(1, Alpha("bomj"));
		}
	}

	[Fact]
	public void Wrong_names_and_commands_get_one_line_each() {
		Assert.Equal("no object Nobody", Run("tap Nobody"));
		Assert.Equal("no method nope on bomj", Run("send bomj nope"));
		Assert.Equal("unknown command: frames many", Run("frames many"));
		Assert.Equal("Tab1 has no enabled collider", Run("send UpgradeButton Show", "tap UpgradeButton", "tap Tab1"));
	}

	[Fact]
	public void The_first_tutorial_step_ends_at_20_gold_and_shows_the_upgrade_button() {
		Stats.tempGoldFloat = 19;
		Run("frames 1", "tap UpgradeButton");
		Assert.Equal("Regular", Get<UpgradeBtn>("UpgradeButton").State);
		Assert.Equal(1, Get<AudioSource>("UpgradeButton").played);
		Assert.Equal(0, Alpha("UpgradeButton"));
		Assert.Equal(0, Alpha("FirstWords2"));
		Assert.Equal(0, Alpha("FirstWords3"));
		Stats.tempGoldFloat = 20;
		Assert.Contains("stage 668", Run("frames 31"));
		Assert.Equal(0, Alpha("FirstWords1"));
		Assert.Equal(0, Alpha("FirstArrow"));
		Assert.Equal(1, Alpha("FirstWords2"));
		Assert.Equal(0, Alpha("UpgradeButton"));
		Run("frames 60");
		Assert.Equal(1, Alpha("UpgradeButton"));
		Assert.Equal(1, Alpha("UpgradeIcon"));
		Run("tap UpgradeButton");
		Assert.Equal("UpgradesList", Get<UpgradeBtn>("UpgradeButton").State);
	}

	[Fact]
	public void Buying_upgrade_0_ends_the_tutorial_and_closes_the_menu() {
		Stats.tempGoldFloat = 20;
		Assert.Contains("stage 0 levels 2 1 0", Run("frames 1", "tap UpgradeButton", "tap Tab0", "tap LevelUpButton", "frames 30"));
		Assert.Equal("Regular", Get<UpgradeBtn>("UpgradeButton").State);
		Assert.Equal("upgrade", Get<SpriteRenderer>("UpgradeButton").sprite.name);
		Assert.Equal(2, X("UpgradesList_popup"));
		Assert.Equal(2, X("UpgradesDetails_popup"));
		Assert.Equal(1, Alpha("FirstWords3"));
	}

	[Fact]
	public void Each_group_unlocks_the_next_and_the_last_starts_the_black_fade() {
		Stats.StagePrograess = 0;
		Stats.ArrayOfUpgrades[1] = 2;
		Assert.Contains("stage 1 levels 1 2 1 1 1 1 0", Run("frames 1"));
		Stats.ArrayOfUpgrades[5] = 2;
		Assert.Contains("stage 2 levels 1 2 1 1 1 2 1 1 1 1 1 1 0", Run("frames 1"));
		Stats.ArrayOfUpgrades[11] = 2;
		Assert.Contains("stage 3 levels 1 2 1 1 1 2 1 1 1 1 1 2 1 1 1 1 1 1", Run("frames 1"));
		Assert.Equal(0, Alpha("Black"));
		Stats.ArrayOfUpgrades[17] = 2;
		Assert.Contains("stage 4", Run("frames 60"));
		Assert.Equal(1, Alpha("Black"));
	}

	[Fact]
	public void The_ending_flashes_white_and_shows_the_planet_under_it() {
		Stats.StagePrograess = 3;
		Stats.ArrayOfUpgrades[17] = 2;
		Run("frames 65");
		Assert.True(Get<SpriteRenderer>("Planet0").enabled);
		Run("frames 1");
		Assert.Equal(1, Alpha("WhiteSplash"));
		Assert.True(Get<SpriteRenderer>("Planet").enabled && Get<SpriteRenderer>("FinalWords").enabled && Get<SpriteRenderer>("FinalWords2").enabled);
		Assert.False(Get<SpriteRenderer>("Planet0").enabled || Get<SpriteRenderer>("FinalWords0").enabled);
		Assert.False(Get<Transform>("DotsAnim").gameObject.activeSelf);
		Assert.Equal(1, Get<ParticleSystem>("Glowing").played);
		Assert.Equal(1, Get<ParticleSystem>("Glowing2").played);
		Run("frames 1");
		Assert.NotEqual(new Vector3(0, 0, -10), Get<Transform>("Camera").position);
		Run("frames 360");
		Assert.Equal(0, Alpha("WhiteSplash"));
	}

	[Fact]
	public void The_menu_opens_the_list_then_details_then_back_and_closed() {
		Stats.tempGoldFloat = 20;
		Stats.ArrayOfUpgrades[3] = 1;
		Run("frames 1");
		GameObject button = GameObject.Find("UpgradeButton");
		button.SendMessage("OnMouseDown");
		Assert.Equal(0.8f, Alpha("UpgradeButton"));
		button.SendMessage("OnMouseUp");
		Assert.Equal(1, Alpha("UpgradeButton"));
		Assert.Equal("back", Get<SpriteRenderer>("UpgradeButton").sprite.name);
		Assert.Equal(0.78f, Get<Transform>("DragContainer").localPosition.y);
		Assert.True(Get<BoxCollider2D>("Tab3").enabled && Get<SpriteRenderer>("Tab3").enabled);
		Assert.False(Get<BoxCollider2D>("Tab1").enabled || Get<SpriteRenderer>("Tab1").enabled);
		Run("frames 17");
		Assert.True(X("UpgradesList_popup") > 0);
		Run("frames 1");
		Assert.Equal(0, X("UpgradesList_popup"));
		Run("tap Tab3", "frames 18");
		Assert.Equal(3, Get<DetailedUpgradeScript>("UpgradesDetails_popup").UpgradeIndex);
		Assert.Equal(-2, X("UpgradesList_popup"));
		Assert.Equal(0, X("UpgradesDetails_popup"));
		Stats.ArrayOfUpgrades[1] = 1;
		Run("tap UpgradeButton", "frames 18");
		Assert.True(Get<BoxCollider2D>("Tab1").enabled);
		Assert.Equal(0, X("UpgradesList_popup"));
		Assert.Equal(2, X("UpgradesDetails_popup"));
		Run("tap UpgradeButton", "frames 18");
		Assert.Equal(2, X("UpgradesList_popup"));
		Assert.Equal("upgrade", Get<SpriteRenderer>("UpgradeButton").sprite.name);
	}

	[Fact]
	public void The_level_up_button_buys_only_what_the_gold_covers() {
		Stats.tempGoldFloat = 100;
		Stats.ArrayOfUpgrades[2] = 1;
		Stats.ArrayOfUpgrades[3] = 1;
		Run("frames 1", "tap UpgradeButton", "tap Tab2");
		GameObject levelUp = GameObject.Find("LevelUpButton");
		levelUp.SendMessage("OnMouseDown");
		Assert.Equal(0.8f, Alpha("LevelUpButton"));
		levelUp.SendMessage("OnMouseUp");
		Assert.Equal(1, Alpha("LevelUpButton"));
		Assert.Equal(2, Stats.ArrayOfUpgrades[2]);
		Assert.Equal(60, Stats.tempGoldFloat);
		Assert.StartsWith("gold [     60] per second [      4]", Run("frames 1"));
		Run("tap UpgradeButton", "tap Tab3", "tap LevelUpButton");
		Assert.Equal(1, Stats.ArrayOfUpgrades[3]);
		Assert.Equal(60, Stats.tempGoldFloat, 1);
	}
}
