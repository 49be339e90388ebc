/*
 * Loads game assets either from asset bundle files in the persistent data folder or from Unity
 * Resources, through a lazily created shared instance. Initialize must run first: it builds
 * LocalResList from the file list and reads dependency info, and GetAssetBundleResource answers
 * only for paths in that list. A bundle lookup loads the path's dependency bundles through
 * DependentManager, then the main bundle, which it caches in mHasBundle and whose mainAsset it
 * returns. Every newly loaded bundle asset has its shaders looked up again by name. The coroutine
 * loaders fall back to Resources.LoadAsync and hand results out through CoroutineParam.param. The
 * unload methods unload bundles and free unused assets.
 */
using UnityEngine;
using System.IO;
using AlleFen;

using System.Collections;

using System.Collections.Generic;


public class ResourceManager
{
    protected bool isInitialized;
    /// <summary>
    /// Lowercased bundle names relative to the object folder, with any leading "data/" and the
    /// bundle extension removed. Only paths in this list are looked up in bundles.
    /// </summary>
    protected QHList<string> LocalResList = new QHList<string>();
    /// <summary>
    /// Main bundles keyed by lowercased resource path. Dependency bundles are handed to
    /// DependentManager instead of being stored here.
    /// </summary>
    public QHDictionary<string, AssetBundle> mHasBundle = new QHDictionary<string, AssetBundle>();

    protected static ResourceManager _instance = null;
    public static ResourceManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ResourceManager();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Worked example: a file-list entry that lowercases to "data/ui/main" followed by the bundle
    /// extension ends up in the list as "ui/main".
    /// </summary>
    public void Initialize()
    {
        LocalResList.Clear();
        string configFile = RuntimeCommon.PersistentDataConfigPath + RuntimeCommon.FileListName;

        // Without the file list, LocalResList stays empty and dependency info is not read. Every
        // bundle lookup then returns null, and callers fall back to Resources.
        if (!File.Exists(configFile))
            return;
        string context = RuntimeCommon.GetStringByFile(configFile);
        string[] strList = context.Split('\n');


        for (int i = 0; i < strList.Length; i++)
        {
            string fileName = string.Empty;
            string filemd5 = string.Empty;
            long filesize = 0;
            // Lines that GetFileMD5 cannot parse into a name, hash and size are skipped.
            if (!RuntimeCommon.GetFileMD5(strList[i], ref fileName, ref filemd5, ref filesize))
            {
                continue;
            }

            string entry = RuntimeCommon.FormatPath(fileName).ToLower();

            // Contains is used, not EndsWith, so a name holding the extension text anywhere is
            // kept. The Replace below strips every occurrence of that text.
            if (!entry.Contains(RuntimeCommon.ResourceBundleExtension.ToLower()))
            {
                continue;
            }

            // Removes the five characters of "data/" so entries match the paths callers pass in.
            if (entry.StartsWith("data/"))
            {
                entry = entry.Substring(5);
            }
            //去掉扩展名
            entry = entry.Replace(RuntimeCommon.ResourceBundleExtension.ToLower(), string.Empty);
            LocalResList.Add(entry.ToLower());
        }

        // Dependency info is read only after the list has been rebuilt.
        DependentManager.Instance.ReadDependenInfo();
    }

    /// <summary>
    /// Reads the whole file into memory, passes it through GetNormalBufferFromZip, and creates the
    /// bundle synchronously on the calling frame. Returns null when the file does not exist.
    /// </summary>
    public AssetBundle LoadAssetBundle(string path)
    {
        LogManager.Instance.Log("LoadAssetBundle " + path);
        if (!File.Exists(path))
        {
            LogManager.Instance.Log("LoadAssetBundle file not found. " + path);
            return null;
        }
        byte[] sourceBuff = RuntimeCommon.GetNormalBufferFromZip(path);
        AssetBundle bundle = null;
        bundle = AssetBundle.CreateFromMemoryImmediate(sourceBuff);
        return bundle;
    }

