using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One kind of floating hit label for PooledHitText: the prefab and the pool of its instances.
/// </summary>
[Serializable]
public class HitText {
	public GameObject obj;
	public List<GameObject> list;
}
