using System.Collections;
using UnityEngine;

public class playm2 : MonoBehaviour
{
 private GameObject ilovecode;
 private bool once;
 private bool ro;
	// Use this for initialization
 private void Awake()
 {
  ilovecode = GameObject.Find("dd");
 }
 protected IEnumerator CoroutinePlayMovie()
 {
  Handheld.PlayFullScreenMovie("Intro_blackTrans_1.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
  yield return new WaitForSeconds(2f);
 }

 private void Update()
 {
  // Loads only after the marker has been hidden once and is visible again, and ro stops a second
  // load. A missing "bought" key reads as 0, so the free menu loads.
  if(ilovecode.renderer.isVisible&&once&&!ro&&PlayerPrefs.GetInt("bought",0)==1)
  {
   ro = true;
   Application.LoadLevelAsync("MainMenuBUY");
  }
  if(ilovecode.renderer.isVisible&&once&&!ro&&PlayerPrefs.GetInt("bought",0)!=1)
  {
   ro = true;
   Application.LoadLevelAsync("MainMenu");
  }
  if (!ilovecode.renderer.isVisible)
  {
   once = true;
  }
 }
 private void Start()
 {
  StartCoroutine(CoroutinePlayMovie());
 }
}
