// Stand-in for the iTween tweening library: moves an object to a position over a time, at an even pace.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = (float)args["time"];
        tween.elapsed = 0;
        tween.Step(0);
    }

    void Update() => Step(Time.deltaTime);

    void Step(float deltaTime)
    {
        elapsed += deltaTime;
        transform.position = from + (to - from) * (elapsed < time ? elapsed / time : 1);
        enabled = elapsed < time;
    }
}
