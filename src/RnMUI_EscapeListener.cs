/*
 * On Escape release, hides every open UIWindow, and only when none was open toggles the game menu
 * window found by ID 5.
 */
using UnityEngine;
using System.Collections.Generic;

public class RnMUI_EscapeListener : MonoBehaviour {

	private const int GameMenuWindowID = 5;

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			List<UIWindow> windows = UIWindow.GetWindows();
			// This flag makes one press either close windows or toggle the menu, never both.
			bool isHandled = false;

			foreach(UIWindow window in windows)
			{
				if(window.IsOpen)
				{
					isHandled = true;
					window.Hide();
				}
			}

			if(!isHandled)
			{
				UIWindow menuWindow = UIWindow.GetWindow(GameMenuWindowID);
				if(menuWindow != null)
				{
					if(menuWindow.IsOpen)
					{
						menuWindow.Hide();
					}
					else
					{
						menuWindow.Show();
					}
				}
			}
		}
	}
}
