/*
 * Checks the gold kept by Constant_UI and the timed animating, stopping, dying and hiding of the
 * Pedestrian character, moving stub time forward with RunFrame.
 */
using UnityEngine;
using Xunit;

public class GoldAndCharacterTests : SceneTest {

	[Fact]
	public void GoldStartsAtNoneAndIsAddedAndTaken () {
		Assert.Equal (0, Constant_UI.GetTotalCash ());
		Constant_UI.IncreaseCash (300);
		Constant_UI.ConsumeCash (120);
		Assert.Equal (180, Constant_UI.GetTotalCash ());
	}

	[Fact]
	public void HitAndRunPlaysTheHitThenRunsWithHitFalseFromTwoToSevenSeconds () {
		var character = Get<AnimationController> ("Pedestrian");
		var animation = Get<Animation> ("Pedestrian");
		character.HitnRunAnimation ();
		Assert.True (animation.IsPlaying ("bite"));
		// Time.time adds up over frames: the flag is false at 1.5 s, true from 2 s with the run
		// clip, still true at 6.5 s and false again at 7 s.
		EngineHost.RunFrame (1.5f);
		Assert.False (character.hitFalse);
		EngineHost.RunFrame (0.5f);
		Assert.True (character.hitFalse);
		Assert.True (animation.IsPlaying ("run"));
		EngineHost.RunFrame (4.5f);
		Assert.True (character.hitFalse);
		EngineHost.RunFrame (0.5f);
		Assert.False (character.hitFalse);
	}

	[Fact]
	public void RunFallsBackToTheCapitalisedClip () {
		var character = new GameObject ("Zombie");
		character.AddComponent<Animation> ().AddClip (new AnimationClip (), "Run");
		var controller = character.AddComponent<AnimationController> ();
		// The character has only a clip named Run, and this frame runs Start before RunAnimation
		// is called.
		EngineHost.RunFrame (0);
		controller.RunAnimation ();
		Assert.True (character.GetComponent<Animation> ().IsPlaying ("Run"));
	}

	[Fact]
	public void AHitCharacterStopsDiesLosesItsCollidersAndIsHiddenThreeSecondsLater () {
		var pedestrian = Find ("Pedestrian");
		// A second collider, so the null check shows that every collider was removed, not just
		// one.
		pedestrian.AddComponent<CapsuleCollider> ();
		Get<TrafficController> ("Pedestrian").gotHit ();
		Assert.Contains ("Pedestrian stops on its path", Lines ());
		Assert.True (Get<Animation> ("Pedestrian").IsPlaying ("die"));
		Assert.Null (pedestrian.GetComponent<Collider> ());
		EngineHost.RunFrame (2.5f);
		Assert.True (pedestrian.activeSelf);
		EngineHost.RunFrame (0.5f);
		Assert.False (pedestrian.activeSelf);
	}
}
