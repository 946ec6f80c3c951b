using UnityEngine;
using System.Collections;

/// <summary>
/// Fades out, switches the scene and fades back in. The fade's picture belongs to the renderer, so
/// only its timing is kept here.
/// </summary>
public class AutoFade : MonoBehaviour
{
	private static AutoFade m_Instance = null;

	public Color fadeColor;

	/// <summary>
	/// True from the start of a fade to the end of its fade-in.
	/// </summary>
	public static bool Fading
	{
		get { return m_Instance != null; }
	}

	public static void LoadLevel(string levelName, float fadeOutTime, float fadeInTime, Color color)
	{
		StartFade(levelName, null, fadeOutTime, fadeInTime, color);
	}

	/// <summary>
	/// The held load goes on once the fade-out ends.
	/// </summary>
	public static void LoadLevelAsync(string levelName, float fadeOutTime, float fadeInTime, Color color, AsyncOperation async)
	{
		StartFade(levelName, async, fadeOutTime, fadeInTime, color);
	}

	private static void StartFade(string levelName, AsyncOperation async, float fadeOutTime, float fadeInTime, Color color)
	{
		GameObject go = new GameObject("AutoFade");
		DontDestroyOnLoad(go);
		m_Instance = go.AddComponent<AutoFade>();
		m_Instance.fadeColor = color;
		m_Instance.StartCoroutine(m_Instance.Fade(levelName, async, fadeOutTime, fadeInTime));
	}

	private IEnumerator Fade(string levelName, AsyncOperation async, float fadeOutTime, float fadeInTime)
	{
		yield return new WaitForSeconds(fadeOutTime);
		if(async == null)
		{
			Application.LoadLevel(levelName);
		}
		else
		{
			async.allowSceneActivation = true;
			yield return async;
		}
		yield return new WaitForSeconds(fadeInTime);
		Destroy(gameObject);
	}
}
