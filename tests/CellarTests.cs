using UnityEngine;
using Xunit;

/// <summary>The wine press, throwing the bottle, and the cellar fire.</summary>
public class CellarTests : Play
{
    [Fact]
    public void WineIsCarriedThrownAndSetsTheCellarAlight()
    {
        Run("hold W 11.4", "turn 90 0", "hold E 0.1");
        GameObject wine = Find("wine(Clone)");
        Assert.Same(Find("lyra").transform, wine.transform.parent);
        Assert.Equal(new Vector3(0, 2.24f, -1.5f).ToString(), wine.transform.localPosition.ToString());
        Assert.Single(Printed("wine(Clone) plays wineGrab"));

        Run("turn 90 0", "hold E 0.1");
        Assert.Single(Printed("wine(Clone) plays whoosh"));
        Assert.Equal(-30, wine.GetComponent<Rigidbody>().velocity.z, 2);
        Run("wait 1");
        Assert.False(wine);
        Assert.NotNull(GameObject.Find("splash(Clone)"));
        Assert.False(Find<ParticleSystem>("flamea").emission.enabled);

        Run("turn -90 0", "hold E 0.1", "hold W 2.5", "wait 1.5", "hold E 0.1", "wait 1");
        Assert.Single(Printed("fireroom plays fireRoar"));
        Assert.Equal(45, Find("flameb").transform.position.x);
        Assert.True(Vector3.Distance(Find("flamea").transform.position, Engine.Objects.Last(o => o.name == "splash(Clone)").transform.position) < 0.01f);
        Assert.All(new[] { "flamea", "flameb", "flameWallA", "flameWallB", "smoke" }, f => Assert.True(Find<ParticleSystem>(f).emission.enabled));
        Assert.True(Find<BoxCollider>("cellarDoor").enabled);
        Run("wait 1");
        Assert.Single(Printed("FireCheck plays fireMissed"));

        Load("myscene2");
        Run("hold W 11.4", "turn 90 0", "hold E 0.1", "hold W 4.3", "wait 1.5", "turn 90 0", "hold E 0.1", "wait 2");
        Assert.Single(Printed("FireCheck plays burning"));
        Run("wait 7");
        Assert.True(Find("lyra").transform.eulerAngles.z > 30);
    }
}
