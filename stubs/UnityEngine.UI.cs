// Stand-in for Unity UI (namespace UnityEngine.UI): a Text holds its string; a Button runs what the host
// wired to onClick when the player presses it.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		/// <summary>
		/// This is a plain delegate, unlike Unity's UnityEvent with its AddListener.
		/// </summary>
		public System.Action onClick;
	}
}
