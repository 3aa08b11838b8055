/*
 * Checks three menu cursors, startScreenSelect, pauseSelect and pauseSelectVisual, against a
 * tutorial page object that receives the chosen method. Cursor<T> loads a menu scene with up and
 * down sound placeholders, three target objects and the method names. The tests then push the
 * InControl stick or the Vertical axis frame by frame and press Submit or Action1 to see which
 * page shows.
 */
using InControl;
using UnityEngine;
using Xunit;

public class CursorTests : Scene
{
	tutorial pages;

	/// <summary>
	/// The three cursor types share these field names but no type that declares them, so the fields
	/// are set through reflection by name. A missing field makes GetField return null, and the
	/// SetValue call then throws.
	/// </summary>
	T Cursor<T>(string[] methods) where T : MonoBehaviour
	{
		T cursor = null;
		Engine.Load("menu", () =>
		{
			Engine.Placeholder("uiUp");
			Engine.Placeholder("uiDown");
			pages = Add<tutorial>("pages");
			Engine.Fill(pages);
			cursor = Add<T>("cursor");
			var fields = typeof(T);
			fields.GetField("selectedObject").SetValue(cursor, new[] { Engine.Placeholder("a"), Engine.Placeholder("b"), Engine.Placeholder("c") });
			fields.GetField("method").SetValue(cursor, methods);
			fields.GetField("objectWithScript").SetValue(cursor, pages.gameObject);
			fields.GetField("control2").SetValue(cursor, pages.gameObject);
		});
		return cursor;
	}

	[Fact]
	public void StartScreenCursorStepsOncePerPushNeverPastAnEndAndSubmitBroadcastsTheChoice()
	{
		var cursor = Cursor<startScreenSelect>(new[] { "showTut1", "showTut2", "showTut3" });
		cursor.selectedObject[2].transform.position = new Vector3(0, -2, 0);
		// Holding the stick at -1 for 0.2 s gives one step, and the stick must return to 0 before
		// -0.8 counts again. With three items the state stops at 2 however many pushes follow.
		Assert.Equal(0, cursor.state);

		InputManager.ActiveDevice.LeftStickY = -1;
		Engine.Run(0.2f);
		Assert.Equal(1, cursor.state);
		InputManager.ActiveDevice.LeftStickY = 0;
		Engine.Frame();
		InputManager.ActiveDevice.LeftStickY = -0.8f;
		Engine.Frame();
		InputManager.ActiveDevice.LeftStickY = 0;
		Engine.Frame();
		InputManager.ActiveDevice.LeftStickY = -0.8f;
		Engine.Frame();
		Assert.Equal(2, cursor.state);
		Assert.Equal(new Vector3(0, -2, 0), cursor.transform.position);
		Assert.Equal("showTut3", cursor.methodToCall);

		Press("Submit");
		Assert.True(pages.tut3.activeSelf && !pages.tut1.activeSelf);

		InputManager.ActiveDevice.LeftStickY = 0;
		// With the stick back at 0 the Vertical axis moves the cursor up. A value of 0.4 leaves
		// the state alone, and two more full pushes from 1 stop at 0. The two earlier downward
		// steps each played uiDown, hence 2.
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.2f);
		Input.SetAxis("Vertical", 0.4f);
		Engine.Frame();
		Assert.Equal(1, cursor.state);
		Input.SetAxis("Vertical", 0);
		Engine.Frame();
		Input.SetAxis("Vertical", 1);
		Engine.Frame();
		Input.SetAxis("Vertical", 0);
		Engine.Frame();
		Input.SetAxis("Vertical", 1);
		Engine.Frame();
		Assert.Equal(0, cursor.state);
		Assert.Equal(2, GameObject.Find("uiDown").GetComponent<AudioSource>().timesPlayed);

		InputManager.ActiveDevice.Action1.Press();
		Engine.Frame();
		Assert.True(pages.tut1.activeSelf && !pages.tut3.activeSelf);
		// Calling camControls directly leaves the first page shown.
		cursor.camControls();
		Assert.True(pages.tut1.activeSelf);
	}

	[Fact]
	public void PauseCursorSendsTheChosenMethodAndTheVisualCursorOnlyMoves()
	{
		var cursor = Cursor<pauseSelect>(new[] { "showTut1", "showTut2", "showTut3" });
		Input.SetAxis("Vertical", -1);
		Engine.Run(0.5f);
		Assert.Equal(1, cursor.state);
		InputManager.ActiveDevice.Action1.Press();
		Engine.Frame();
		Assert.True(pages.tut2.activeSelf);

		// The visual cursor moves on the same input, but Submit leaves the pages untouched: the
		// first and third stay shown although the cursor rests on showTut2.
		Engine.Reset();
		var visual = Cursor<pauseSelectVisual>(new[] { "showTut1", "showTut2", "showTut3" });
		Input.SetAxis("Vertical", -1);
		Engine.Run(0.5f);
		Press("Submit");
		Assert.Equal(1, visual.state);
		Assert.Equal("showTut2", visual.methodToCall);
		Assert.True(pages.tut1.activeSelf && pages.tut3.activeSelf);
	}
}
