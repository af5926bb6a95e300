/*
 * Shows the collected count for stage stage_sel + 1 as the sum of stored score minus one over its
 * 12 levels, out of 36.
 */
using UnityEngine;

public class countshibs : MonoBehaviour {

	// Use this for initialization
	private PersistentStore localPersStore;
	void Start () {
		localPersStore = PersistentStore.GetInstance("shibshib");
		
		int maxTot = 0;
		for(int y=1;y<=12;y++)
		{
			string key = "SCORE_"+(PlayerPrefs.GetInt("stage_sel")+1)+"_"+y;
			int value = localPersStore.GetInt(key);
			value = value - 1;
			if(value >= 0)
			{
				maxTot = maxTot + value;
			}
		}
		GetComponent<OTTextSprite>().text = maxTot+"/36";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
