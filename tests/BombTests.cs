/*
 * Tests the bomb by spawning EnemyDefault zombies at x positions on y 100 and holding or tapping
 * the screen at 110,640. A short press hides the bomb and kills nothing. A hold of about 2.2 s
 * shows the bomb growing, and on release it kills the zombies inside. After the release the bomb's
 * scale is 576, and the zombie at 300 survives and keeps walking. A zombie spawned 0.2 s before
 * the release is spared, and a killed zombie shows its zombie texture again within 4 s.
 */
using UnityEngine;
using Xunit;

public class BombTests
{
	[Fact]
	public void HoldBetweenTwoZombiesKillsBothAndOneOutsideTheRadiusWalksOn()
	{
		RuleTests.LoadGameplay();
		GameObject Zombie(float x) { return (GameObject)Object.Instantiate(Resources.Load("[Characters]/EnemyDefault"), new Vector3(x, 100, 1270), Quaternion.identity); }
		GameObject bomb = GameObject.Find("Bomb"), right = Zombie(-150);
		Host.Press(110, 640);
		Host.Step();
		Host.Release();
		Host.Wait(0.5f);
		Assert.False(bomb.renderer.enabled);
		Assert.Equal("[Textures]/[Characters]/char_zombieDefault", right.renderer.material.mainTexture.name);

		GameObject left = Zombie(-350), far = Zombie(300);
		Host.Press(110, 640);
		Host.Wait(1.5f);
		Assert.True(bomb.renderer.enabled);
		// Mid-hold the scale has grown past 1 but is still below the final 576 checked after
		// release.
		Assert.InRange(bomb.transform.localScale.x, 1f, 575f);
		Host.Wait(0.5f);
		GameObject late = Zombie(-250);
		Host.Wait(0.2f);
		Host.Release();
		Host.Step();
		Assert.Equal("[Textures]/[Characters]/char_zombieDefault", late.renderer.material.mainTexture.name);
		Assert.StartsWith("[Textures]/Blood", left.renderer.material.mainTexture.name);
		Assert.StartsWith("[Textures]/Blood", right.renderer.material.mainTexture.name);
		Assert.Equal("[Textures]/[Characters]/char_zombieDefault", far.renderer.material.mainTexture.name);
		Assert.Equal(576f, bomb.transform.localScale.x);
		float y = far.transform.position.y;
		Host.Wait(1);
		Assert.True(far.transform.position.y < y);
		Host.Wait(3);
		Assert.Equal("[Textures]/[Characters]/char_zombieDefault", left.renderer.material.mainTexture.name);
	}
}
