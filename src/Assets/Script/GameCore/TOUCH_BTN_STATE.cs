// The state of a touch on one of Mlook's buttons in this frame.
public enum TOUCH_BTN_STATE
{
	NONE,
	PRESSED,
	HELD,
	MOVED,
	/// <summary>
	/// Also given for Ended and for any phase but the three above.
	/// </summary>
	RELEASED
}
