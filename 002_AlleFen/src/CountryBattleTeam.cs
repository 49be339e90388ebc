/*
 * Drives one marching team marker on the country battle map. Refresh reads the team's server state
 * by index, then updates its sounds, animation frames, city and dotted route. While moving, Update
 * counts real time toward the server arrival time and then calls OnArriveTargetCity.
 * OnArriveTargetCity either asks for idle or requests the next hop toward targetCityId. Routes are
 * always requested one hop at a time, using the first city of sceneAi.GetPath. SetSceneAi must run
 * before Refresh, which uses sceneAi and the label.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AlleFen;

public class CountryBattleTeam : MonoBehaviour
{
    public int index = -1;
    public int targetCityId = -1;

    public SceneCountryBattle sceneAi;

    public int startCity = -1;
    public int nextCity = -1;
    public int currentCity = -1;
    /// <summary>
    /// Target spacing, in world units, between dotted path markers.
    /// </summary>
    protected const float pointDis = 15;
    public CountryBattle_State mState = CountryBattle_State.Wait;
    public QHList<GameObject> pathPointList = new QHList<GameObject>();
    /// <summary>
    /// runTime is the seconds remaining until arrival, and setTime is the realtimeSinceStartup when
    /// that countdown began.
    /// </summary>
    float runTime;
    float setTime;

    void Start()
    {
        lastXPos = transform.localPosition.x;
        StartCoroutine(InitSound());
    }

    protected float lastXPos;
    protected Transform mLabel;
    protected QH_UISpriteAnimation mAnim;
    /// <summary>
    /// Loads the looping march sound and then the one-shot fight sound asynchronously. Either may
    /// still be null when Refresh runs, which is why every use checks for null.
    /// </summary>
    IEnumerator InitSound()
    {
        CoroutineParam p = new CoroutineParam();

        yield return SoundManager.instance.GetSE("Sound/SE/SE_MaTiSheng_GuoZhan", p);
        MoveSound = p.param as AudioSource;
        Common.AddChildToGameObject(gameObject, MoveSound.gameObject);
        MoveSound.loop = true;
        MoveSound.volume = SoundManager.instance.seVolume;

        yield return SoundManager.instance.GetSE("Sound/SE/SE_Fighting", p);
        FightSound = p.param as AudioSource;
        Common.AddChildToGameObject(gameObject, FightSound.gameObject);
        FightSound.loop = false;
        FightSound.volume = SoundManager.instance.seVolume;
    }

    AudioSource MoveSound = null;
    AudioSource FightSound = null;
    void Update()
    {
        // FightSound is assigned after MoveSound, so a non-null FightSound means both are loaded.
        // Their volumes follow the current effect volume setting.
        if (FightSound != null && ( MoveSound.volume != SoundManager.instance.seVolume))
        {
            MoveSound.volume = SoundManager.instance.seVolume;
            FightSound.volume = SoundManager.instance.seVolume;
        }

        if (mState == CountryBattle_State.Move)
        {
            // Mirrors the marker to face its direction of travel. The label sits under this
            // transform, so flipping it again leaves the text readable.
            if (transform.localPosition.x < lastXPos)
            {
                transform.localScale = new Vector3(-1, 1, 1);
                mLabel.localScale = new Vector3(-1, 1, 1);
            }
            else if (transform.localPosition.x > lastXPos)
            {
                transform.localScale = new Vector3(1, 1, 1);
                mLabel.localScale = new Vector3(1, 1, 1);
            }
            lastXPos = transform.localPosition.x;
        }

        // runTime is zeroed before the callback, so arrival fires only once per countdown.
        if (runTime > 0 && Time.realtimeSinceStartup - setTime > runTime)
        {
            runTime = 0;
            setTime = 0;
            OnArriveTargetCity();
        }
    }

    public void SetSceneAi(SceneCountryBattle scene)
    {
        UILabel l = transform.GetChild(0).FindChild("Label").GetComponent<UILabel>();
        if (l != null)
        {
            l.text = string.Format(LanguageManager.GetValue("CountryBattle_Award19"), index);
            mLabel = l.transform;
        }
        sceneAi = scene;
    }

    public void Refresh()
    {
        if (mAnim == null)
        {
            mAnim = transform.GetChild(0).FindChild("Sprite").GetComponent<QH_UISpriteAnimation>();
        }

        CountryBattle_TeamInfo info = DataManager.Instance.data_CountryBattle.GetTeamInfo(index);
        // On a state change, stops the old state's sound and starts the new one's.
        if (mState != info.mState)
        {
            //play teamsound
            if (mState == CountryBattle_State.Battle && FightSound != null)
            {
                FightSound.Stop();
            }
            else if (mState == CountryBattle_State.Move && MoveSound != null)
            {
                MoveSound.Stop();
            }

            if (info.mState == CountryBattle_State.Battle && FightSound != null)
            {
                FightSound.Play();
            }
            else if (info.mState == CountryBattle_State.Move && MoveSound != null)
            {
                MoveSound.Play();
            }
        }
        mState = info.mState;
        if (info.mState == CountryBattle_State.Move)
        {
            startCity = info.startCityId;
            nextCity = info.targetCityId;
            currentCity = startCity;
            DateTime ad = TimeUtils.GetServerDateTime();
            if (info.arriveTime <= ad)
            {
                OnArriveTargetCity();
            }
            else
            {
                // Remaining seconds rounded to a whole number. For example, 12.6 seconds becomes
                // 13.
                runTime = System.Convert.ToInt32(info.arriveTime.Subtract(ad).TotalSeconds);
                setTime = Time.realtimeSinceStartup;
                sceneAi.Move(startCity, nextCity, gameObject, runTime);
                // Draws the current leg plus the remaining route from the next city to the final
                // city.
                QHList<int> path = sceneAi.GetPath(nextCity, info.finalCityId);
                DrawLine(path, startCity, nextCity);
            }
            PlayMove();

        }
        else if (info.mState == CountryBattle_State.Battle)
        {
            PlayBattle();
            runTime = 0;
            currentCity = info.stayCityId;
            ClearLine();
            sceneAi.SetTeamInCity(gameObject, info.stayCityId);

        }
        else
        {
            PlayIdel();
            runTime = 0;
            currentCity = info.stayCityId;
            ClearLine();
            sceneAi.SetTeamInCity(gameObject, info.stayCityId);
            // A waiting team with a pending target elsewhere immediately requests the first hop
            // toward it. If no route exists, it shows a prompt and stays put.
            if (targetCityId != currentCity && targetCityId != -1 && info.mState == CountryBattle_State.Wait)
            {
                QHList<int> path = sceneAi.GetPath(currentCity, targetCityId);
                if (path.Count == 0)
                {
                    UIManager.Instance.PushPrompt(string.Empty);
                    return;
                }
                RequestMove(currentCity, path[0], targetCityId);
            }
        }
    }

    public bool SetTarget(int id)
    {
        CountryBattle_TeamInfo info = DataManager.Instance.data_CountryBattle.GetTeamInfo(index);
        if (info.mState == CountryBattle_State.Move)
        {
            // A moving team keeps its current leg. The new target is stored only if it is
            // reachable from the next city, and routing resumes on arrival.
            if( id == nextCity)
            {
                targetCityId = id;
            }
            else
            {
                QHList<int> path = sceneAi.GetPath(nextCity, id);
                if (path.Count == 0)
                {
                    UIManager.Instance.PushPrompt( LanguageManager.GetValue("Nation.War_CantReach"));
                    return false;
                }
                targetCityId = id;
            }
            return true;
        }
        else if (info.mState == CountryBattle_State.Wait)
        {
            QHList<int> path = sceneAi.GetPath(currentCity, id);
            if (path.Count == 0)
            {
                UIManager.Instance.PushPrompt( LanguageManager.GetValue("Nation.War_CantReach") );
                return false;
            }
            else
            {
                targetCityId = id;
                RequestMove(currentCity, path[0], id);
            }
        }
        // In any state other than Move or Wait, no target is stored and the method still returns
        // true.
        return true;
    }

    void PlayMove()
    {
        mAnim.mSpriteNames.Clear();
        // 12 run frames at 25 fps; idle uses 11 frames and fight uses 12, both at 10 fps.
        for (int i = 0; i < 12; i++)
        {
            mAnim.mSpriteNames.Add("QiBing03-LanQiBing-Run03_" + i.ToString());
        }
        mAnim.framesPerSecond = 25;
    }

    void PlayIdel()
    {
        mAnim.mSpriteNames.Clear();
        for (int i = 0; i < 11; i++)
        {
            mAnim.mSpriteNames.Add("Idle_" + i.ToString());
        }
        mAnim.framesPerSecond = 10;
    }

    void PlayBattle()
    {
        mAnim.mSpriteNames.Clear();
        for (int i = 0; i < 12; i++)
        {
            mAnim.mSpriteNames.Add("Fight_" + i.ToString());
        }
        mAnim.framesPerSecond = 10;
    }

    public void OnArriveTargetCity()
    {
        // The team is now at the city it was heading to. With no target, or once the target is
        // reached, it asks the server to end the march.
        currentCity = nextCity;

        if (targetCityId == currentCity || targetCityId == -1)
        {
            RequestIdle();
        }
        else
        {
            QHList<int> path = sceneAi.GetPath(currentCity, targetCityId);
            if (path.Count == 0)
            {
                UIManager.Instance.PushPrompt(string.Empty);
                RequestIdle();
                return;
            }
            RequestMove(currentCity, path[0], targetCityId);
        }
    }

    void RequestIdle()
    {
        QHUICtr_CountryBattle.Instance.RequestArrive(index);
    }

    void RequestMove(int start, int end, int finalTarget)
    {
        QHUICtr_CountryBattle.Instance.RequestMarch(index, start, end, finalTarget);
    }

    void DrawLine(QHList<int> path, int start, int end)
    {
        // Path keys read "AtoB". If only the reverse key exists, that path's points are taken
        // reversed.
        string key = start.ToString() + "to" + end.ToString();
        List<Vector3> allPoint = new List<Vector3>();
        if (!iTweenPath.paths.ContainsKey(key))
        {
            key = end.ToString() + "to" + start.ToString();
            allPoint = iTweenPath.GetListPathReversed(key);
        }
        else
        {
            allPoint = iTweenPath.GetListPath(key);
        }

        // Appends each later hop, continuing from the end of the current leg.
        int tempS = end;
        for (int i = 0; i < path.Count; i++)
        {
            int next = path[i];
            key = tempS.ToString() + "to" + next.ToString();
            if (!iTweenPath.paths.ContainsKey(key))
            {
                key = next.ToString() + "to" + tempS.ToString();
                allPoint.AddRange(iTweenPath.GetListPathReversed(key));
            }
            else
            {
                allPoint.AddRange(iTweenPath.GetListPath(key));
            }
            tempS = next;
        }

        int count = 0;
        for (int i = 0; i < allPoint.Count - 1; i++)
        {
            Vector3 p1 = allPoint[i];
            Vector3 p2 = allPoint[i + 1];

            float vectorLength = (p2 - p1).magnitude;
            Vector3 dir = (p2 - p1).normalized;
            // Splits each span into pieces no longer than pointDis. Example: a span of length 40
            // gives segCount 3 and pieces of 13.33. Markers go at 13.33 and 26.67, and one more
            // goes at the span's end with y forced to -3.
            int segCount = Mathf.FloorToInt(vectorLength / pointDis) + 1;
            float segDisLength = vectorLength / segCount;
            for (int j = 0; j < segCount - 1; j++)
            {
                GameObject point = GetPahtPoint(count);
                count++;
                point.transform.position = p1 + (j + 1) * dir * segDisLength;
            }
            //draw end point
            GameObject point2 = GetPahtPoint(count);
            count++;
            p2.y = -3;
            point2.transform.position = p2;

        }

        // Pooled markers beyond those used are hidden, not destroyed.
        for (int i = count; i < pathPointList.Count; i++)
        {
            pathPointList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Reuses pooled marker number count if it exists. Otherwise it clones sceneAi.pathPoint under
    /// the scene object at scale 5 and copies the template's shared material.
    /// </summary>
    GameObject GetPahtPoint(int count)
    {
        if (count < pathPointList.Count)
        {
            pathPointList[count].SetActive(true);
            return pathPointList[count];
        }

        GameObject go = GameObject.Instantiate(sceneAi.pathPoint) as GameObject;
        pathPointList.Add(go);

        Common.AddChildToGameObject(sceneAi.gameObject, go);
        go.transform.localScale = Vector3.one * 5f;


        go.SetActive(true);
        go.transform.GetChild(0).renderer.sharedMaterial = sceneAi.pathPoint.transform.GetChild(0).renderer.sharedMaterial;

        return go;
    }

    void ClearLine()
    {
        for (int i = 0; i < pathPointList.Count; i++)
        {
            pathPointList[i].SetActive(false);
        }
    }
}
