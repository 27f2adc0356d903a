/*
 * Runs GameScene and checks the player's movement, speed levels, tile laying and recycling, each
 * obstacle's death, dashing through breakable obstacles and egg collection.
 */
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class RunTests
{
	[Fact]
	public void ThePlayerRunsJumpsTwiceDashesForAThirdJumpAndLands()
	{
		Play.Start("GameScene");
		PlayerScript player = Play.Player;
		// At the base speed of 8, the landing speed asserted below, half a second covers about 4
		// units.
		Play.Run("wait 0.5");
		Assert.InRange(player.transform.position.z, 3.5f, 4.5f);
		Assert.True(player.isGrounded);

		Play.Run("touch 100 100");
		Play.Run("frames 5");
		Assert.True(player.transform.position.y > 0.5f);
		Play.Run("touch 100 100");
		Assert.False(player.CanJump());

		// The touch at 700, 100 dashes, unlike those at 100, 100, and the dash makes a jump
		// available again after the double jump.
		Play.Run("touch 700 100");
		Assert.True(player.isDashing);
		Assert.True(player.CanJump());
		Assert.True(player.rigidbody.velocity.z > player.m_forwardSpeed);
		Assert.True(player.m_animator.GetBool("OnDash"));

		Play.Run("touch 400 450");
		Assert.True(player.CanJump());

		Play.Run("wait 1.5");
		Assert.True(player.isGrounded);
		Assert.False(player.isDashing);
		Assert.True(player.m_animator.GetBool("isGrounded"));
		Assert.Equal(8f, player.rigidbody.velocity.z);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void SpeedRisesOneLevelEachThreeHundredUnits()
	{
		Play.Start("GameScene");
		PlayerScript player = Play.Player;
		// Setting z puts the player just short of and just past 300; level 2 runs at 8.4, 0.4
		// above the base 8.
		player.transform.position = new Vector3(0, 0, 299);
		Play.Run("frames 1");
		Assert.Equal(1, GameManager.Instance.playerInfo.speedLevel);

		player.transform.position = new Vector3(0, 0, 301);
		Play.Run("frames 1");
		Assert.Equal(2, GameManager.Instance.playerInfo.speedLevel);
		Assert.Equal(8.4f, player.m_forwardSpeed, 3);

		// Far ahead, 30 frames bring the speed to 12 and no higher than that.
		player.transform.position = new Vector3(0, 0, 5000);
		Play.Run("frames 30");
		Assert.Equal(12f, player.m_forwardSpeed, 3);
	}

	[Fact]
	public void TilesAreLaidEndToEndAndTheOldestIsRecycledFromTheThirdPassed()
	{
		Play.Start("GameScene");
		TileScript[] tiles = Tiles();
		Assert.Equal(5, tiles.Length);
		// Five tiles 30 units apart from z 10; the next one goes at 160, 30 past 130.
		Assert.Equal(new[] { 10f, 40f, 70f, 100f, 130f }, System.Array.ConvertAll(tiles, t => t.transform.position.z));

		PlayerScript player = Play.Player;
		// Passing the first two tiles, at z 11 and 41, recycles nothing.
		foreach (float trigger in new[] { 11f, 41f })
		{
			player.transform.position = new Vector3(0, 0.5f, trigger);
			Play.Run("frames 1");
		}
		Assert.Equal(5, Tiles().Length);

		player.transform.position = new Vector3(0, 0.5f, 71);
		Play.Run("frames 1");
		TileScript[] after = Tiles();
		Assert.Equal(new[] { 40f, 70f, 100f, 130f, 160f }, System.Array.ConvertAll(after, t => t.transform.position.z));
		// The oldest went back to its pool for reuse, unless the new tile reused it at once.
		if (tiles[0].gameObject.activeSelf)
		{
			Assert.Same(tiles[0], after[4]);
		}
		else
		{
			Assert.Same(tiles[0].gameObject, tiles[0].transform.parent.GetComponent<SpawnPool>().Spawn(Vector3.zero, Quaternion.identity));
		}
	}

	static TileScript[] Tiles()
	{
		TileScript[] tiles = (TileScript[])Object.FindObjectsOfType(typeof(TileScript));
		System.Array.Sort(tiles, (a, b) => a.transform.position.z.CompareTo(b.transform.position.z));
		return tiles;
	}

	/// <summary>
	/// Each row pairs a tile pool with the death flag the animator must show.
	/// </summary>
	[Theory]
	[InlineData("Tile_Barrier_Pool", "OnDeathDefault")]
	[InlineData("Tile_Border_Pool", "OnDeathHitBorder")]
	[InlineData("Tile_Hole_Pool", "OnDeathFall")]
	[InlineData("Tile_Honeycomb_Pool", "OnDeathHoneyComb")]
	[InlineData("Tile_Leaves_Pool", "OnDeathLeaves")]
	[InlineData("Tile_Destructable_Pool", "OnDeathDefault")]
	public void EachObstacleKillsThePlayerWithItsDeath(string tile, string trigger)
	{
		Play.Start("GameScene");
		// The obstacle 4 units ahead is met in about half a second at 8 units a second, well
		// inside the wait.
		Play.TileAhead(tile, 4);
		Play.Run("wait 1.5");
		PlayerScript player = Play.Player;
		Assert.False(player.isAlive);
		Assert.True(player.m_animator.GetBool(trigger));
		Assert.True(player.m_animator.GetBool("isDead"));
		// One death, however long the contact lasts.
		Assert.Equal(1, Play.Count("Add Countdown"));
		Assert.Equal("GameOverScreen", Play.Screen);
		Assert.Empty(Host.Exceptions);
	}

	[Theory]
	[InlineData("Tile_Leaves_Pool", "OnHitLeavesFX_Pool")]
	[InlineData("Tile_Destructable_Pool", "Explosion_Pool")]
	public void ADashBreaksThroughLeavesAndDestructables(string tile, string effect)
	{
		Play.Start("GameScene");
		// At 2.5 units ahead the obstacle is within the dash, which breaks it and spawns one
		// effect from its pool.
		BaseObstacle obstacle = Play.TileAhead(tile, 2.5f).GetComponentInChildren<BaseObstacle>();
		Play.Run("touch 700 100");
		Play.Run("wait 0.5");
		Assert.True(Play.Player.isAlive);
		Assert.False(obstacle.gameObject.activeSelf);
		Assert.Single(PoolManager.GetInstance().GetPool(effect).GetComponentsInChildren<ParticlePoolObject>());

		// Resetting the owning tile turns the broken obstacle back on for the tile's next use.
		obstacle.transform.parent.GetComponent<TileScript>().ResetObstacles();
		Assert.True(obstacle.gameObject.activeSelf);
	}

	[Fact]
	public void AnEggScoresTenAndEggsLeftOnARecycledTileAreDropped()
	{
		Play.Start("GameScene");
		// The barrier 15 units ahead is beyond the 1.6 units covered in 0.2 seconds at 8 a second,
		// so only an egg is met.
		TileScript tile = Play.TileAhead("Tile_Barrier_Pool", 15);
		int live = CollectablesManager.Instance.collectablesEnable.Count;
		Play.Run("wait 0.2");
		Assert.Equal(10, ScoreManager.Instance.GetScore());
		Assert.Equal("10", ScoreManager.Instance.scoreLabel.text);
		Assert.Equal(live - 1, CollectablesManager.Instance.collectablesEnable.Count);
		Assert.Single(PoolManager.GetInstance().GetPool("OnCollectEggFX_Pool").GetComponentsInChildren<ParticlePoolObject>());

		// Despawning the tile drops the two eggs left on it without scoring them.
		tile.Despawn();
		Assert.Equal(live - 3, CollectablesManager.Instance.collectablesEnable.Count);
		Assert.Equal(10, ScoreManager.Instance.GetScore());
	}
}
