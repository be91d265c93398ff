// Stand-in for the iTween asset: only what ItemBase calls. MoveTo's tween is the linear, looping
// one that ItemBase asks for: along "path" at an even pace, one round in "time", facing its way.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3[] path;
    private float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static float PathLength(Vector3[] path)
    {
        float length = 0;
        for (int i = 1; i < path.Length; i++)
        {
            length += Vector3.Distance(path[i - 1], path[i]);
        }
        return length;
    }

    // Draws the path in the editor's scene view; there is no editor here, so it draws nothing.
    public static void DrawPath(Transform[] path)
    {
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.path = (Vector3[])args["path"];
        tween.time = (float)args["time"];
    }

    private void Update()
    {
        elapsed = (elapsed + Time.deltaTime) % time;
        float distance = PathLength(path) * elapsed / time;
        for (int i = 1; i < path.Length; i++)
        {
            float segment = Vector3.Distance(path[i - 1], path[i]);
            if (distance <= segment)
            {
                transform.position = Vector3.MoveTowards(path[i - 1], path[i], distance);
                transform.rotation = Quaternion.LookRotation(path[i] - path[i - 1]);
                return;
            }
            distance -= segment;
        }
    }
}
