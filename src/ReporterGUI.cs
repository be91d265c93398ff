/*
 * Passes each Unity OnGUI pass to the Reporter on the same object, which Awake looks up once.
 */
using UnityEngine;

/// <summary>
/// 挂在Reporter对象上
/// </summary>
public class ReporterGUI : MonoBehaviour
{
    private Reporter reporter;

    private void Awake()
    {
        reporter = gameObject.GetComponent<Reporter>();
    }

    private void OnGUI()
    {
        reporter.OnGUIDraw();
    }
}
