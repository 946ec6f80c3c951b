using UnityEngine;

/// <summary>
/// Shows a short message on the UILabel of the object "MessageManager".
/// </summary>
public class MessageManager : MonoBehaviour
{
	public static void MakeMessage(string text, float seconds)
	{
		GameObject go = GameObject.Find("MessageManager");
		UILabel label = go.GetComponent<UILabel>();
		label.text = text;
		label.alpha = 1f;
		go.GetComponent<MessageManager>().Invoke("hideMessage", seconds);
	}
	
	private void hideMessage()
	{
		GetComponent<UILabel>().alpha = 0f;
	}
}
