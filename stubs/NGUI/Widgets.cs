// Stand-in for NGUI's widgets: labels, sprites, progress bars, and buttons whose OnClick runs their
// onClick delegates only while the button is enabled.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public float fillAmount = 1;
}

public class UIProgressBar : MonoBehaviour
{
	public float value = 1;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}

// A joystick held by a touch on its pad: dir points from its centre to the touch, at most 1 long.
public class UIJoystick : MonoBehaviour
{
	public float radius = 60;
	public bool isPressed;
	public Vector2 dir;

	public Vector2 Center => Camera.main.WorldToScreenPoint(transform.position);

	void Update()
	{
		isPressed = false;
		dir = Vector2.zero;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			Vector2 offset = (touch.position - Center) / radius;
			if (offset.magnitude <= 2 && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				isPressed = true;
				dir = offset.magnitude > 1 ? offset.normalized : offset;
			}
		}
	}
}
