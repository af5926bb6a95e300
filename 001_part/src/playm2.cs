using System.Collections;
using UnityEngine;

public class playm2 : MonoBehaviour
{
 private GameObject marker;
 private bool once;
 private bool loading;
	// Use this for initialization
 private void Awake()
 {
  marker = GameObject.Find("dd");
 }
 protected IEnumerator CoroutinePlayMovie()
 {
  Handheld.PlayFullScreenMovie("Intro_blackTrans_1.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
  yield return new WaitForSeconds(2f);
 }

 private void Update()
 {
  // Loads only after the marker has been hidden once and is visible again, and loading stops a second
  // load. A missing "bought" key reads as 0, so the free menu loads.
  if(marker.renderer.isVisible&&once&&!loading&&PlayerPrefs.GetInt("bought",0)==1)
  {
   loading = true;
   Application.LoadLevelAsync("MainMenuBUY");
  }
  if(marker.renderer.isVisible&&once&&!loading&&PlayerPrefs.GetInt("bought",0)!=1)
  {
   loading = true;
   Application.LoadLevelAsync("MainMenu");
  }
  if (!marker.renderer.isVisible)
  {
   once = true;
  }
 }
 private void Start()
 {
  StartCoroutine(CoroutinePlayMovie());
 }
}
