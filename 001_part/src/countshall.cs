/*
 * Shows a collected-count label. With all set, it sums each stored score minus one over 11 stages
 * of 12 levels against 396. Otherwise it sums over stage id + 1 against 36, and stored zeros add
 * nothing in both cases.
 */
using UnityEngine;

public class countshall : MonoBehaviour {
  
  public bool all;
	// Use this for initialization
	private PersistentStore localPersStore;
	public int id;
	void Start () {
		localPersStore = PersistentStore.GetInstance("shibshib");

		if(all)
		{
			int maxTot = 0;
			for(int i=0;i <11;i++)
			{
				for(int y=1;y<=12;y++)
				{
					string key = "SCORE_"+(i+1)+"_"+y;
					int value = localPersStore.GetInt(key);
					value = value - 1;
					if(value >= 0)
					{
						maxTot = maxTot + value;
					}
				}
			}
			GetComponent<OTTextSprite>().text = maxTot+"/396";
		}//if all
        else{

        int maxTot = 0;
        for(int y=1;y<=12;y++)
        {
          // id is zero-based, so id 0 reads the SCORE_1_ keys.
          string key = "SCORE_"+(id+1)+"_"+y;
          int value = localPersStore.GetInt(key);
          value = value - 1;
          // Unplayed levels (stored 0) add nothing: stored 4 adds 3, stored 1 adds 0.
          if(value < 0)
          {
            value = localPersStore.GetInt(key);
          }
          if(value >= 0)
          {
            maxTot = maxTot + value;
          
          }
        }
        GetComponent<OTTextSprite>().text = maxTot+"/36";
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