    /// <summary>
    /// Finishes in one step without yielding. param.param receives null when the bundle has no
    /// GameObject with that name.
    /// </summary>
    public IEnumerator LoadAssetBundleResource(string name, AssetBundle bundle, CoroutineParam param)
    {
        param.param = bundle.Load(name, typeof(GameObject)) as GameObject;
        yield break;
    }

    public void ClearCache()
    {
        UnloadUnUsedAssets();
    }

    /// <summary>
    /// Lowercases the path so the lookup ignores case against LocalResList and mHasBundle. An
    /// unlisted path returns null at once, which sends callers on to Resources.
    /// </summary>
    public Object GetAssetBundleResource(string path, string name, System.Type type)
    {
        path = path.ToLower();

        if (!LocalResList.Contains(path))
        {
            return null;
        }


        // Dependencies are prepared before the main bundle is loaded or taken from the cache.
        List<string> lis = DependentManager.Instance.GetRelativeDependentAssets(path);
        List<AssetBundle> lisassets = new List<AssetBundle>();

        if (lis != null && lis.Count > 0)
        {
            for (int i = 0; i < lis.Count; i++)
            {
                if (string.IsNullOrEmpty(lis[i]))
                {
                    continue;
                }

                // For a dependency DependentManager already holds, this path is only recorded
                // against it. Otherwise the dependency's bundle file is loaded, its shaders are
                // looked up again, and it is registered with this path. A dependency whose file is
                // missing is skipped and the main load continues.
                if (DependentManager.Instance.GetIsHaveAssets(lis[i]))
                {
                    DependentManager.Instance.AddUseAssetPath(lis[i], path);
                }
                else
                {
                    string dependenFilepath = RuntimeCommon.PersistentDataObjPath + lis[i] + RuntimeCommon.ResourceBundleExtension;
                    AssetBundle dependenBundle = LoadAssetBundle(dependenFilepath);
                    if (dependenBundle != null)
                    {
                        Resetmaterial(dependenBundle.mainAsset);
                        DependentManager.Instance.CreatNewDependentAssets(lis[i], dependenBundle, path);

                        if (path == "game/ui/citybuilding/buildingname")
                        {
                            Object[] objs = dependenBundle.LoadAll();
                            Debug.LogError("1");
                        }
                    }
                }
            }
        }






        AssetBundle bundle = null;

        // A cached bundle is reused without running its shader reset again.
        if (mHasBundle.ContainsKey(path))
        {
            bundle = mHasBundle[path];
        }
        else
        {
            string absFilepath = RuntimeCommon.PersistentDataObjPath + path + RuntimeCommon.ResourceBundleExtension;
            bundle = LoadAssetBundle(absFilepath);
            // Only a successful load is cached, so a missing file is retried on the next call.
            if (bundle != null)
            {
                mHasBundle.Add(path, bundle);
                Resetmaterial(bundle.mainAsset);
            }
        }


        if (bundle != null)
        {
            // Returns the bundle's main asset whatever type was requested. Callers that need their
            // own copy instantiate it.
            Object asset = bundle.mainAsset;

            return asset;
        }

        return null;
    }

