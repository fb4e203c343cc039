/*
 * Runs the game's helper scripts in the "test" scene and checks their effects over time. These are
 * a texture switch, a detached child, spinning objects with a printed warning for wrong_spinner, a
 * shrinking health bar, objects removed after a delay, an oscillating object and spawned cube
 * clones.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game's own test scripts, in the scene test.</summary>
public class test_scene_tests : game_test {

	[Fact]
	public void test_scripts () {
		start ("test");
		run ("click texture_no texture_is 1");
		Assert.Equal ("metal", find ("quad").GetComponent<Renderer> ().material.mainTexture.name);
		Assert.Null (find ("detached_child").transform.parent);
		Assert.Contains ("please! check your cordinate for rotating for wrong_spinner", printed ());
		Assert.NotEqual (Quaternion.identity, find ("spinner").transform.rotation);
		Assert.NotEqual (Quaternion.identity, find ("player1").transform.rotation);
		Assert.Equal (Quaternion.identity, find ("player2").transform.rotation);
		run ("wait 2");
		// The health bar drops from 0.7 at two seconds to 0.35 at seven and 0 at twelve.
		Assert.Equal (0.7f, find ("health_bar_fg").transform.localScale.x, 3);
		Assert.Null (find ("temporary"));
		Assert.Null (find ("hint"));
		float lowest = 0, highest = 0;
		// Sampling every 0.1 seconds for three seconds shows the vibrator swinging between -3 and
		// 3 on x.
		for (int i = 0; i < 30; i++) {
			run ("wait 0.1");
			lowest = Math.Min (lowest, find ("vibrator").transform.position.x);
			highest = Math.Max (highest, find ("vibrator").transform.position.x);
		}
		Assert.Equal (-3f, lowest, 3);
		Assert.Equal (3f, highest, 3);
		run ("wait 2");
		Assert.Equal (0.35f, find ("health_bar_fg").transform.localScale.x, 3);
		// The two cube clones stand at y -1.39 and -0.39, in the order EngineHost lists them.
		Assert.Equal (new[] { -1.39f, -0.39f }, EngineHost.Objects.Where (o => o.name == "cube(Clone)").Select (o => o.transform.position.y));
		run ("wait 5");
		Assert.Equal (0f, find ("health_bar_fg").transform.localScale.x, 3);
	}
}
