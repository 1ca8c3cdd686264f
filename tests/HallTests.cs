using UnityEngine;
using Xunit;

/// <summary>The hall's narration triggers, its doors and the voice events.</summary>
public class HallTests : Play
{
    [Fact]
    public void TriggersQueueOnceAndSwitchTheOthers()
    {
        Run("hold W 1.1");
        Assert.Equal(new[] { "intro1", "hall1", "hall2" }, Find<NarMgr>("LOGIC").toSpeak.Prepend(Find<AudioSource>("LOGIC").clip).Select(c => c.name));
        Assert.Contains("MUSIC plays hallMusic", Printed(" plays "));
        Assert.Equal(new[] { "Swing" }, Find<Animator>("painting").triggers);
        Assert.True(Find<NarCol>("echoVoice").disabled && Find<NarCol>("lateVoice").disabled);
        Assert.True(Find<NarPress>("lockedPress").disabled);
        Assert.False(Find<NarPress>("phonePress").disabled);
        Run("wait 3");
        Assert.False(Find<NarCol>("lateVoice").disabled);
        Run("hold S 1.1", "hold W 1.1", "wait 6");
        Assert.Single(Printed("plays hall1"));
    }

    [Fact]
    public void DoorsOpenAheadAndCloseBehind()
    {
        Run("hold W 3.8");
        Assert.Equal(new[] { "Open" }, Find<Animator>("frontDoor").triggers);
        Assert.False(Find<BoxCollider>("frontDoor").enabled);
        Assert.Empty(Find<Animator>("backDoor").triggers);
        Run("hold W 1.3");
        Assert.Equal(new[] { "Close" }, Find<Animator>("backDoor").triggers);
        Assert.False(Find<BoxCollider>("backDoorTrigger").isTrigger);
    }

    [Fact]
    public void OnlyThePlayerClosesTheBackDoor()
    {
        // Round the back door's trigger to the wine and back, then a bottle thrown through it.
        Run("hold W 4.2", "hold A 0.6", "hold W 7.3", "turn 90 0", "hold E 0.1", "turn 90 0", "hold W 5.9", "hold A 0.6", "hold E 0.1", "wait 1");
        Assert.Empty(Find<Animator>("backDoor").triggers);
        Run("hold W 1.2", "hold S 1.2");
        Assert.Equal(new[] { "Close" }, Find<Animator>("backDoor").triggers);
        Assert.Contains("doorSlam", Find<NarMgr>("LOGIC").toSpeak.Prepend(Find<AudioSource>("LOGIC").clip).Select(c => c.name));
    }

    [Fact]
    public void VoiceEventsPlayTheirClipsOnce()
    {
        Run("hold W 6.3", "wait 12", "hold S 1.5", "hold W 1.5", "wait 5");
        Assert.Equal(new[] { "whisperEvent plays whisper1", "whisperEvent plays whisper2" }, Printed("whisperEvent plays"));
        Assert.Equal(new[] { "LOGIC plays nav1", "LOGIC plays nav2" }, Printed("nav"));
    }
}
