// Stand-in for InControl, the game-pad input library: the active device's buttons and left stick, which
// the host sets. A button press reads as WasPressed in the next frame only.
using UnityEngine;

namespace InControl
{
	public class InputControl
	{
		int pressedFrame = -1;
		public bool WasPressed { get { return pressedFrame == Time.frameCount; } }
		public void Press() { pressedFrame = Time.frameCount + 1; }
	}

	public class InputDevice
	{
		public readonly InputControl Action1 = new InputControl(), Action2 = new InputControl(), Action3 = new InputControl(), Action4 = new InputControl(), LeftBumper = new InputControl();
		public float LeftStickY;
	}

	public static class InputManager
	{
		public static InputDevice ActiveDevice = new InputDevice();
	}
}
