/*
 * Checks that UIViewport sets its camera's rect and orthographic size from two corner transforms
 * as the main camera sees them, on a 200 by 100 screen that is restored afterwards.
 */
using UnityEngine;
using Xunit;

public class ViewportTests
{
	[Fact]
	public void ViewportCameraFollowsTheRectangleBetweenItsCorners()
	{
		Engine.Reset();
		int width = Screen.width, height = Screen.height;
		Screen.width = 200;
		Screen.height = 100;
		try
		{
			// The main camera sees 2 world units of height on 100 pixels: 50 pixels a unit.
			var main = new GameObject("main") { tag = "MainCamera" };
			main.AddComponent<Camera>().orthographicSize = 1f;
			Transform topLeft = new GameObject("topLeft").transform, bottomRight = new GameObject("bottomRight").transform;
			topLeft.position = new Vector3(-1f, 0.5f, 0f);
			bottomRight.position = new Vector3(1f, -0.5f, 0f);

			var go = new GameObject("viewport");
			Camera camera = go.AddComponent<Camera>();
			UIViewport viewport = go.AddComponent<UIViewport>();
			viewport.topLeft = topLeft;
			viewport.bottomRight = bottomRight;
			viewport.fullSize = 2f;
			Engine.Frame(0.02f);
			// At 50 pixels a unit around the screen centre, the corners fall at pixels 50-150
			// across and 25-75 up, giving the rect 0.25, 0.25, 0.5, 0.5; fullSize 2 times the 0.5
			// height fraction gives a size of 1.
			Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), camera.rect);
			Assert.Equal(1f, camera.orthographicSize);

			topLeft.position = new Vector3(-2f, 1f, 0f);
			Engine.Frame(0.02f);
			// The new top-left corner lands at pixel 0 across and 100 up, so the width becomes
			// 150/200 and the height 75/100, both 0.75, and the size becomes 2 × 0.75 = 1.5.
			Assert.Equal(new Rect(0f, 0.25f, 0.75f, 0.75f), camera.rect);
			Assert.Equal(1.5f, camera.orthographicSize);
		}
		finally
		{
			Screen.width = width;
			Screen.height = height;
			Engine.Reset();
		}
	}
}
