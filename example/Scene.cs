// Lays out in code what the game's scene file would hold; the example and the tests build on it.
using System.Linq;
using UnityEngine;

public static class Scene
{
    public static T Shark<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Animator>();
        go.AddComponent<BoxCollider>();
        return go.AddComponent<T>();
    }

    // Each fish sits under its own parent, with a path of point transforms.
    public static ItemBase Fish(string name, int id, params Vector3[] points)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = new GameObject(name + " parent").transform;
        go.AddComponent<BoxCollider>();
        ItemBase item = go.AddComponent<ItemBase>();
        item.id = id;
        item.path = points.Select(point => new GameObject("point") { transform = { position = point } }.transform).ToArray();
        return item;
    }

    // Sends OnTriggerEnter to both, as physics would when they meet.
    public static void Touch(Component shark, Component fish)
    {
        fish.gameObject.SendMessage("OnTriggerEnter", shark.GetComponent<BoxCollider>());
        shark.gameObject.SendMessage("OnTriggerEnter", fish.GetComponent<BoxCollider>());
    }
}
