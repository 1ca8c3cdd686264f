using UnityEngine;
using Xunit;

/// <summary>Pressing E, carrying the knife and the amulet, the oat walk and the scare death.</summary>
public class PressTests : Play
{
    [Fact]
    public void PressingRunsWhatIsInFront()
    {
        Run("turn 180 0", "hold E 0.1");
        Assert.Single(Printed("log: Did not Hit"));
        Run("turn 180 0", "hold W 9.3", "turn 90 0", "hold E 0.1", "wait 0.1", "hold E 0.1");
        Assert.Equal(new[] { "radioPress plays click", "radioPress plays click" }, Printed("radioPress plays"));
        Assert.Equal(new[] { "Shake", "Shake" }, Find<Animator>("radioPress").triggers);
        Assert.Single(Find<NarMgr>("LOGIC").toSpeak, c => c.name == "radio1");
        Assert.Equal("radioMusic", Find<AudioSource>("MUSIC").clip.name);
        Forget();
        Run("turn 180 0", "hold E 0.1");
        Assert.Single(Printed("log: PRESS"));
        Assert.DoesNotContain(Find<NarMgr>("LOGIC").toSpeak, c => c.name == "locked1");
    }

    [Fact]
    public void KnifeAndAmuletAreCarried()
    {
        Transform lyra = Find("lyra").transform, knife = Find("knife").transform, amulet = Find("amulet").transform;
        Run("hold W 10.3", "turn 90 0", "hold E 0.1");
        Assert.Same(lyra, knife.parent);
        Assert.Equal(new Vector3(0, 2.24f, -1.5f).ToString(), knife.localPosition.ToString());
        Assert.Equal(90, knife.localRotation.eulerAngles.y, 1);
        Assert.False(knife.GetComponent<BoxCollider>().enabled);
        Assert.Same(knife.gameObject, Find<lyrascript>("lyra").holding);
        Run("turn 180 0", "hold E 0.1");
        Assert.Same(lyra, amulet.parent);
        Assert.Equal(new Vector3(0, 2.24f, -1.5f).ToString(), amulet.localPosition.ToString());
        Assert.Same(amulet.gameObject, Find<lyrascript>("lyra").holding);
    }

    [Fact]
    public void OatWalkLeadsToTheTarget()
    {
        Transform lyra = Find("lyra").transform, target = Find("oatTarget").transform;
        Run("hold W 10.9", "turn -90 0", "hold W 1.5", "wait 4");
        Assert.Equal(5, Vector3.Distance(lyra.position, target.position), 0);
        Assert.Equal(Quaternion.LookRotation(lyra.position - target.position).eulerAngles.y, lyra.eulerAngles.y, 1);
        Vector3 stood = lyra.position;
        Run("hold D 0.5", "hold W+A 0.5");
        Assert.Equal(0, Vector3.Distance(stood, lyra.position), 2);
    }

    [Fact]
    public void ScareTipsFadesAndReloads()
    {
        Find<lyrascript>("lyra").Scare(2);
        Run("wait 2");
        Assert.Equal(0, Find("lyra").transform.eulerAngles.z);
        Run("wait 1.6");
        Assert.InRange(Find("lyra").transform.eulerAngles.z, 90, 92);
        Assert.InRange(Find<CanvasRenderer>("BlackOut").GetAlpha(), 0, 0.2);
        Run("wait 0.8");
        Assert.InRange(Find<CanvasRenderer>("BlackOut").GetAlpha(), 0.8, 1);
        Assert.Empty(Printed("scene myscene2 loads"));
        Run("wait 0.3");
        Assert.Single(Printed("scene myscene2 loads"));
        Assert.Equal(0, Find("lyra").transform.eulerAngles.z);
        Assert.Equal(0, Find<CanvasRenderer>("BlackOut").GetAlpha());
    }
}
