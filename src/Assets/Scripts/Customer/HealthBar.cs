/*
 * Drains a counter from 4200 at 100 per second while enabled and shows it as the image fill
 * fraction. Disabling resets the counter to full.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour {

	public float counter = 4200;
	public bool healthBarTrigger;
	Image bar;

	void Awake()
	{
		bar = gameObject.GetComponent<Image>();
	}

	void OnEnable()
	{
		healthBarTrigger = true;
	}

	void OnDisable()
	{
		counter = 4200;
	}

	void Update()
	{
		if (healthBarTrigger && counter > 0)
		{
			counter -= Time.deltaTime * 100;
			bar.fillAmount = counter / 4200;
		}
	}
}
