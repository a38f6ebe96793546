/*
 * Checks that the minimap camera follows the player from above and that objects inside the
 * camera's trigger box get icons that move with them and vanish on exit or destruction. The second
 * test opens the big map from the small one and steps its camera zoom within the slider's range.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MinimapTests : Host
{
    [Fact]
    public void ItemsAndEnemiesInTheBoxGetIconsThatFollowThem()
    {
        Transform player = Ui("Player", scene, typeof(CharacterSystem)).transform;
        // The player stands at (100, 0, 50) with a yaw of 90, so it faces world +x.
        player.position = new Vector3(100, 0, 50);
        player.eulerAngles = new Vector3(0, 90, 0);
        root.AddComponent<PlayerManager>().playingCharacter = player.GetComponent<CharacterSystem>();
        // Icon prefabs are matched by name: "Apple" for the item's ItemID and "Enemy" for the
        // tagged zombie.
        root.AddComponent<ItemManager>().MinimapIcons = new[] { Ui("Apple", prefabs), Ui("Enemy", prefabs) };
        MinimapCameraController camera = Ui<MinimapCameraController>("MinimapCamera", scene, typeof(Camera), typeof(BoxCollider));
        Minimap minimap = Ui<Minimap>("Minimap", scene);
        // The minimap sits at (300, 200) with scale 2 and a 200 by 200 size, and the exact icon
        // positions asserted below depend on these values.
        minimap.transform.position = new Vector3(300, 200, 0);
        minimap.transform.localScale = new Vector3(2, 2, 1);
        minimap.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
        ItemData apple = Ui<ItemData>("Apple", null, typeof(SphereCollider));
        apple.ItemID = "Apple";
        apple.gameObject.layer = LayerMask.NameToLayer("Item");
        GameObject zombie = Ui("Zombie", null, typeof(SphereCollider));
        zombie.tag = "Enemy";
        Play();

        // The camera takes the player's x and z at a height of 500.
        Assert.Equal("(100.00, 500.00, 50.00)", camera.transform.position.ToString());
        // With the player facing +x, the map's right is world -z: 15 units there is x 0.75 of the view.
        apple.transform.position = new Vector3(100, 0, 35);
        camera.gameObject.SendMessage("OnTriggerStay", apple.GetComponent<Collider>());
        Transform icon = minimap.transform.Find("Apple");
        Assert.Equal("(-50.00, -100.00, 0.00)", icon.localPosition.ToString());
        Assert.Equal(Vector3.one.ToString(), icon.localScale.ToString());
        // A second stay message at a new position moves the same icon rather than adding another:
        // (115, 0, 65) maps to (-150, -50).
        apple.transform.position = new Vector3(115, 0, 65);
        camera.gameObject.SendMessage("OnTriggerStay", apple.GetComponent<Collider>());
        Assert.Equal("(-150.00, -50.00, 0.00)", icon.localPosition.ToString());
        // After the exit message and one frame, the apple's icon is gone.
        camera.gameObject.SendMessage("OnTriggerExit", apple.GetComponent<Collider>());
        Engine.Frame();
        Assert.Null(minimap.transform.Find("Apple"));

        camera.gameObject.SendMessage("OnTriggerStay", zombie.GetComponent<Collider>());
        Assert.NotNull(minimap.transform.Find("Enemy"));
        // Destroying the zombie without any exit message still clears its icon after two frames,
        // leaving the minimap with no children at all.
        Object.Destroy(zombie);
        Engine.Frame();
        Engine.Frame();
        Assert.Empty(Children<Transform>(minimap.gameObject));
    }

    [Fact]
    public void SmallMapOpensTheBigMapWhoseButtonsZoom()
    {
        HudCanvas hud = Ui<HudCanvas>("Hud", scene);
        MinimapSmallPanel small = Ui<MinimapSmallPanel>("MinimapSmall", hud.gameObject);
        MinimapBigPanel big = Ui<MinimapBigPanel>("MinimapBig", hud.gameObject);
        big.minimapCamera = Ui<Camera>("MinimapCamera", scene);
        big.slider = Ui<Slider>("Zoom", big.gameObject);
        // The slider bounds of 30 and 45 limit the camera zoom.
        big.slider.minValue = 30;
        big.slider.maxValue = 45;
        big.slider.onValueChanged.AddListener(big.OnValueChanged, big.slider);
        big.gameObject.SetActive(false);
        Play();

        small.OnMapClicked(new BaseEventData());
        Assert.True(big.gameObject.activeSelf);
        // Starting from 30, each add steps by 10, so the first gives 40 and the second stops at
        // the slider maximum of 45. A subtract then gives 35.
        big.OnAddButtonClicked();
        Assert.Equal(40, big.minimapCamera.orthographicSize);
        big.OnAddButtonClicked();
        Assert.Equal(45, big.minimapCamera.orthographicSize);
        big.OnSubButtonClicked();
        Assert.Equal(35, big.minimapCamera.orthographicSize);
        // Closing hides the big map and puts the size back to the slider minimum of 30.
        big.OnCloseButtonClicked();
        Assert.Equal((false, 30f), (big.gameObject.activeSelf, big.minimapCamera.orthographicSize));
    }
}
