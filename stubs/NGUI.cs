// Stand-in for the NGUI plug-in: the widgets and helpers that the scripts call, holding their
// values without drawing. A click reaches an object as the message OnClick, as NGUI sends it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public int width = 50;
	public int height = 50;
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(target ?? gameObject).SendMessage(functionName, gameObject);
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}
}