    /// <summary>
    /// Sets each material's shader to what Shader.Find returns for that shader's name. This covers
    /// renderers, atlas, font, sprite and texture materials, and particle renderers under the
    /// loaded GameObject. A name Shader.Find cannot resolve leaves the shader unchanged. Assets
    /// that are not GameObjects are left alone.
    /// </summary>
    private void Resetmaterial(Object _obj)
    {
        if (_obj == null)
        {
            return;
        }

        if (_obj is GameObject)
        {
            GameObject tgobj = _obj as GameObject;
            Renderer[] sps = (tgobj.transform).GetComponentsInChildren<Renderer>(true);

            foreach (Renderer sp in sps)
            {
                // sharedMaterials edits the material assets themselves, so every object using them
                // sees the new shader.
                Material[] tmpmats = sp.sharedMaterials;

                foreach (Material _mat in tmpmats)
                {
                    if (_mat == null || _mat.shader == null)
                    {
                        continue;
                    }
                    string shadername = _mat.shader.name;
                    // Empty or whitespace names and Unity's internal error shader fall back to
                    // "Particles/Additive". Only this loop and the particle loop apply that
                    // fallback; the UI branches look up the same name again.
                    if (_mat.shader.name == null || _mat.shader.name.Trim().Length == 0 || _mat.shader.name == "Hidden/InternalErrorShader")
                    {
                        shadername = "Particles/Additive";
                    }

                    Shader newshader = Shader.Find(shadername);

                    if (newshader != null)
                    {
                        _mat.shader = newshader;
                    }

                }
            }



            // The search includes inactive children, as it does for every component type below.
            UIAtlas[] objsatlas = (tgobj.transform).GetComponentsInChildren<UIAtlas>(true);

            foreach (UIAtlas objatlas in objsatlas)
            {
                if (objatlas == null || objatlas.spriteMaterial == null)
                {
                    continue;
                }
                string shadername = objatlas.spriteMaterial.shader.name;

                Shader newshader = Shader.Find(shadername);

                if (newshader != null)
                {
                    objatlas.spriteMaterial.shader = newshader;
                }

            }


            // The font is read only from the root object, not from its children.
            UIFont tgfont = tgobj.GetComponent<UIFont>();

            if (tgfont != null && tgfont.material != null)
            {
                string shadername = tgfont.material.shader.name;

                Shader newshader = Shader.Find(shadername);

                if (newshader != null)
                {
                    tgfont.material.shader = newshader;
                }

            }


            // An atlas shared by several sprites has its material processed once for each sprite.
            UISprite[] sprites = (tgobj.transform).GetComponentsInChildren<UISprite>(true);

            foreach (UISprite sprite in sprites)
            {
                if (sprite.atlas == null || sprite.atlas.spriteMaterial == null)
                {
                    continue;
                }
                string shadername = sprite.atlas.spriteMaterial.shader.name;

                Shader newshader = Shader.Find(shadername);

                if (newshader != null)
                {
                    sprite.atlas.spriteMaterial.shader = newshader;
                }

            }



            UISpriteEx[] sprite2s = (tgobj.transform).GetComponentsInChildren<UISpriteEx>(true);

            foreach (UISpriteEx sprite in sprite2s)
            {
                if (sprite.atlas == null || sprite.atlas.spriteMaterial == null)
                {
                    continue;
                }
                string shadername = sprite.atlas.spriteMaterial.shader.name;

                Shader newshader = Shader.Find(shadername);

                if (newshader != null)
                {
                    sprite.atlas.spriteMaterial.shader = newshader;
                }


                // A sprite without a second atlas is skipped here.
                if (sprite.atlas2 == null || sprite.atlas2.spriteMaterial == null)
                {
                    continue;
                }
                string shader2name = sprite.atlas2.spriteMaterial.shader.name;

                Shader newshader2 = Shader.Find(shader2name);

                if (newshader2 != null)
                {
                    sprite.atlas2.spriteMaterial.shader = newshader2;
                }

            }


            UITexture[] uitexs = (tgobj.transform).GetComponentsInChildren<UITexture>(true);

            foreach (UITexture uitex in uitexs)
            {
                // && binds tighter than ||, so a texture is skipped only when it is null or when
                // both its material and its shader are null.
                if (uitex == null || uitex.material == null && uitex.shader == null)
                {
                    continue;
                }

                // When a material is set it wins, and the texture's own shader field is not
                // touched.
                if (uitex.material != null)
                {

                    string shadername = uitex.material.shader.name;

                    Shader newshader = Shader.Find(shadername);

                    if (newshader != null)
                    {
                        uitex.material.shader = newshader;
                    }
                }
                else if (uitex.shader != null)
                {
                    string shadername = uitex.shader.name;

                    Shader newshader = Shader.Find(shadername);

                    if (newshader != null)
                    {
                        uitex.shader = newshader;
                    }
                }
            }


            // These renderers were already visited through sharedMaterials above. Here
            // Renderer.material is used, which gives each renderer its own material instance
            // before its shader is looked up again.
            ParticleSystem[] tgParticles = ((GameObject)_obj).GetComponentsInChildren<ParticleSystem>(true);


            foreach (ParticleSystem Psystem in tgParticles)
            {
                Renderer[] psrenders = Psystem.GetComponentsInChildren<Renderer>(true);

                foreach (Renderer prender in psrenders)
                {
                    if (prender.material != null)
                    {
                        string shadername = prender.material.shader.name;
                        if (prender.material.shader.name == null || prender.material.shader.name.Trim().Length == 0 || prender.material.shader.name == "Hidden/InternalErrorShader")
                        {
                            shadername = "Particles/Additive";
                        }

                        Shader newshader = Shader.Find(shadername);

                        if (newshader != null)
                        {
                            prender.material.shader = newshader;
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// isStatic chooses Common.StartDontDestroyCoroutine over Common.StartCoroutine. This overload
    /// passes no type, so bundles are skipped and only Resources is used. Callers read param.param
    /// after yielding on the returned Coroutine.
    /// </summary>
    public Coroutine LoadResource(string resourceName, CoroutineParam param, bool isStatic = false)
    {
        if (isStatic)
        {
            return Common.StartDontDestroyCoroutine(LoadResource_impl(resourceName, param, null));
        }
        else
        {
            return Common.StartCoroutine(LoadResource_impl(resourceName, param, null));
        }
    }

    /// <summary>
    /// Passing a type makes the loader try the asset bundles before Resources.
    /// </summary>
    public Coroutine LoadResource(string resourceName, CoroutineParam param, bool isStatic, System.Type typeinstance)
    {
        if (isStatic)
        {
            return Common.StartDontDestroyCoroutine(LoadResource_impl(resourceName, param, typeinstance));
        }
        else
        {
            return Common.StartCoroutine(LoadResource_impl(resourceName, param, typeinstance));
        }
    }

    /// <summary>
    /// Leaves param.param untouched when nothing is found, so callers should clear it before
    /// starting.
    /// </summary>
    private IEnumerator LoadResource_impl(string resourceName, CoroutineParam param, System.Type typeinstance)
    {
        Object obj = null;



        // Bundle lookup is tried only when a type is given. The file name passed along is the last
        // part of resourceName.
        if (typeinstance != null)
        {
            obj = GetAssetBundleResource(resourceName, Path.GetFileName(resourceName), typeinstance);
        }

        if (obj != null)
        {
            param.param = obj;
            yield break;
        }

        if (typeinstance == null)
        {
            // Yielding the request waits until the load completes, so the progress loop below
            // normally ends at once.
            ResourceRequest request = Resources.LoadAsync(resourceName);
            yield return request;
            obj = request.asset;
            while (request.progress < 1)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        else
        {
            ResourceRequest request = Resources.LoadAsync(resourceName, typeinstance);
            yield return request;
            obj = request.asset;
            while (request.progress < 1)
            {
                yield return new WaitForEndOfFrame();
            }
        }


        // On a miss this logs an error and ends without writing to param.
        if (obj == null)
        {
            LogManager.Instance.LogError("Resource not found.  {0}", resourceName);
            yield break;
        }
        param.param = obj;
    }

    /// <summary>
    /// Unloads every cached bundle without destroying its loaded objects, then drops all entries,
    /// frees unused assets and forces a GC. Bundles are removed from the cache after Unload(false).
    /// </summary>
    public void UnloadUnUsedAssets()
    {
        // Keys are collected first and removed afterwards, so the cache is not changed while its
        // key list is being walked. Bundles held by DependentManager are not unloaded here.
        List<string> deleteKey = new List<string>();
        for (int i = 0; i < mHasBundle.keyList.Count; i++)
        {
            string key = mHasBundle.keyList[i];
            AssetBundle bundle = mHasBundle[key];
            if (bundle != null)
            {
                bundle.Unload(false);
            }
            deleteKey.Add(key);
        }

        while (deleteKey.Count > 0)
        {
            mHasBundle.Remove(deleteKey[0]);
            deleteKey.RemoveAt(0);
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

    }

    /// <summary>
    /// Defaults to a non-static coroutine.
    /// </summary>
    public Coroutine InstantiateGameObjectFromResource(string resourceName, CoroutineParam param)
    {
        return InstantiateGameObjectFromResource(resourceName, param, false);
    }

    public Coroutine InstantiateGameObjectFromResource(ResourceID resourceId, CoroutineParam param, bool isStatic)
    {
        return InstantiateGameObjectFromResource(ResourceDefine.GetResourceNameByID(resourceId), param, isStatic);
    }

    /// <summary>
    /// The implementation asks for typeof(GameObject), so bundles are tried before Resources.
    /// </summary>
    public Coroutine InstantiateGameObjectFromResource(string resourceName, CoroutineParam param, bool isStatic)
    {
        if (isStatic)
        {
            return Common.StartDontDestroyCoroutine(InstantiateGameObjectFromResource_impl(resourceName, param, isStatic));
        }
        else
        {
            return Common.StartCoroutine(InstantiateGameObjectFromResource_impl(resourceName, param, isStatic));
        }
    }

    /// <summary>
    /// A null type skips bundle lookup and loads only through Resources.
    /// </summary>
    public Coroutine InstantiateGameObjectFromResource(string resourceName, CoroutineParam param, bool isStatic, System.Type type)
    {
        if (isStatic)
        {
            return Common.StartDontDestroyCoroutine(InstantiateGameObjectFromResource_impl(resourceName, param, isStatic, type));
        }
        else
        {
            return Common.StartCoroutine(InstantiateGameObjectFromResource_impl(resourceName, param, isStatic, type));
        }
    }

    /// <summary>
    /// Waits for LoadResource, then instantiates the result into param.param and activates it. When
    /// param.param2 is a boxed int equal to 1, the clone is first moved to local position (5000,
    /// 5000, 5000).
    /// </summary>
    private IEnumerator InstantiateGameObjectFromResource_impl(string resourceName, CoroutineParam param, bool isStatic, System.Type type)
    {
        GameObject gameObject = null;


        CoroutineParam resParam = new CoroutineParam();



        yield return LoadResource(resourceName, resParam, isStatic, type);




        // The try starts after the yield because C# does not allow yield return inside a try block
        // that has a catch clause.
        try
        {
            if (resParam.param != null)
            {
                // An asset that is not a GameObject still instantiates, but the as-cast gives null
                // and the error is logged.
                gameObject = Object.Instantiate((Object)resParam.param) as GameObject;
                if (gameObject == null)
                {
                    LogManager.Instance.LogError("策划童鞋，这个资源不存在 Path: {0}", resourceName);
                }
            }

            if ((param != null) && (gameObject != null))
            {
                // A param2 that is not a boxed int throws InvalidCastException, which the catch
                // below logs, and param.param is left unset.
                if ((param.param2 != null) && ((int)param.param2 == 1))
                {
                    if (gameObject != null)
                        gameObject.transform.localPosition = new Vector3(5000, 5000, 5000);
                }

                if (gameObject != null)
                {
                    gameObject.SetActive(true);
                    param.param = gameObject;
                }
            }
        }
        catch (System.Exception e)
        {
            LogManager.Instance.LogError(e.Message);

        }
    }

    private IEnumerator InstantiateGameObjectFromResource_impl(string resourceName, CoroutineParam param, bool isStatic)
    {
        GameObject gameObject = null;


        CoroutineParam resParam = new CoroutineParam();



        yield return LoadResource(resourceName, resParam, isStatic, typeof(GameObject));




        try
        {
            if (resParam.param != null)
            {
                gameObject = Object.Instantiate((Object)resParam.param) as GameObject;
                if (gameObject == null)
                {
                    LogManager.Instance.LogError("策划童鞋，这个资源不存在 Path: {0}", resourceName);
                }
            }

            if ((param != null) && (gameObject != null))
            {
                if ((param.param2 != null) && ((int)param.param2 == 1))
                {
                    if (gameObject != null)
                        gameObject.transform.localPosition = new Vector3(5000, 5000, 5000);
                }

                if (gameObject != null)
                {
                    gameObject.SetActive(true);
                    param.param = gameObject;
                }
            }
        }
        catch (System.Exception e)
        {
            LogManager.Instance.LogError(e.Message);

        }
    }

    /// <summary>
    /// Maps the id to a resource name through ResourceDefine and instantiates synchronously.
    /// </summary>
    public Object InstantiateObjectFromResource(ResourceID resourceId, System.Type type)
    {
        return InstantiateObjectFromResource(ResourceDefine.GetResourceNameByID(resourceId), type);
    }

    /// <summary>
    /// Gets the asset through GetManualResource and returns a new instance of it. Returns null when
    /// nothing is found or when an exception is thrown and logged.
    /// </summary>
    public Object InstantiateObjectFromResource(string resourcePath, System.Type type)
    {
        LogManager.Instance.Log("InstantiateObjectFromResource " + resourcePath + ", " + type);
        object profileId = null;

        try
        {
            QhProfiler.Begin("GetManualResource");
            Object retVal = GetManualResource(resourcePath, type);
            if (retVal == null)
            {
                QhProfiler.End();
                return null;
            }
            QhProfiler.End();
            QhProfiler.Begin("Instantiate");
            Object instance = Object.Instantiate(retVal);
            QhProfiler.End();
            return instance;
        }
        catch (System.Exception exception)
        {
            QhProfiler.EndById(profileId);
            LogManager.Instance.LogError("InstantiateObjectFromResource Error {0}", exception.Message);
            return null;
        }
    }

    /// <summary>
    /// Tries the bundle lookup first and falls back to Resources.Load with the same path and type.
    /// The "Resources.Load" profiler section begins before the check and is ended on both branches.
    /// </summary>
    public Object GetManualResource(string resourcePath, System.Type type)
    {

        QhProfiler.Begin("GetAssetBundleResource");
        Object retVal = GetAssetBundleResource(resourcePath, Path.GetFileName(resourcePath), type);
        QhProfiler.End();
        QhProfiler.Begin("Resources.Load");
        if (retVal == null)
        {
            QhProfiler.End();
            return Resources.Load(resourcePath,type);
        }
        QhProfiler.End();
        return retVal;
    }

    /// <summary>
    /// 尚无引用释放
    /// </summary>
    /// <param name="obj"></param>
    public void UnloadAsset(Object obj)
    {
        UnloadUnUsedAssets();
    }

    /// <summary>
    /// A null obj returns before anything is unloaded. Otherwise the whole bundle cache is unloaded
    /// first.
    /// </summary>
    public void UnloadAsset(Object obj, string path)
    {
        if (obj == null)
        {
            return;
        }

        UnloadUnUsedAssets();
        path = path.ToLower();


        if (mHasBundle.ContainsKey(path))
        {
            if (mHasBundle[path] != null)
            {
                mHasBundle[path].Unload(false);
            }
        }
    }

    /// <summary>
    /// 释放资源不进行默认释放操作
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="path"></param>
    public void UnloadAssetWithoutDefaultUnload(Object obj, string path)
    {
        if (obj == null)
        {
            return;
        }

        // Lowercased because the cache keys are stored in lowercase.
        path = path.ToLower();


        if (mHasBundle.ContainsKey(path))
        {
            mHasBundle[path].Unload(false);
            mHasBundle.Remove(path);
        }
        else
        {
            // Resources.UnloadAsset accepts only assets, not GameObjects or Components, so those
            // are left alone here.
            if (obj != null && !(obj is GameObject) && !(obj is Component))
            {
                Resources.UnloadAsset(obj);
            }
        }
    }
}
