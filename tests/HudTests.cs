/*
 * Exercises the HUD parts in a Host-built scene: labels and toggles fed by notifications, trigger
 * checks that the test fires itself with SendMessage, the joystick controller's input state, and
 * the game-over, exit and menu panels. Hud() builds the HudCanvas with its pick panel and
 * controller for tests that reach them through UnitZ.Hud. Thing() makes free-standing colliders
 * with a layer and a tag. Listeners are registered after Play(), so only posts from the steps
 * under test are recorded.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HudTests : Host
{
    static void PostAmmo(int ammo, int ammoHave) =>
        NotificationCenter.GetInstance().PostNotification(new NotifyEvent("UpdateAmmo",
            new Dictionary<string, object> { { "Ammo", ammo }, { "AmmoHave", ammoHave } }, null));

    /// <summary>The HUD behind UnitZ.Hud with its joystick controller and pick panel.</summary>
    MyJoystickController Hud()
    {
        HudCanvas hud = Ui<HudCanvas>("Hud", scene);
        hud.pickPanel = Ui("PickPanel", hud.gameObject);
        // The pick panel starts hidden so that the trigger test can see the item hit turn it on.
        hud.pickPanel.SetActive(false);
        hud.mc = Ui<MyJoystickController>("Controls", hud.gameObject);
        hud.mc.InCarButton = Ui("Button(InCar)", hud.mc.gameObject);
        hud.mc.OutCarButton = Ui("Button(OutCar)", hud.mc.gameObject);
        return hud.mc;
    }

    static Collider Thing(string name, string layer, string tag = "Untagged")
    {
        // With no parent the collider is top-level, outside the inactive scene, so it is active at
        // once. With the stub's layer table, Item is 8, Vehicle is 9 and Default is 0.
        Collider collider = Ui<SphereCollider>(name, null);
        collider.gameObject.layer = LayerMask.NameToLayer(layer);
        collider.gameObject.tag = tag;
        return collider;
    }

    [Fact]
    public void AmmoLabelShowsAmmoUntilDisabled()
    {
        Text label = Ui<Text>("AmmoLabel", scene, typeof(AmmoLabel));
        Play();

        // The label is expected to show Ammo/AmmoHave, so 12 and 30 give 12/30.
        PostAmmo(12, 30);
        Assert.Equal("12/30", label.text);
        // Once disabled, the label is expected to stop reacting: the later post of 1 and 2 leaves
        // 12/30.
        label.gameObject.SetActive(false);
        PostAmmo(1, 2);
        Assert.Equal("12/30", label.text);
    }

    [Fact]
    public void SoundToggleMutesSourcesAndIsSaved()
    {
        AudioManager audio = root.AddComponent<AudioManager>();
        AudioToggleButton button = Ui<AudioToggleButton>("Sound", scene, typeof(Toggle));
        button.audioToggle = button.GetComponent<Toggle>();
        button.audioToggle.onValueChanged.AddListener(button.OnValueChanged, button.audioToggle);
        AudioSource kept = Ui<AudioSource>("Kept", scene), gone = Ui<AudioSource>("Gone", scene);
        Play();
        audio.AddAudioSource(kept);
        audio.AddAudioSource(gone);

        button.audioToggle.isOn = true;
        Assert.True(kept.mute && gone.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("GameAudio"));
        // The destroyed source is expected to drop out of the manager after the frame. Unmuting
        // then leaves it muted while Kept is unmuted, and the saved value goes back to 0.
        Object.Destroy(gone.gameObject);
        Engine.Frame();
        button.audioToggle.isOn = false;
        Assert.Equal((false, true, 0), (kept.mute, gone.mute, PlayerPrefs.GetInt("GameAudio")));
        button.audioToggle.isOn = true;

        // A source added while sound is off is muted on arrival. A fresh manager reads the saved 1
        // from the static PlayerPrefs store, as a later run would.
        AudioSource later = Ui<AudioSource>("Later", null);
        audio.AddAudioSource(later);
        Assert.True(later.mute);
        Assert.True(Ui<AudioManager>("NextRun", null).Mute);
    }

    [Fact]
    public void NearItemsAndVehiclesShowTheirButtonsAndPost()
    {
        MyJoystickController mc = Hud();
        ItemHitCheck player = Ui<ItemHitCheck>("Player", scene);
        PickItem row = Ui<PickItem>("PickItem", scene);
        row.icon = Ui<Image>("Icon", row.gameObject);
        row.nameText = Ui<Text>("Name", row.gameObject);
        Collider item = Thing("Apple", "Item"), car = Thing("Car", "Vehicle");
        row.itemData = item.gameObject.AddComponent<ItemData>();
        row.itemData.ItemName = "Apple";
        car.gameObject.AddComponent<Vehicle>();
        Play();
        // Listening starts after Play, so the six posts checked at the end come only from the
        // triggers and the click below.
        var posted = Listen("HitPickItem", "UnhitPickItem", "HitVehicle", "UnhitVehicle", "DelMinimapIcon", "PickItem");

        player.gameObject.SendMessage("OnTriggerEnter", item);
        Assert.True(UnitZ.Hud.pickPanel.activeSelf);
        player.gameObject.SendMessage("OnTriggerExit", item);
        player.gameObject.SendMessage("OnTriggerEnter", car);
        Assert.Equal((true, false), (mc.InCarButton.activeSelf, mc.OutCarButton.activeSelf));
        player.gameObject.SendMessage("OnTriggerExit", car);
        Assert.Equal((false, false), (mc.InCarButton.activeSelf, mc.OutCarButton.activeSelf));
        Assert.Equal("Apple", row.nameText.text);
        // Clicking the pick row is expected to post DelMinimapIcon with the item's object, then
        // PickItem with the row's ItemData.
        row.OnItemClicked(new BaseEventData());

        // Vehicle events carry their Vehicle component under Vehicle; item events carry the object
        // or the ItemData under Item.
        Assert.Equal(new object[] { item.gameObject, item.gameObject, car.GetComponent<Vehicle>(), car.GetComponent<Vehicle>(), item.gameObject, row.itemData },
            posted.Select(e => e.Params[e.Type.EndsWith("Vehicle") ? "Vehicle" : "Item"]));
        Assert.Equal(new[] { "HitPickItem", "UnhitPickItem", "HitVehicle", "UnhitVehicle", "DelMinimapIcon", "PickItem" }, posted.Select(e => e.Type));
    }

    [Fact]
    public void TouchControlsSetTheInputState()
    {
        MyJoystickController mc = Hud();
        mc.viewTouchPad = Ui<ETCTouchPad>("ViewPad", scene);
        mc.viewTouchPad.axisX.speed = 5;
        mc.viewTouchPad.axisY.speed = 6;
        mc.runToggleButton = Ui<Toggle>("Run", mc.gameObject);
        mc.runToggleButton.onValueChanged.AddListener(mc.OnRunToggleButtonChanged, mc.runToggleButton);
        var pressed = new List<string>();
        mc.JumpButtonDown = down => pressed.Add("jump " + down);
        mc.AimButtonDown = () => pressed.Add("aim");
        Play();

        mc.OnMJMove(new Vector2(0.5f, 0.25f));
        Assert.Equal((0.5f, 0.25f), (mc.MJ_Horizontal, mc.MJ_Vertical));
        // Turning Run on is expected to force forward input to 1, replacing the 0.25 set by the
        // move. Ending the move clears the axes, Run and the toggle.
        mc.runToggleButton.isOn = true;
        Assert.Equal((true, 1f), (mc.Run, mc.MJ_Vertical));
        mc.OnMJMoveEnd();
        Assert.Equal((0f, 0f, false, false), (mc.MJ_Horizontal, mc.MJ_Vertical, mc.Run, mc.runToggleButton.isOn));

        mc.OnFireButtonDown();
        Assert.True(mc.Fire);
        mc.OnFireButtonUp();
        Assert.False(mc.Fire);
        mc.OnJumpButtonDown();
        mc.OnJumpButtonUp();
        mc.OnAimButtonDown();
        Assert.Equal(new[] { "jump True", "jump False", "aim" }, pressed);
        // Aim sensitivity sets both axes to 3 whatever they were. Normal sensitivity brings back
        // the 5 and 6 set before Play, so the original speeds are expected to be kept.
        mc.SetAimSensitivity();
        Assert.Equal((3f, 3f), (mc.viewTouchPad.axisX.speed, mc.viewTouchPad.axisY.speed));
        mc.SetNormalSensitivity();
        Assert.Equal((5f, 6f), (mc.viewTouchPad.axisX.speed, mc.viewTouchPad.axisY.speed));
        mc.OnBagButtonUp();
        Assert.True(mc.OpenBag);

        var posted = Listen("InCar", "OutCar");
        // Getting in hides InCar and shows OutCar. Getting out hides both, and each click posts
        // its own notification.
        mc.OnInCarButtonClicked();
        Assert.Equal((false, true), (mc.InCarButton.activeSelf, mc.OutCarButton.activeSelf));
        mc.OnOutCarButtonClicked();
        Assert.Equal((false, false), (mc.InCarButton.activeSelf, mc.OutCarButton.activeSelf));
        Assert.Equal(new[] { "InCar", "OutCar" }, posted.Select(e => e.Type));
    }

    [Fact]
    public void EnemyInTheSphereShowsTheWarning()
    {
        MyJoystickController mc = Hud();
        EnemyWarning warning = Ui<EnemyWarning>("Player", scene);
        Collider enemy = Thing("Zombie", "Default", "Enemy"), crate = Thing("Crate", "Default");
        Play();

        // Only colliders tagged Enemy count. Leaving with the untagged crate keeps the warning,
        // leaving with the zombie clears it, and the crate staying near never sets it.
        warning.gameObject.SendMessage("OnTriggerStay", enemy);
        Assert.True(mc.WarningShow);
        warning.gameObject.SendMessage("OnTriggerExit", crate);
        Assert.True(mc.WarningShow);
        warning.gameObject.SendMessage("OnTriggerExit", enemy);
        Assert.False(mc.WarningShow);
        warning.gameObject.SendMessage("OnTriggerStay", crate);
        Assert.False(mc.WarningShow);
    }

    [Fact]
    public void GameOverShowsKillsAndRestartsOrQuits()
    {
        root.AddComponent<PlayerManager>().killCount = 5;
        root.AddComponent<GameManager>();
        GameOverPanel panel = Ui<GameOverPanel>("GameOver", scene);
        panel.killCountTxt = Ui<Text>("Kills", panel.gameObject);
        Play();
        var posted = Listen("SpawnPlayer");

        // The label is expected to hold the kill count of 5 in this exact text. Opening the panel
        // makes exactly one interstitial ad call, which relies on the static call list starting
        // empty.
        Assert.Equal("淘汰 5 个玩家", panel.killCountTxt.text);
        Assert.Equal("showInterstitialAd", Assert.Single(AndroidJavaClass.calls).method);
        panel.OnRestartButtonClicked();
        // Restart resets the count to 0, posts one SpawnPlayer and hides the panel.
        Assert.Equal((0, 1, false), (UnitZ.playerManager.killCount, posted.Count, panel.gameObject.activeSelf));
        panel.OnExitButtonClicked();
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void ExitPromptAndGameMenu()
    {
        root.AddComponent<GameManager>();
        ExitGamePanel exit = Ui<ExitGamePanel>("ExitGame", scene);
        GameMenuCanvas menu = Ui<GameMenuCanvas>("GameMenu", scene);
        Play();

        // With both panels awake, only one interstitial ad call is expected in total.
        Assert.Equal("showInterstitialAd", Assert.Single(AndroidJavaClass.calls).method);
        exit.OnContinueButtonClicked();
        Assert.False(exit.gameObject.activeSelf);
        menu.Resume();
        Assert.True(MouseLock.MouseLocked);
        menu.Disconnect();
        Assert.Equal((true, false), (Application.quitAsked, MouseLock.MouseLocked));
        // quitAsked is static and was set by Disconnect, so it is cleared here to show that the
        // exit button sets it on its own.
        Application.quitAsked = false;
        exit.OnExitButtonClicked();
        Assert.True(Application.quitAsked);
    }
}
