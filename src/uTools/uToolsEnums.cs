/*
 * Signed play direction, loop styles, and five pointer events, numbered from zero in order.
 */
namespace uTools {

	public enum Direction {
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum LoopStyle {
		Once = 0,
		Loop = 1,
		PingPong = 2,
	}

	public enum Trigger {
		OnPointerEnter = 0,
		OnPointerDown = 1,
		OnPointerClick = 2,
		OnPointerUp = 3,
		OnPointerExit = 4,
	}
}
