/*
 * Checks the object pools and block generation: pools reuse inactive objects before growing,
 * BlockManager cycles through its test blocks, and a block places its trains, slant train and
 * barrier at fixed slots.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PoolAndBlockTests : Run
{
	[Fact]
	public void A_pool_reuses_an_inactive_object_and_makes_a_new_one_when_none_is_free()
	{
		Do("click Gate1");
		ObjectPooling pool = ObjectPoolingManager.instance.coinPool;
		GameObject first = pool.GetObject(), second = pool.GetObject();
		Assert.NotSame(first, second);
		first.SetActive(false);
		Assert.Same(first, pool.GetObject());
		// The reuse did not grow the pool past its two objects.
		Assert.Equal(2, pool.objectArrayList.Count);
	}

	[Fact]
	public void BlockManager_uses_its_test_blocks_in_order_and_wraps()
	{
		Do("click Gate1");
		BlockManager.instance.testBlocks = new[] { Find("Block 2"), Find("Block 3") };
		for (int i = 0; i < 3; i++) BlockManager.instance.GenerateBlock(new Vector3(0, 0, 1000 * i));
		// Three calls with two blocks give 2, then 3, then 2 again.
		Assert.Equal(new[] { "Block 2(Clone)", "Block 3(Clone)", "Block 2(Clone)" },
			Engine.objects.Where(g => g.name.EndsWith("(Clone)")).Select(g => g.name));
	}

	[Fact]
	public void BlockScript_places_items_at_their_slots_with_one_colour_along_a_train()
	{
		Do("click Gate1");
		BlockManager.instance.testBlocks = new[] { Find("Block 1") };
		BlockManager.instance.GenerateBlock(new Vector3(0, 0, 1000));
		Do("wait 0.03");
		ObjectPoolingManager pools = ObjectPoolingManager.instance;
		// Positions of the new block's active pooled items, ordered by lane, then by z.
		Vector3[] At(params ObjectPooling[] p) => Pooled(p).Select(g => g.transform.position).Where(v => v.z >= 1000).OrderBy(v => v.x).ThenBy(v => v.z).ToArray();
		Assert.Equal(new[] { new Vector3(-10, 0, 1020), new Vector3(-10, 0, 1040), new Vector3(0, 0, 1060), new Vector3(0, 0, 1080),
			new Vector3(10, 0, 1020), new Vector3(10, 0, 1040) }, At(pools.redTrainPool, pools.greenTrainPool));
		foreach (float lane in new float[] { -10, 0, 10 })
			Assert.True(At(pools.redTrainPool).Count(v => v.x == lane) % 2 == 0);
		Vector3 slant = At(pools.slantTrainPool).Single(), barrier = At(pools.smallBarigadePool, pools.largeBarigadePool).Single();
		Assert.Equal(1120, slant.z);
		Assert.Equal(1100, barrier.z);
		Assert.Equal(-slant.x, barrier.x);
		// The slant train and the barrier take opposite side lanes.
		Assert.Equal(10, System.Math.Abs(slant.x));
	}
}
