using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The books, the narration queue, and walking, jumping, turning.</summary>
public class StartTests : Play
{
    [Fact]
    public void BooksSlideThenLoadTheHouse()
    {
        Program.Start();
        Run("wait 2");
        Assert.Equal(1.5f, Find("book").transform.position.z, 1);
        Run("wait 1.9");
        Assert.Null(GameObject.Find("lyra"));
        Run("wait 0.2");
        Assert.NotNull(GameObject.Find("lyra"));

        Forget();
        Load("outroscene");
        Run("wait 4.1");
        Assert.Equal(new[] { "scene outroscene loads", "scene myscene2 loads" }, Printed("scene"));
    }

    [Fact]
    public void NarrationQueuePlaysInTurn()
    {
        NarMgr nar = Find<NarMgr>("LOGIC");
        AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip(n, 2)).ToArray();
        nar.AddNar(Clips("a", "b"), false, false, null, 0);
        Run("wait 3");
        nar.AddNar(Clips("c"), false, false, null, 0);
        nar.AddNar(Clips("front1", "front2"), true, false, null, 0);
        Run("wait 4.5");
        Assert.Equal(new[] { "LOGIC plays a", "LOGIC plays b", "LOGIC plays front1", "LOGIC plays front2", "LOGIC plays c" }, Printed("LOGIC plays"));

        Forget();
        nar.AddNar(Clips("d", "e"), false, false, null, 0);
        nar.AddNar(Clips("f"), false, true, Find<AudioSource>("MUSIC"), 1);
        nar.AddNar(Clips("g"), false, false, null, 0);
        Run("wait 5");
        Assert.Equal(new[] { "LOGIC plays f", "LOGIC plays g", "MUSIC plays houseTheme" }, Printed(" plays "));
    }

    [Fact]
    public void PlayerWalksJumpsTurnsAndTheCameraComesIn()
    {
        Transform lyra = Find("lyra").transform, camTarg = Find("camTarg").transform, cam = Find("Main Camera").transform;
        Run("hold W 1");
        Assert.Equal(9, lyra.position.z, 0);
        Assert.Equal(9, Find<Rigidbody>("lyra").velocity.z, 2);

        Run("hold Space 0.02", "wait 0.3");
        Assert.True(lyra.position.y > 2);
        float rising = Find<Rigidbody>("lyra").velocity.y;
        Run("hold Space 0.02");
        Assert.True(Find<Rigidbody>("lyra").velocity.y < rising);

        Run("turn 90 0", "turn 0 10");
        Assert.Equal(270, lyra.eulerAngles.y, 1);
        Assert.Equal(10, camTarg.eulerAngles.x, 1);

        Run("wait 2");
        Assert.Equal(4.5f, cam.localPosition.z, 2);
        GameObject wall = new GameObject("wall");
        wall.transform.position = lyra.position + lyra.forward * 3;
        wall.AddComponent<BoxCollider>().size = new Vector3(1, 10, 10);
        Run("wait 0.1");
        Assert.Equal(2.5f, cam.localPosition.z, 1);
    }
}
