/*
 * Checks that each build type writes its own welcome text into the title label, and that over
 * frames the neon wall texture scrolls while the pulse sprite's left anchor first drops and then
 * comes back.
 */
using UnityEngine;
using Xunit;

public class TitleAndEffectsTests : SceneTest
{
    [Theory]
    [InlineData(buildType.Standard, "Welcome To ")]
    [InlineData(buildType.HoverBord, "Welcome To Hoverboard Racing!")]
    [InlineData(buildType.SuperBike, "Welcome To Superbike Racing!")]
    [InlineData(buildType.Tank, "Welcome To Tank Racing!")]
    public void TitleShowsTheBuildsWelcome(buildType build, string welcome)
    {
        Scene.Build(build);
        Host.Frames(1);
        string shown = Run("show Title");
        Assert.Contains("TitleLabel: " + welcome, shown);
        // The Standard welcome stops at "Welcome To ", so the Contains check alone would also pass
        // if another build's name followed it.
        if (build == buildType.Standard)
            Assert.DoesNotMatch("Hoverboard|Superbike|Tank", shown);
    }

    [Fact]
    public void NeonWallScrollsAndPulseBreathes()
    {
        UISprite pulse = Get<UISprite>("Pulse");
        float left = pulse.leftAnchor.relative;
        Host.Frames(15);
        Vector2 offset = Get<MeshRenderer>("NeonWall").material.GetTextureOffset("_MainTex");
        // The scroll runs on a diagonal at half slope: an x offset of 0.3 needs a y offset of
        // 0.15.
        Assert.True(offset.x > 0 && Mathf.Approximately(offset.y, offset.x * 0.5f));
        Assert.True(pulse.leftAnchor.relative < left);
        Host.Frames(45);
        // After 60 frames in all, the anchor must be back within 0.0001 of its start or above it.
        Assert.True(pulse.leftAnchor.relative > left - 0.0001f);
    }
}
