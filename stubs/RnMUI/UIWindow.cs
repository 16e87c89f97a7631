// Stand-in for the RnM UI kit's window: windows register themselves, hold whether they are open, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWindow : MonoBehaviour
{
	static readonly List<UIWindow> windows = new List<UIWindow>();
	public int WindowId;
	public bool IsOpen { get; private set; }

	void Awake() { windows.Add(this); }
	void OnDestroy() { windows.Remove(this); }

	public static List<UIWindow> GetWindows()
	{
		windows.RemoveAll(w => w == null);
		return new List<UIWindow>(windows);
	}

	public static UIWindow GetWindow(int id)
	{
		foreach (UIWindow w in GetWindows()) if (w.WindowId == id) return w;
		return null;
	}

	public void Show() { IsOpen = true; Debug.Log("window " + WindowId + " (" + name + ") shown"); }
	public void Hide() { IsOpen = false; Debug.Log("window " + WindowId + " (" + name + ") hidden"); }
}
