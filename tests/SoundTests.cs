/*
 * Checks that sound and vibration follow the isPlaySound and isVibrate settings, and that
 * continuous vibration repeats more often at a higher level until it is cancelled.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void SoundAndVibrationHonourTheSettings()
    {
        Play.Start();
        DataManager.instance.saveData.isPlaySound = false;
        DataManager.instance.saveData.isVibrate = false;
        SoundManager.instance.PlaySound(SoundName.award);
        // Play.Count also clears the log, so each count covers only the calls made since the
        // previous one.
        Assert.Equal(0, Play.Count("[audio]"));
        VibrateUtil.VibrateOnce(0);
        Assert.Equal(0, Play.Count("[vibrate]"));

        DataManager.instance.saveData.isPlaySound = true;
        DataManager.instance.saveData.isVibrate = true;
        SoundManager.instance.PlaySound(SoundName.award);
        Assert.Equal(1, Play.Count("one shot award"));
        VibrateUtil.VibrateOnce(0);
        Assert.Equal(1, Play.Count("[vibrate]"));
    }

    [Fact]
    public void ContinuousVibrationRepeatsFasterAtHigherLevelsUntilCancelled()
    {
        Play.Start();
        VibrateUtil.Vibrate_1(0);
        Host.Wait(1);
        int slow = Play.Count("[vibrate]");
        VibrateUtil.Vibrate_1(2);
        Host.Wait(1);
        // Level 2 must print more vibrations in one second than level 0 did.
        Assert.True(Play.Count("[vibrate]") > slow);

        VibrateUtil.CancelVibrate();
        Host.Wait(1);
        Assert.Equal(0, Play.Count("[vibrate]"));
    }
}
