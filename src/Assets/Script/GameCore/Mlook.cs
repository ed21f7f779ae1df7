using UnityEngine;
using System;

// Touch look and the on-screen buttons of the range. On the player's body it turns left and right,
// on its camera it looks up and down; a touch on no button is the touchpad.
[System.Serializable]
public class Mlook : MonoBehaviour
{
	public enum BTN
	{
		FIRE, BREATH, RELOAD, FIRE_MODE, BACK
	}

	/// <summary>
	/// The sixth button, zoom, has no BTN value. Its touch only toggles zoom_activated.
	/// </summary>
	private const int AIM = 5;
	private static readonly string[] btnTexture = { "mobile/fire_btn", "mobile/breath_btn", "mobile/reload_btn", "mobile/mode_btn", "mobile/menu_btn", "mobile/zoom_btn" };
	// Place and size at 1024 by 600; a negative x is counted from the right edge.
	private static readonly float[] btnX = { -130, -250, 20, -250, 20, -130 };
	private static readonly float[] btnY = { 400, 420, 420, 300, 110, 270 };
	private static readonly float[] btnSize = { 110, 90, 90, 90, 80, 110 };
	private static bool[] btnHidden = new bool[6];
	private static uint[] btnFlags = new uint[6];
	private static TOUCH_BTN_STATE[] btnState = new TOUCH_BTN_STATE[6];
	private static int stateFrame = -1;
	private const float minimumY = -60;
	private const float maximumY = 60;
	private static GUIStyle flagStyle = new GUIStyle();
	[NonSerialized]
	public static bool zoom_activated;
	[NonSerialized]
	public static bool zoom_disabled;
	[NonSerialized]
	public static bool paus;
	public float sensitivityX = 5;
	public float sensitivityY = 5;
	public float invertFlag = 1;
	private float rotationY;

	public static TOUCH_BTN_STATE get_btn_state(BTN button)
	{
		UpdateStates();
		return btnState[(int)button];
	}

	public static void set_btn_flag(BTN button, uint flag, bool on)
	{
		// Flags are bits, and the button shows "!" while any bit stays set.
		if (on)
			btnFlags[(int)button] |= flag;
		else
			btnFlags[(int)button] &= ~flag;
	}

	public static void enable_btn(BTN button, bool on)
	{
		btnHidden[(int)button] = !on;
	}

	private static Rect BtnRect(int b)
	{
		float pH = Screen.height / 600.0f;
		// Scaled by height alone. At 1024 by 600 the fire button lands at x 1024 - 130 = 894, y
		// 400, 110 square.
		float x = btnX[b] < 0 ? Screen.width + btnX[b] * pH : btnX[b] * pH;
		return new Rect(x, btnY[b] * pH, btnSize[b] * pH, btnSize[b] * pH);
	}

	// The button under a touch, -1 for none; the touch position counts from the bottom left.
	private static int BtnAt(Vector2 position)
	{
		// GUI rects count y from the top. Hidden buttons take no touch, and where rects overlap
		// the lower index wins.
		Vector2 p = new Vector2(position.x, Screen.height - position.y);

		for (int b = 0; b < 6; b++)
		{
			if (!btnHidden[b] && BtnRect(b).Contains(p))
				return b;
		}

		return -1;
	}

	private static bool OnPauseButton(Vector2 position)
	{
		float pH = Screen.height / 600.0f;
		// At 1024 by 600 this is the 86 square at x 512 + 273 = 785, y 14.
		return new Rect(Screen.width / 2 + 273 * pH, 14 * pH, 86 * pH, 86 * pH).Contains(new Vector2(position.x, Screen.height - position.y));
	}

	// Worked out once a frame, however many Mlook there are.
	private static void UpdateStates()
	{
		if (stateFrame == Time.frameCount)
			return;

		stateFrame = Time.frameCount;

		for (int b = 0; b < 6; b++)
			btnState[b] = TOUCH_BTN_STATE.NONE;

		if (paus)
			return;

		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			int b = BtnAt(touch.position);

			if (b < 0)
				continue;

			// Ended, and any other phase, counts as RELEASED. With two touches on one button, the
			// later one's state stands.
			if (touch.phase == TouchPhase.Began)
				btnState[b] = TOUCH_BTN_STATE.PRESSED;
			else if (touch.phase == TouchPhase.Stationary)
				btnState[b] = TOUCH_BTN_STATE.HELD;
			else if (touch.phase == TouchPhase.Moved)
				btnState[b] = TOUCH_BTN_STATE.MOVED;
			else
				btnState[b] = TOUCH_BTN_STATE.RELEASED;

			if (b == AIM && touch.phase == TouchPhase.Began)
			{
				// Each new touch flips zoom, and zoom_disabled always ends opposite to it.
				zoom_activated = !zoom_activated;
				zoom_disabled = !zoom_activated;
			}
		}
	}

	public virtual void Update()
	{
		UpdateStates();

		if (paus)
			return;

		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);

			// Only moving touches that are off every button and off the pause button steer the
			// view.
			if (touch.phase != TouchPhase.Moved || BtnAt(touch.position) >= 0 || OnPauseButton(touch.position))
				continue;

			if (GetComponent<Camera>())
			{
				// At the defaults, a pixel of drag is 5 × 0.02 = 0.1 degree. Pitch stays within
				// ±60.
				rotationY = Mathf.Clamp(rotationY + touch.deltaPosition.y * sensitivityY * invertFlag * 0.02f, minimumY, maximumY);
				transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
			}
			else
			{
				transform.Rotate(0, touch.deltaPosition.x * sensitivityX * 0.02f, 0);
			}
		}
	}

	public virtual void OnGUI()
	{
		// The camera's Mlook alone draws the buttons, at each of the frame's GUI events.
		if (!GetComponent<Camera>() || paus || LevelManager.actionCounter == 0)
			return;

		flagStyle.fontSize = (int)(40 * Screen.height / 600.0f);
		flagStyle.normal.textColor = Color.red;
		flagStyle.alignment = TextAnchor.MiddleCenter;

		for (int b = 0; b < 6; b++)
		{
			if (btnHidden[b])
				continue;

			GUI.DrawTexture(BtnRect(b), (Texture2D)Resources.Load(btnTexture[b]));

			// Any set flag bit marks the button with a red "!".
			if (btnFlags[b] != 0)
				GUI.Label(BtnRect(b), "!", flagStyle);
		}
	}
}
