using UnityEngine;
using Xunit;

public class PickupTests : SceneTest
{
    [Fact]
    public void WalkingIntoRamenCupsCountsThem()
    {
        Engine.Load(1);
        CollectableScript cup = Object.FindObjectOfType<CollectableScript>();
        Input.Hold("Vertical=1");
        Frames(40);
        Assert.True(cup == null);
        Assert.Equal(1, GameManager.singleton.collectedRamen);
        Assert.Equal("1", GameManager.singleton.counterText.text);
        Assert.Equal("1", GameManager.singleton.counterTextShadow.text);
        Frames(30);
        Assert.Equal("2", GameManager.singleton.counterText.text);
    }
}
