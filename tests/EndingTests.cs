using UnityEngine;
using Xunit;

/// <summary>The doors and the cloth, and Luna's ending. The knife is taken first to pass the bat.</summary>
public class EndingTests : Play
{
    const string KnifeThenOn = "hold W 10.3|turn 90 0|hold E 0.1|turn -90 0";

    [Fact]
    public void DoorsSlideAndTurnAndTheClothFalls()
    {
        Run(KnifeThenOn.Split('|'));
        Run("hold W 3.6", "turn 90 0", "hold E 0.1", "wait 0.9");
        Transform pantry = Find("pantryDoor").transform;
        Assert.Equal(1.5f, pantry.position.y, 1);
        Run("wait 1.1");
        Assert.Equal(3, pantry.position.y, 1);
        Assert.False(Find<AudioSource>("pantryDoor").isPlaying);

        Run("turn 180 0", "hold E 0.1", "wait 2.1");
        Assert.Equal(90, Find("studyHinge").transform.eulerAngles.y, 0);
        Assert.False(Find<AudioSource>("studyDoor").isPlaying);

        Run("turn 90 0", "hold W 0.6", "wait 1.6");
        Assert.Equal(4, Find("hallSlideDoor").transform.position.x, 0);
        Assert.True(Find<AudioSource>("hallSlideDoor").isPlaying);

        Run("hold W 0.5", "turn 90 0", "hold E 0.1");
        Assert.Equal(new[] { "Collapse" }, Find<Animator>("sheet").triggers);
        Assert.Equal(new[] { "Open" }, Find<Animator>("closet").triggers);
        Assert.True(Find<ParticleSystem>("dust").emission.enabled);
    }

    [Fact]
    public void EitherLunaEndsInTheOutroAndBack()
    {
        Run(KnifeThenOn.Split('|'));
        Forget();
        Run("hold W 5.8");
        Assert.True(Find<Light>("lyralight").enabled && Find<ParticleSystem>("lyramagic").emission.enabled);
        Assert.False(Find("lunadark").activeSelf);
        Assert.Single(Printed("lyra plays hornChime"));
        Run("hold W 1.2");
        Assert.Equal(180, Find("lunaTwin").transform.eulerAngles.y, 1);
        Run("wait 5");
        Assert.Equal(new[] { "scene outroscene loads" }, Printed("scene"));
        Run("wait 4.1");
        Assert.Equal(new[] { "scene outroscene loads", "scene myscene2 loads" }, Printed("scene"));

        Run(KnifeThenOn.Split('|'));
        Run("hold W 5.2", "turn -90 0", "hold W 1.6");
        Assert.Equal(180, Find("luna").transform.eulerAngles.y, 1);
        Assert.False(Find("lunadark").activeSelf);
        Assert.True(Find<Light>("lyralight").enabled);
        Forget();
        Run("wait 5");
        Assert.Equal(new[] { "scene outroscene loads" }, Printed("scene"));
    }
}
