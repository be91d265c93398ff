using UnityEngine;

/// <summary>
/// Keeps the script as the static instance on Awake, then calls Init.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    public static T instance;

    protected void Awake()
    {
        instance = (T)this;
        Init();
    }

    protected virtual void Init()
    {
    }
}
