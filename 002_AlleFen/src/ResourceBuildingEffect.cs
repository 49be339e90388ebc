/*
 * Flies a collection effect from the building toward a UI element, then destroys itself and
 * reports its index to the building script. Each frame it moves at the remaining distance divided
 * by the remaining time, so it arrives as the timer runs out. On top of that, a random drift slows
 * to a stop by half the flight time.
 */
using UnityEngine;

public class ResourceBuildingEffect : MonoBehaviour {
    
    GameObject mTargetUI;
    float mFlyTime;
    Vector3 randomFoward = Vector3.zero;
    float randomSpeed;
    float speedDown;
    int index;

    CityResourceBuilding buildingScript;
	
	// Update is called once per frame
    void Update()
    {
        if (mTargetUI == null)
        {
            return;
        }

        // The target is mapped from the UI camera's viewport into the world 50 units in front of
        // the main camera, so the effect follows the UI element even if the cameras move.
        Camera uiCamera = UIManager.Instance.GetUICamera();
        Vector3 pos = uiCamera.WorldToViewportPoint(mTargetUI.transform.position);
        pos = Camera.main.ViewportToWorldPoint(new Vector3(pos.x, pos.y, 50f));

        if (mFlyTime <= 0)
        {
            Destroy(gameObject);

            if (buildingScript != null)
            {
                // Destroy takes effect at the end of the frame, so this callback still runs.
                buildingScript.OnGainEffectTweenEnd(index);
            }
            return;
        }

        Vector3 dist = (pos - transform.position).normalized;
        float speed = (pos - transform.position).magnitude / mFlyTime;

        // Within 5 units of the target, the effect snaps onto it instead of overshooting.
        if ((transform.position - pos).magnitude < 5)
        {
            transform.position = pos;
        }
        else
        {
            transform.position += Time.deltaTime * speed * dist;
        }

        mFlyTime -= Time.deltaTime;

        if (randomSpeed > 0)
        {
            transform.position += randomFoward * randomSpeed * Time.deltaTime;

            randomSpeed -= speedDown * Time.deltaTime;
        }
    }

    /// <summary>
    /// Each drift component lies in [0, 1], so the drift always points into positive axes. Its
    /// speed (10–100) falls linearly to zero over half the flight: for example, a flyTime of 2 and
    /// a speed of 50 give a decay of 50 per second, which stops the drift after 1 second.
    /// </summary>
    public void SetData(GameObject targetUI, float flyTime,int i,CityResourceBuilding building)
    {
        mTargetUI = targetUI;
        mFlyTime = flyTime;

        float randomX = Random.Range(0f, 1f);
        float randomY = Random.Range(0f, 1f);
        float randomZ = Random.Range(0f, 1f);

        randomSpeed = Random.Range(10f, 100f);

        randomFoward = new Vector3(randomX, randomY, randomZ);
        speedDown = randomSpeed / (flyTime / 2f);

        index = i;

		buildingScript = building;
    }
}
