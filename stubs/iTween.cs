// Stand-in for the iTween asset: MoveTo and ScaleFrom tween an object on the engine stand-in's
// clock after their delay, linearly whatever the ease type, back and forth with pingPong until Stop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { spring, linear }
    public enum LoopType { pingPong }

    Hashtable args;
    Vector3 from, to;
    bool scale, began;
    float delay, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void Stop(GameObject target) => target.components.RemoveAll(c => c is iTween);

    public static void MoveTo(GameObject target, Hashtable args) => Add(target, args);

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        var tween = Add(target, args);
        tween.scale = tween.began = true;
        tween.to = target.transform.localScale;
        target.transform.localScale = tween.from = tween.Given(tween.to);
    }

    static iTween Add(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.delay = tween.Get("delay", 0);
        return tween;
    }

    float Get(string key, float value) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value;

    /// <summary>
    /// Only x and y are read; a z key is ignored, while iTween also tweens z.
    /// </summary>
    Vector3 Given(Vector3 v) => new(Get("x", v.x), Get("y", v.y), v.z);

    void Update()
    {
        if ((delay -= Time.deltaTime) > 1e-4f) return;
        if (!began)
        {
            began = true;
            to = Given(from = transform.localPosition);
        }
        elapsed += Time.deltaTime;
        float k = elapsed / Get("time", 1);
        var v = k < 1 ? from + (to - from) * k : to;
        if (scale) transform.localScale = v; else transform.localPosition = v;
        if (k < 1) return;
        if (args.ContainsKey("looptype")) { (from, to) = (to, from); elapsed = 0; }
        else gameObject.components.Remove(this);
    }
}
