/*
 * Drives tool objects with simulated taps and animation events, then checks their animator state,
 * particle children, the background flag and counts of logged sound and vibration entries. Start
 * boots the scene and listens for "ChangeBg", so each test calls it before sending any events. The
 * assertions read each Count as covering only the entries since the previous call, and Host.Wait
 * advances time for the repeating effects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolTests
{
    /// <summary>
    /// Holds the first argument of the latest "ChangeBg" event and stays null until one fires.
    /// </summary>
    object background;

    void Start()
    {
        Play.Start();
        EventListener.AddListener("ChangeBg", args => background = args[0]);
    }

    /// <summary>
    /// Reads the "state" integer from the Animator on the tool's AnimEvent child, for example 1
    /// after the first HairDrier tap and 0 after the second.
    /// </summary>
    static int State(string tool) => Play.Get<Animator>(tool + "/AnimEvent").GetInteger("state");

    [Fact]
    public void HairDrierRunsUntilTheSecondTapAndResetStopsIt()
    {
        Start();
        Play.Send("HairDrier", "ClickDown");
        Assert.Equal(1, State("HairDrier"));
        Assert.True(GameObject.Find("HairDrier/Particle").activeSelf);
        Assert.Equal(true, background);
        Assert.Equal(1, Play.Count("GameManager plays run"));
        Host.Wait(1);
        // At least two entries after one second show that vibration repeats for as long as the
        // drier runs.
        Assert.True(Play.Count("[vibrate]") >= 2);

        Play.Send("HairDrier", "ClickDown");
        Assert.Equal(0, State("HairDrier"));
        Assert.Null(GameObject.Find("HairDrier/Particle"));
        Assert.Equal(false, background);
        Assert.Equal(1, Play.Count("GameManager stops"));
        Host.Wait(1);
        // Once the drier is stopped, a full second passes with no new vibration entries.
        Assert.Equal(0, Play.Count("[vibrate]"));

        Play.Send("HairDrier", "ClickDown");
        Play.Send("HairDrier", "Reset");
        Assert.Null(GameObject.Find("HairDrier"));
        // The result is discarded, and the call only drains the entries logged so far so that the
        // check after the wait sees just new ones.
        Play.Count("[vibrate]");
        Host.Wait(1);
        Assert.Equal(0, Play.Count("[vibrate]"));
    }

    [Fact]
    public void ElectricShearSwitchesAndStepsItsLevelThroughTheRaycast()
    {
        Start();
        var shear = Play.Get<ElectricShear>("ElectricShear");
        var audio = Play.Get<AudioSource>("GameManager");
        // Counts the level indicators whose color equals greenColor.
        int Lit() => shear.valueObj.Count(v => v.material.color.Equals(shear.greenColor));
        // Moves the mouse to (x, 200) before each ClickDown, so x decides what the raycast hits:
        // 1400 the switch, 1500 the level up and 1600 the level down, going by the assertions.
        void Tap(float x, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                Input.mousePosition = new Vector3(x, 200, 0);
                Play.Send("ElectricShear", "ClickDown");
            }
        }

        Tap(1500);
        // A level-up tap while the shear is switched off lights nothing.
        Assert.Equal(0, Lit());
        Tap(1400);
        Assert.Equal(shear.greenColor, shear.switchObj.material.color);
        Assert.Equal(1, Lit());
        // Volume tracks the level at 0.25 per step, so 1 lit gives 0.25 and 3 lit give 0.75.
        Assert.Equal(0.25f, audio.volume);
        Tap(1500, 3);
        Assert.Equal(3, Lit());
        Assert.Equal(0.75f, audio.volume);
        // Three down taps from level 3 stop at 1, so the level goes no lower than one while the
        // shear is on.
        Tap(1600, 3);
        Assert.Equal(1, Lit());
        Assert.Equal(0.25f, audio.volume);

        // Switching off turns the switch white, clears every level, stops the audio and sends
        // ChangeBg false.
        Tap(1400);
        Assert.Equal(shear.whiteColor, shear.switchObj.material.color);
        Assert.Equal(0, Lit());
        Assert.False(audio.isPlaying);
        Assert.Equal(false, background);
    }

    [Fact]
    public void ScreamChickenIgnoresTapsUntilItsAnimationEvent()
    {
        Start();
        Play.Send("ScreamChicken", "ClickDown");
        // This second tap comes before the animation event and is ignored, so only one shot is
        // logged.
        Play.Send("ScreamChicken", "ClickDown");
        Assert.Equal(1, Play.Count("one shot playerHit_1"));

        Play.Send("ScreamChicken/AnimEvent", "Event");
        Assert.Equal(0, State("ScreamChicken"));
        // After the event resets the state to 0, a tap plays the shot again and logs one new
        // entry.
        Play.Send("ScreamChicken", "ClickDown");
        Assert.Equal(1, Play.Count("one shot playerHit_1"));
    }

    [Fact]
    public void TableLampTogglesAndWateringsEventPlaysItsParticles()
    {
        Start();
        Play.Send("TableLamp", "ClickDown");
        Assert.True(GameObject.Find("TableLamp/Particle").activeSelf);
        // Each lamp tap toggles the Particle child and logs one vibration when it turns on.
        Assert.Equal(1, Play.Count("[vibrate]"));
        Play.Send("TableLamp", "ClickDown");
        Assert.Null(GameObject.Find("TableLamp/Particle"));
        Assert.Equal(0, Play.Count("[vibrate]"));

        // The Watering animation event plays its particles once.
        Play.Send("Watering/AnimEvent", "Event");
        Assert.Equal(1, Play.Count("[particles] Particle play"));
    }
}
