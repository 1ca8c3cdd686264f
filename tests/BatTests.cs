using UnityEngine;
using Xunit;

/// <summary>The bedroom's bat and the bat swarm.</summary>
public class BatTests : Play
{
    [Fact]
    public void BatFleesTheKnifeAndAttacksWithout()
    {
        Run("hold W 10.3", "turn 90 0", "hold E 0.1", "turn -90 0", "hold W 2.4", "wait 1.4");
        Assert.Empty(Printed("bat plays"));
        Run("wait 0.2");
        Assert.Equal(new[] { "bat plays batScream" }, Printed("bat plays"));
        Run("wait 1.1");
        Assert.Equal(0, Vector3.Distance(Find("bat").transform.position, Find("wardrobe").transform.position + new Vector3(0, 0.5f, 0)), 2);
        Assert.Equal(new[] { "Open" }, Find<Animator>("wardrobe").triggers);
        Assert.False(Find("bedroomVoice").activeSelf || Find("bedroomVoiceEnd").activeSelf);

        Load("myscene2");
        Run("hold W 12.9");
        Assert.True(Find<ParticleSystem>("batDust").emission.enabled);
        Assert.False(Find<ParticleSystem>("batBite").emission.enabled);
        Run("wait 4");
        Assert.True(Find<ParticleSystem>("batBite").emission.enabled);
        Assert.Single(Printed("bat plays batAttack"));
        Vector3 away = Find("lyra").transform.position - Find("bat").transform.position, push = Find<Rigidbody>("lyra").velocity;
        Assert.Equal(10, Vector3.Distance(push, Vector3.zero), 1);
        Assert.True(push.x * away.x + push.z * away.z > 0);
    }

    [Fact]
    public void SwarmRunsOnce()
    {
        Transform special = Find("swarmSpecial").transform;
        Run("hold W 11.8");
        Assert.True(Find<ParticleSystem>("swarmBurst").emission.enabled);
        Assert.False(Find<ParticleSystem>("swarmA").emission.enabled || Find<ParticleSystem>("swarmSpecial").emission.enabled);
        Run("wait 3");
        Assert.True(Find<ParticleSystem>("swarmA").emission.enabled && Find<ParticleSystem>("swarmB").emission.enabled && Find<ParticleSystem>("swarmSpecial").emission.enabled);
        Assert.Same(Find("swarmCenter").transform, special.parent);
        Assert.Equal(new Vector3(0, 2, 0).ToString(), special.localPosition.ToString());
        float turned = special.eulerAngles.z;
        Run("wait 0.1");
        Assert.NotEqual(turned, special.eulerAngles.z);
        Find<BatManager>("batSwarm").Activate();
        Run("wait 3.5");
        Assert.Single(Printed("RUNNNNBAATTTTSSS"));
    }
}
