// Stand-in for the Easy Touch Controls asset and the touch screen: a run sets the axes that a touch
// would give, 0 until then.
using System.Collections.Generic;
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public ETCAxis axisX = new ETCAxis();
    public ETCAxis axisY = new ETCAxis();
    public Vector3 followOffset;
}

public class ETCAxis
{
    public float speed;
}

public static class ETCInput
{
    public static Dictionary<string, float> axes = new Dictionary<string, float>();

    public static float GetAxis(string axisName)
    {
        axes.TryGetValue(axisName, out float value);
        return value;
    }
}
