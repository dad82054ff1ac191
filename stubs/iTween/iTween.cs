// Stand-in for iTween, the animation plug-in: ShakePosition, MoveTo with its loop types, and Hash.
// Written from the game's calls; each animated object gets one iTween component that runs it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    Vector3 shakeBase, shakeAmount;
    float shakeEnd;
    bool shaking;
    Vector3 moveFrom, moveTo;
    float moveTime, moveElapsed;
    LoopType moveLoop;
    bool moving;

    static iTween Get(GameObject target)
    {
        return target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
    }

    /// <summary>Shakes the position within amount for time seconds, then puts it back.</summary>
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        iTween it = Get(target);
        if (!it.shaking) it.shakeBase = target.transform.localPosition;
        it.shaking = true;
        it.shakeAmount = amount;
        it.shakeEnd = Time.time + time;
    }

    /// <summary>Moves to args["position"] over args["time"] seconds; with pingPong, back and forth.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween it = Get(target);
        it.moveFrom = target.transform.position;
        it.moveTo = (Vector3)args["position"];
        it.moveTime = System.Convert.ToSingle(args["time"]);
        it.moveLoop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
        it.moveElapsed = 0;
        it.moving = true;
    }

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    void Update()
    {
        if (shaking)
        {
            shaking = Time.time < shakeEnd;
            transform.localPosition = !shaking ? shakeBase : shakeBase + new Vector3(
                Random.Range(-shakeAmount.x, shakeAmount.x), Random.Range(-shakeAmount.y, shakeAmount.y), Random.Range(-shakeAmount.z, shakeAmount.z));
        }
        if (moving)
        {
            moveElapsed += Time.deltaTime;
            float t = moveTime <= 0 ? 1 : moveElapsed / moveTime;
            if (moveLoop == LoopType.pingPong) t = Mathf.PingPong(t, 1);
            else if (moveLoop == LoopType.loop) t %= 1;
            else if (t >= 1) moving = false;
            transform.position = Vector3.Lerp(moveFrom, moveTo, t);
        }
    }
}
