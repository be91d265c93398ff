// Stand-in for the Reporter asset, the in-game log viewer: it only says that it drew its window.
using System;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public void OnGUIDraw()
    {
        Console.WriteLine(gameObject.name + " draws the log viewer window");
    }
}
