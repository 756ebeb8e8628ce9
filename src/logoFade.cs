/*
 * Splash logo: stays opaque for 1.5 s, then fades alpha by 1 per second. It loads Music 1.6 s
 * after the fade starts, so it sits fully transparent for about 0.6 s first.
 */
using UnityEngine;
using System.Collections;

public class logoFade : MonoBehaviour {

	public float fade;
	public bool fader;
	// Use this for initialization
	void Start () 
	{
		fade = 1.0f;
		StartCoroutine (Fade ());
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (fader == true)
		{
			fade -= Time.deltaTime;
		}
		gameObject.renderer.material.color = new Color (renderer.material.color.r , renderer.material.color.g , renderer.material.color.b , fade);

		fade = Mathf.Clamp (fade, 0.0f, 1.0f);
	}

	IEnumerator Fade()
	{
		yield return new WaitForSeconds (1.5f);
		fader = true;
		yield return new WaitForSeconds(1.6f);
		Application.LoadLevel ("Music");
		yield break;
	}
}
