/*
 * Debug tool that asynchronously loads the scene named in a text field and shows how many real
 * seconds the load took.
 */
using UnityEngine;
using System.Collections;

public class SceneChangeTest : MonoBehaviour
{

    private float deltatime;
    public string SceneName = string.Empty;
    private float lasttime = -1;

    void Awake()
    {
        // Keeps this object alive through the scene switch, so the coroutine can finish and the
        // timing stays on screen.
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void OnGUI()
    {
        SceneName = GUILayout.TextField(SceneName);
        if (GUILayout.Button("开始加载场景"))
        {
            StartLoad();
        }

        GUILayout.Box(string.Format("加载时间 = {0}秒", deltatime));
    }

    protected void StartLoad()
    {
        StartCoroutine(StartLoad_impl());
    }

    protected IEnumerator StartLoad_impl()
    {
        lasttime = Time.realtimeSinceStartup;

        yield return Application.LoadLevelAsync(SceneName);

        yield return new WaitForEndOfFrame();

        // Both ends use realtimeSinceStartup, so timeScale has no effect; the span also covers the
        // end of the first frame after loading.
        deltatime = Time.realtimeSinceStartup - lasttime;
    }

}
