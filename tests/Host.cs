using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine, UnitZ and the notification centre hold static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene as the editor would: objects under an inactive scene with the UnitZ root first, and
/// prefabs kept under an inactive holder. Play() wakes the scene and runs its first frame.
/// </summary>
public abstract class Host
{
    protected readonly GameObject scene, prefabs, root;

    protected Host()
    {
        Engine.Reset();
        scene = new GameObject("Scene");
        scene.SetActive(false);
        root = Ui("UnitZ", scene, typeof(UnitZ));
        prefabs = Ui("Prefabs", scene);
        prefabs.SetActive(false);
    }

    protected void Play()
    {
        scene.SetActive(true);
        Engine.Frame();
    }

    protected static GameObject Ui(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent ? parent.transform : null, false);
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }

    protected static T Ui<T>(string name, GameObject parent, params Type[] more) =>
        Ui(name, parent, more.Prepend(typeof(T)).ToArray()).GetComponent<T>();

    protected ItemData Item(string id)
    {
        ItemData item = Ui<ItemData>(id, prefabs);
        item.ItemID = item.ItemName = id;
        item.ImageSprite = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
        return item;
    }

    /// <summary>The playing character's inventory, with stacks whose Index is their place in the list.</summary>
    protected CharacterInventory Player(params (ItemData item, int num)[] stacks)
    {
        CharacterSystem player = Ui<CharacterSystem>("Player", scene);
        root.AddComponent<PlayerManager>().playingCharacter = player;
        for (int i = 0; i < stacks.Length; i++)
        {
            player.inventory.Items.Add(new ItemCollector { Item = stacks[i].item, Num = stacks[i].num, Index = i });
        }
        return player.inventory;
    }

    protected static List<NotifyEvent> Listen(params string[] types)
    {
        var posted = new List<NotifyEvent>();
        foreach (string type in types) NotificationCenter.GetInstance().RegisterObserver(type, posted.Add);
        return posted;
    }

    protected static T[] Children<T>(GameObject parent) =>
        parent.transform.Cast<Transform>().Select(t => t.GetComponent<T>()).ToArray();
}
