/*
 * Marks a pooled instance with its pool path and whether it sits in the cache, and registers every
 * live instance in a static list so CollectAll can return them all. Despawn sends an object back
 * to its pool unless it is already cached.
 */
using UnityEngine;
using System.Collections;
using AlleFen;
public class BattlePrefabObj : MonoBehaviour {
    public bool incache = false;
    public string path = string.Empty;
    public static QHList<BattlePrefabObj> objList = new QHList<BattlePrefabObj>();
	// Use this for initialization
    public void Awake()
    {
        if (!objList.Contains(this))
        {
            objList.Add(this);
        }
    }

    public void OnDestroy()
    {
        if (objList.Contains(this))
        {
            objList.Remove(this);
        }
    }

    public void Despawn()
    {
        if (incache)
        {
            return;
        }
        BattlePoolManagerEX.DespawnStatic(transform, path);
    }

    /// <summary>
    /// delay must hold a boxed float, since it is unboxed with a float cast. The cached check is
    /// made before the wait, and Despawn repeats it afterwards.
    /// </summary>
    public IEnumerator DespawnIenu(object delay)
    {
        if (incache)
        {
            yield break;
        }
        yield return new WaitForSeconds((float)delay);
        Despawn();        
        yield break;
    }
}
