using UnityEngine;

/// <summary>
/// The throwing joystick, on "JoyTest": isDragging is true from a press on its sprite (while it
/// is draggable) until that press ends; letting go puts the stick back and throws the loaded
/// weapon.
/// </summary>
public class JoystickN : MonoBehaviour {

	public bool isDragging;

	OTSprite sprite;
	Vector2 restPos;
	Vector3 pressPos;

	void Start () {
		sprite = GetComponent<OTSprite>();
		restPos = sprite.position;
		sprite.onInput = OnInput;
		sprite.onDragEnd = OnDragEnd;
	}

	void OnInput(OTObject owner) {
		if (Input.GetMouseButtonDown(0) && sprite.draggable) {
			isDragging = true;
			pressPos = Input.mousePosition;
		}
	}

	void OnDragEnd(OTObject owner) {
		if (!isDragging)
			return;
		isDragging = false;
		sprite.position = restPos;
		GameObject.Find("Body").GetComponent<BodyLogic>().Throw(pressPos - Input.mousePosition);
	}
}
