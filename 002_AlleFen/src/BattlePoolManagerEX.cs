/*
 * Pools instantiated prefabs by lowercased resource path under one long-lived manager object. Each
 * PrefabPool loads its source prefab once, from an asset bundle or else from Resources, and keeps
 * inactive clones. GetModel hands a clone out, and Despawn or BattlePrefabObj.Despawn puts it
 * back. Preloading takes two steps: SpawnModel or UpdateModels only sets a pool's target count,
 * and StartLoading later instantiates the shortfall in a coroutine whose progress GetPrograss
 * reports. CollectAll returns every live pooled object, then destroys the pools not named in the
 * static keep lists that StartBattleSoldierCache and UpdateModels fill.
 */
using System.Collections;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System;
using AlleFen;
using AlleFen.BattleAutoClient;

public class BattlePoolManagerEX : MonoBehaviour
{

    /// <summary>
    /// One pool per prefab path. cacheList holds inactive clones ready to hand out, taken from the
    /// front.
    /// </summary>
    [Serializable]
    public class PrefabPool
    {
        public string prefabPath = null;
        public Transform originObject = null;
        public int preLoadCount = 0;
        
        public QHList<Transform> cacheList = new QHList<Transform>();
        public PrefabPool(string path)
        {
            prefabPath = path;
        }
        /// <summary>
        /// Destroyed clones at the front are dropped first, since Unity reports destroyed objects
        /// as null. An empty pool gets one new clone. The clone handed out is flagged as not cached
        /// and activated, and it relies on InCache having given it a BattlePrefabObj.
        /// </summary>
        public Transform GetCache()
        {
            while (cacheList.Count > 0 
                && (cacheList[0] == null || cacheList[0].gameObject==null))
            {
                cacheList.RemoveAt(0);
            }
            if (cacheList.Count <= 0)
            {
                bool succed = false;
                CreateInstance(out succed);
                if (cacheList.Count <= 0)
                {
                    return null;
                }
            }
            if (cacheList.Count > 0)
            {
                var wCache = cacheList[0];
                cacheList.RemoveAt(0);
                BattlePrefabObj wPrefabObj = wCache.GetComponent<BattlePrefabObj>();
                wPrefabObj.incache = false;
                wCache.gameObject.SetActive(true);
                return wCache;
            }
            return Instantiate(originObject) as Transform;
        }
        public void InCache(GameObject obj)
        {
            if (obj == null )
            {
                return;
            }
            InCache(obj.transform);
        }
        /// <summary>
        /// Adds a BattlePrefabObj the first time an object is cached and records this pool's path,
        /// so the object can later find its way back. The name carries the current cache count:
        /// with three clones waiting in pool "fx/a", the next one is named "fx/a_0003". The object
        /// is then reparented under the manager and deactivated.
        /// </summary>
        public void InCache(Transform obj)
        {
            if (obj == null)
            {
                return;
            }
            BattlePrefabObj wPrefabObj = obj.GetComponent<BattlePrefabObj>();
            if (wPrefabObj == null)
            {
                wPrefabObj = obj.gameObject.AddComponent<BattlePrefabObj>();
                wPrefabObj.path = prefabPath;
            }
            wPrefabObj.incache = true;
            obj.name = string.Format("{0}_{1:d4}", prefabPath, cacheList.Count);
            cacheList.Add(obj);
            obj.transform.parent = BattlePoolManagerEX.current.transform;
            obj.gameObject.SetActive(false);
        }
        /// <summary>
        /// Loads originObject on first use, trying the asset bundle first and then Resources. The
        /// return value is true only when this call attempted the load, while succed tells whether
        /// a clone was actually made. Each new clone goes straight into the cache, inactive.
        /// </summary>
        public bool CreateInstance(out bool succed)
        {
            QhProfiler.Begin("CreateInstance");
            bool flag = false;
            if (originObject == null)
            {
                QhProfiler.Begin("Resources.Load");
                var wAsset = ResourceManager.Instance.GetAssetBundleResource(prefabPath, Path.GetFileName(prefabPath), typeof(GameObject));
                if (wAsset != null)
                {
                    originObject = (wAsset as GameObject).transform;
                }
                else
                {
                    originObject = Resources.Load<Transform>(prefabPath);
                }
                QhProfiler.End();
                flag = true;
            }
            if (originObject == null)
            {
                LogManager.Instance.LogError(string.Format("Resource is not exist! path = {0}", prefabPath));
                succed = false;
                QhProfiler.End();
                return flag;
            }
            QhProfiler.Begin("Instantiate");
            QhProfiler.Begin("Instantiate " + prefabPath);
            var wClone = Instantiate(originObject) as Transform;
            QhProfiler.End();
            QhProfiler.End();
            wClone.gameObject.name = prefabPath;
            InCache(wClone);
            succed = true;
            QhProfiler.End();
            return flag;
        }
        /// <summary>
        /// Destroys the cached clones immediately. Clones that are currently handed out are not
        /// touched.
        /// </summary>
        public void Destroy()
        {
            while (cacheList.Count>0)
            {
                if (cacheList[0] != null)
                {
                    DestroyImmediate(cacheList[0].gameObject);
                }
                cacheList.RemoveAt(0);
            }
            cacheList.Clear();
        }
    }

