/*
 * The Start coroutine posts a two-field form to highscore_url, waits for the reply, then prints
 * the error if there is one or logs the response text.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class servvv : MonoBehaviour
{
	public string highscore_url;
	public string playName;
	public int score;
	
	/// <summary>
	/// Inspector values saved on the component replace these defaults.
	/// </summary>
	public servvv ()
	{
		highscore_url = "https://game.example/users/login";
		playName = "Player 1";
		score = -1;
	}
	
	public virtual IEnumerator Start ()
	{
		
		
		
		WWWForm form = new WWWForm ();
		form.AddField ("userEmail", "MyGameName");
		form.AddField ("password", playName);
		WWW download = new WWW (highscore_url, form);
		
		// Yielding the WWW object suspends Start until the request finishes.
		yield return download;
		if (!string.IsNullOrEmpty (download.error)) {
			print ("Error downloading: " + download.error);
			
			yield break;
		}
		else
		Debug.Log (download.text);
		
	}
	
	
	
	
	public virtual void Update ()
	{
		
		
		
	}
}
