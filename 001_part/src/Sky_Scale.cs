/*
 * Sizes and places this sky sprite for the current screen and stage. Start sets pivots, computes a
 * squared aspect factor and picks a position from the parent stage or level name. LateUpdate then
 * rescales the sprite every frame from that factor and the view zoom.
 */
using UnityEngine;

public class Sky_Scale : MonoBehaviour {
    float widthScale;
    int YS;
	// Use this for initialization
	void Start () {
        this.GetComponent<OTSprite>().pivot = OTObject.Pivot.BottomLeft;

        // Width-to-height ratio relative to a 1024x768 layout, e.g. 1024x768 gives 1 and
        // 1920x1080 gives 1.333 before squaring below.
        widthScale = (float)Screen.width / (float)Screen.height * 768f / 1024f;

        GameObject front = GameObject.Find("Front");
        front.GetComponent<OTSprite>().pivot = OTObject.Pivot.BottomRight;
        // With widthScale forced to 1, Front's size is multiplied by 1 on both axes, so it keeps
        // its current values.
        widthScale = 1;
        front.GetComponent<OTSprite>().size = new Vector2(widthScale * front.GetComponent<OTSprite>().size.x * widthScale,
                                                         1 * front.GetComponent<OTSprite>().size.y * 1);

        widthScale = (float)Screen.width / (float)Screen.height * 768f / 1024f;
        // Squaring makes 1920x1080 give about 1.778 instead of 1.333.
        widthScale *= widthScale;

        if (transform.parent.name == "Stage_UAE")
        {
            GetComponent<OTSprite>().position = new Vector2(-292, 20);
        }
        if (transform.parent.name == "Stage_SAUDI")
        {
            GetComponent<OTSprite>().position = new Vector2(-312, 20);
        }
        if (transform.parent.name == "Stage_SAUDI")
        {
            GetComponent<OTSprite>().position = new Vector2(-312, 20);
        }
        if (transform.parent.name == "Stage_MOR")
        {
            GetComponent<OTSprite>().position = new Vector2(-312, 20);
        }
        // This runs after the stage checks, so a level name with this prefix sets the final
        // position.
        if (Application.loadedLevelName.StartsWith("NELevel_3_"))
        {
            GetComponent<OTSprite>().position = new Vector2(-312, 20);
        }

    }

    void LateUpdate()
    {
        // With widthScale 1, zoom 0 and YS at its default 0, the scale is 1034.24 by 775.68.
        transform.localScale = new Vector3(widthScale * 1024 * 1.01f - 1044.48f * OT.view.zoom,
                                           YS + 775.68f - 783.36f * OT.view.zoom, 1);
    }
}