    public static int frameRate = 3;
    public static int countPerTime = 20;
    protected static QHList<string> preloadlist = new QHList<string>();//battle时缓存的公共资源

    protected static BattlePoolManagerEX _current = null;
    protected static QHList<string> preloadHeroList = new QHList<string>();

    protected static QHList<string> mCharacterModelCache = new QHList<string>();
    public QHDictionary<string, PrefabPool> mPools = new QHDictionary<string, PrefabPool>();

    protected bool _isLoading = false;
    protected int totalCount = 1;
    protected int currentCount = 0;

    /// <summary>
    /// Creates the manager as a new GameObject on first access; Awake then marks it to survive
    /// scene loads.
    /// </summary>
    public static BattlePoolManagerEX current
    {
        get
        {
            if (_current == null)
            {
                GameObject wObject = new GameObject("BattlePoolManagerEX");
                _current = wObject.AddComponent<BattlePoolManagerEX>();
            }
            return _current;
        }
    }
    public void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Clear();
    }

    /// <summary>
    /// Destroys every pool's cached clones and forgets all pools. Handed-out objects keep their
    /// BattlePrefabObj path, and Despawn recreates their pool when they come back.
    /// </summary>
    public void Clear()
    {
        for (var i = 0; i < mPools.Count; ++i)
        {
            var k = mPools.keyList[i];
            var wPool = mPools[k];
            wPool.Destroy();
        }
        mPools.Clear();
    }

    /// <summary>
    /// Creates the pool if needed and sets its preload target; nothing is instantiated until
    /// StartLoading. The result is false in every case.
    /// </summary>
    public bool SpawnModel(string path, int count)
    {
        path = path.ToLower();
        PrefabPool wPool;
        if (!mPools.ContainsKey(path))
        {
            wPool = new PrefabPool(path);
            mPools.Add(path, wPool);
        }
        else
        {
            wPool = mPools[path];
        }
        wPool.preLoadCount = count;
        return false;
    }

    /// <summary>
    /// An unknown path gets a pool and one clone at once. If the prefab can't be loaded, the pool
    /// is discarded and null is returned, so a later call tries the load again.
    /// </summary>
    public GameObject GetModel(string path)
    {
        path = path.ToLower();
        if (!mPools.ContainsKey(path))
        {
            bool wFlag = false;
            SpawnModel(path, 1);
            mPools[path].CreateInstance(out wFlag);
            if (!wFlag)
            {
                LogManager.Instance.LogError("PoolManager GetModel Error path({0}) is not exits", path);
                Clear(path);
                return null;
            }
        }
        var wCache = mPools[path].GetCache();
        if (wCache == null)
        {
            return null;
        }
        return wCache.gameObject;
    }

    public void Clear(string path)
    {
        path = path.ToLower();
        if (mPools.ContainsKey(path))
        {
            mPools[path].Destroy();
            mPools.Remove(path);
        }
    }

    /// <summary>
    /// An object whose path has no pool gets a new, empty pool, which loads its prefab only if it
    /// later runs dry.
    /// </summary>
    public void Despawn(Transform ts, string path)
    {
        if (ts == null)
            return;
        ts.transform.parent = transform;
        PrefabPool wPool = null;
        path = path.ToLower();
        if (!mPools.ContainsKey(path))
        {
            wPool = new PrefabPool(path);
            mPools.Add(path, wPool);
        }
        else
        {
            wPool = mPools[path];
        }
        wPool.InCache(ts.gameObject);
    }

    /// <summary>
    /// Does nothing when no manager exists, rather than creating one through current.
    /// </summary>
    public static void DespawnStatic(Transform ts, string path)
    {
        if (_current == null)
            return;
        path = path.ToLower();
        _current.Despawn(ts, path);
    }

    /// <summary>
    /// totalCount is the sum of each pool's shortfall. Pools wanting 2 and 1 clones, with 0 and 1
    /// cached, give 2 + 0 = 2.
    /// </summary>
    public Coroutine StartLoading()
    {
        _isLoading = true;
        totalCount = 0;
        currentCount = 0;
        for (var i = 0; i < mPools.Count; ++i)
        {
            var k = mPools.keyList[i];
            var wPool = mPools[k];
            totalCount += Mathf.Max(wPool.preLoadCount - wPool.cacheList.Count, 0);
        }
        return Common.StartDontDestroyCoroutine(StartLoading_ienu());
    }

    /// <summary>
    /// All clones are created synchronously in the first step. The coroutine yields only once, at
    /// end of frame, before clearing _isLoading. A pool whose prefab fails to load is skipped after
    /// its first failure.
    /// </summary>
    protected IEnumerator StartLoading_ienu()
    {
        for (var i = 0; i < mPools.Count; ++i)
        {
            var key = mPools.keyList[i];
            var wPool = mPools[key];
            while (wPool.cacheList.Count < wPool.preLoadCount)
            {
                bool wSucced = false;
                var wNew = wPool.CreateInstance(out wSucced);
                if (wSucced == false)
                {
                    break;
                }
                currentCount++;
            }
        }
        yield return new WaitForEndOfFrame();
        _isLoading = false;
        yield break;
    }
    public bool IsLoading()
    {
        return _isLoading;
    }

    /// <summary>
    /// With nothing to load the progress is 1, which also avoids dividing by zero.
    /// </summary>
    public float GetPrograss()
    {
        if (totalCount == 0)
        {
            return 1;
        }
        return (float)currentCount / (float)totalCount;
    }

    /// <summary>
    /// Returns every handed-out pooled object first, then destroys the pools whose path is in none
    /// of preloadlist, mCharacterModelCache or preloadHeroList. Keys are collected before
    /// Clear(string) removes them, because removal shifts keyList.
    /// </summary>
    public void CollectAll()
    {
        for (var i = 0; i < BattlePrefabObj.objList.Count; ++i)
        {
            if (BattlePrefabObj.objList[i] != null
                && !BattlePrefabObj.objList[i].incache)
            {
                BattlePrefabObj.objList[i].Despawn();
            }
        }

        QHList<string> wList = new QHList<string>();
        for (var i = 0; i < mPools.Count; ++i)
        {
            var key = mPools.keyList[i];
            if (preloadlist.Contains(key))
            {
                continue;
            }
            if (mCharacterModelCache.Contains(key))
            {
                continue;
            }
            if (preloadHeroList.Contains(key))
            {
                continue;
            }
            wList.Add(key);
        }
        while (wList.Count > 0)
        {
            Clear(wList[0]);
            wList.RemoveAt(0);
        }
    }

    #region battlesoldiercache

    /// <summary>
    /// Clears all pools, then rebuilds the two static keep lists from fixed entries, each barracks
    /// model, and the main and fly-end resources of effect types 1 and 2 in the barracks' attack
    /// skills. A model containing "soldiersex" is listed as its "_blue" and "_red" variants instead
    /// of the base path.
    /// </summary>
    public Coroutine StartBattleSoldierCache()
    {
        Clear();
        #region preloadmodelist

        preloadlist.Clear();
        preloadHeroList.Clear();

        preloadHeroList.Add("Game/Object/Character/Soldiers/Soldiers_BuBing03".ToLower());
        preloadHeroList.Add("Game/Object/Character/Soldiers/Soldiers_QiBing03".ToLower());
        preloadHeroList.Add("Game/Object/Character/Soldiers/Soldiers_GongJianShou03".ToLower());
        preloadHeroList.Add("Game/Object/Character/Soldiers/Soldiers_DaoBing03".ToLower());
        preloadHeroList.Add("Game/Object/Character/Soldiers/Soldiers_MouShi".ToLower());

        //battle common
        preloadHeroList.Add("game/effect/skill/tongyong/e_r_ty_guangquan01_a");

        var mTable = TableManager.Instance.TableNewBarrracks.Datas();
        for (int j = 0; j < mTable.keyList.Count; j++)
        {
            int key = mTable.keyList[j];
            var tablee = mTable[key];


            if (!String.IsNullOrEmpty(tablee.Model))
            {
                string model = tablee.Model.ToLower();
                if (model.Contains("soldiersex"))
                {
                    preloadlist.Add(model+"_blue");
                    preloadlist.Add(model + "_red");
                }
                else
                {
                    preloadlist.Add(model);
                }
            }
            for (int i = 0; i < tablee.AttackList.Count; ++i)
            {
                var iAttack = tablee.AttackList[i];
                var wBase = TableManager.Instance.TableSkillBase.GetElement(iAttack);
                if (wBase != null)
                {
                    for (var iEffect = 0; iEffect < wBase.EffectList.Count; ++iEffect)
                    {
                        var wEffectId = wBase.EffectList[iEffect];
                        var wEffect = TableManager.Instance.TableSkillEffect.GetElement(wEffectId);
                        if (wEffect != null)
                        {
                            if (wEffect.EffectType == 1 || wEffect.EffectType == 2)//子弹或飞行
                            {
                                // Effect paths are deduplicated. Model paths are not, and a
                                // repeated model only resets the same pool's count.
                                if (!string.IsNullOrEmpty(wEffect.EffectResource) && !preloadlist.Contains(wEffect.EffectResource.ToLower()))
                                {
                                    preloadlist.Add(wEffect.EffectResource.ToLower());
                                }
                                if (!string.IsNullOrEmpty(wEffect.FlyEndResource) && !preloadlist.Contains(wEffect.FlyEndResource.ToLower()))
                                {
                                    preloadlist.Add(wEffect.FlyEndResource.ToLower());
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
        return Common.StartDontDestroyCoroutine(StartBattleSoldierCache_impl());
    }

    /// <summary>
    /// Gives each listed path a target of one clone, then waits for StartLoading's coroutine and
    /// logs the elapsed seconds.
    /// </summary>
    protected IEnumerator StartBattleSoldierCache_impl()
    {
        var t1 = Time.time;
        for (int i = 0; i < preloadlist.Count; ++i)
        {
            SpawnModel(preloadlist[i], 1);
        }
        for (int i = 0; i < preloadHeroList.Count; ++i)
        {
            SpawnModel(preloadHeroList[i], 1);
        }

        yield return StartLoading();

        if (IsLoading())
        {
            yield return new WaitForFixedUpdate();
        }
        var t2 = Time.time;
        LogManager.Instance.Log(string.Format("============{0}", t2 - t1));
        yield break;
    }
    /// <summary>
    /// Replaces the set of character models that CollectAll keeps. The caller's list is changed in
    /// place: each "soldiersex" entry becomes its "_blue" and "_red" variants, so ["x_soldiersex"]
    /// becomes ["x_soldiersex_blue", "x_soldiersex_red"]. A null list only forgets the kept set and
    /// destroys no pools.
    /// </summary>
    public void UpdateModels(QHList<string> newlist)
    {
        if (newlist == null)
        {
            mCharacterModelCache.Clear();
            return;
        }
        var len = new QHList<string>();
        for(int j=0;j<newlist.Count;j++)
        {
            if(newlist[j].Contains("soldiersex"))
            {
                len.Add(newlist[j]);
            }
        }

        while(len.Count>0)
        {
            newlist.Remove(len[0]);
            
            newlist.Add(len[0] + "_blue");
            newlist.Add(len[0] + "_red");
            len.RemoveAt(0);
        }

        var wList = new QHList<string>();
        for (int i = 0; i < mCharacterModelCache.Count; ++i)
        {
            if (!newlist.Contains(mCharacterModelCache[i]))
            {
                wList.Add(mCharacterModelCache[i]);
            }
        }
        // Models no longer listed lose their pools. New ones get a target of two clones, which a
        // later StartLoading creates.
        while (wList.Count > 0)
        {
            mCharacterModelCache.Remove(wList[0]);
            Clear(wList[0]);
            wList.RemoveAt(0);
        }
        for (int i = 0; i < newlist.Count; ++i)
        {
            if (!mCharacterModelCache.Contains(newlist[i]))
            {
                mCharacterModelCache.Add(newlist[i]);
                SpawnModel(newlist[i], 2);
            }
        }
    }

    #endregion 
    
}
