/*
 * On wide screens (height/width below 0.7), Start multiplies this object's and "shibi"'s x and y
 * scale by scale. It then moves "shibi" to fixed coordinates: x 500.5 on Android or 600.5
 * elsewhere when the ratio is below 0.65, otherwise 457.5. isTablet reports a diagonal of 6 inches
 * or more, estimated from resolution and dpi.
 */
using UnityEngine;

public class scaledsc : MonoBehaviour {

	public scaledsc () {
	
	}

	bool isTablet()
	{
		// Example: 2048x1536 at 264 dpi gives 7.76 by 5.82 inches and a 9.7-inch diagonal, so
		// true. A dpi of 0 makes the float division infinite, which also returns true.
		float widthInches = Screen.width / (1.0f*Screen.dpi);
		float heightInches = Screen.height  / (1.0f*Screen.dpi);
		double screenInch = Mathf.Sqrt(Mathf.Pow(widthInches, 2) + Mathf.Pow(heightInches, 2));
		
		
		if (screenInch >= 6)
		{
			return true;
		}
		
		return false;
	}

	// Use this for initialization
	void Start () {
	
		// Example: 1136x640 gives 0.563, which passes this test and the 0.65 test below.
		if(Screen.height/(1.0f*Screen.width) < 0.7f)
		{
			bool isAndroid = Application.platform ==RuntimePlatform.Android;
			
			// scale stays 1, so this scaling leaves the size as it is.
			float scale = 1f;

			
			
			GameObject a = this.gameObject;
			a.transform.localScale = new Vector3(a.transform.localScale.x*scale,a.transform.localScale.y*scale,a.transform.localScale.z);

			Debug.Log ("LK");

			a = GameObject.Find("shibi");
			
			if(a)
			{
				a.transform.localScale = new Vector3(a.transform.localScale.x*scale,a.transform.localScale.y*scale,a.transform.localScale.z);

				if(Screen.height/(1.0f*Screen.width) < 0.65f)
				{
			if (isAndroid) { // if Android
					a.transform.position = new Vector3(500.5f,-260.2f,0);
			} else {
					a.transform.position = new Vector3(600.5f,-260.2f,0);
			}
				}else
				{
					a.transform.position = new Vector3(457.5f,-260.2f,0);
				}
			}
			
			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
