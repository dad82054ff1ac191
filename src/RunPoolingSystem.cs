using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable] public class InsObjElement
{
	// The obstacle prefabs of one world.
	public GameObject[] insObjs;
}

/// <summary>
/// Keeps the copies of obstacles, beans and gems for reuse: a copy that leaves the run is
/// deactivated and handed out again for the same prefab.
/// </summary>
public class RunPoolingSystem : MonoBehaviour {

	public static RunPoolingSystem Instance;

	// One entry per world, 0 to 5.
	public InsObjElement[] inObjsShuZu;
	public GameObject xianDouObj;
	public GameObject xiandouShuangBeiObj;
	public GameObject zuanshiObj;

	Dictionary<GameObject, List<GameObject>> poolObjs = new Dictionary<GameObject, List<GameObject>>();
	Dictionary<GameObject, GameObject> prefabOfObj = new Dictionary<GameObject, GameObject>();

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Places and activates an unused copy of the prefab, making one when the pool has none.
	/// </summary>
	public GameObject PutInsObjIntoPool (GameObject prefab, Vector3 pos, Quaternion rot)
	{
		List<GameObject> pool;
		if (!poolObjs.TryGetValue (prefab, out pool)) {
			pool = new List<GameObject> ();
			poolObjs[prefab] = pool;
		}
		GameObject obj;
		if (pool.Count > 0) {
			obj = pool[pool.Count - 1];
			pool.RemoveAt (pool.Count - 1);
			obj.transform.position = pos;
			obj.transform.rotation = rot;
		} else {
			obj = Instantiate (prefab, pos, rot) as GameObject;
			prefabOfObj[obj] = prefab;
		}
		obj.SetActive (true);
		return obj;
	}

	/// <summary>
	/// Deactivates the copy and keeps it for reuse; a copy already back in the pool stays there once.
	/// </summary>
	public void RemoveInsObjOutofPool (GameObject obj)
	{
		if (!obj.activeSelf) {
			return;
		}
		obj.SetActive (false);
		poolObjs[prefabOfObj[obj]].Add (obj);
	}
}
