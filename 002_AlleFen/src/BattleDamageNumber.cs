/*
 * Shows a floating battle number: the numeric Initialize turns a damage value and its type into
 * text and color and passes them to the string Initialize, which resets the timer and places the
 * object at the start. Update then moves it in a straight line over LIFE_TIME seconds and
 * deactivates it; calling Initialize again restarts it.
 */
using UnityEngine;

/// <summary>
/// A number (or text) that floats from start to end over the battle and then hides itself.
/// </summary>
public class BattleDamageNumber : MonoBehaviour
{
	public enum DAMAGE_TYPE
	{
		NORMAL = 0,
		CRITICAL,
		MISS,
		HP_NORMAL,
	}

	public const float LIFE_TIME = 1.0f;

	public DAMAGE_TYPE type;
	public float damage;
	public Vector3 startPosition;
	public Vector3 endPosition;
	public bool isHeroAttack;
	protected float timeLeft;
	protected UILabel label;

	public void Initialize(float damage, DAMAGE_TYPE type, Vector3 startposition, Vector3 endposition, bool isHeroAttack)
	{
		this.damage = damage;
		this.type = type;
		this.isHeroAttack = isHeroAttack;
		string text;
		Color color;
		switch (type)
		{
			case DAMAGE_TYPE.MISS:
				text = "Miss";
				color = Color.white;
				break;
			case DAMAGE_TYPE.CRITICAL:
				text = Mathf.CeilToInt(damage).ToString() + "!";
				color = Color.yellow;
				break;
			case DAMAGE_TYPE.HP_NORMAL:
				// Negative damage counts as healing: -12.3 shows "+13" in green, 12.3 shows "-13"
				// in red, since CeilToInt rounds the shown size up.
				text = damage < 0 ? "+" + Mathf.CeilToInt(-damage) : "-" + Mathf.CeilToInt(damage);
				color = damage < 0 ? Color.green : Color.red;
				break;
			default:
				text = damage < 0 ? "+" + Mathf.CeilToInt(-damage) : "-" + Mathf.CeilToInt(damage);
				color = damage < 0 ? Color.green : Color.red;
				break;
		}
		Initialize(text, color, startposition, endposition);
	}

	public void Initialize(string text, Color color, Vector3 startposition, Vector3 endposition)
	{
		startPosition = startposition;
		endPosition = endposition;
		timeLeft = LIFE_TIME;
		label = GetComponent<UILabel>();
		if (label != null)
		{
			label.text = text;
			label.color = color;
		}
		transform.position = startposition;
	}

	void Update()
	{
		// Also idles before Initialize runs, because timeLeft starts at 0.
		if (timeLeft <= 0)
			return;
		timeLeft -= Time.deltaTime;
		// Progress runs from 0 to 1: with 0.25 s of 1 s left, t = 0.75.
		float t = Mathf.Clamp01(1 - timeLeft / LIFE_TIME);
		transform.position = Vector3.Lerp(startPosition, endPosition, t);
		if (timeLeft <= 0)
			gameObject.SetActive(false);
	}
}
