// Stand-in for Unity's audio mixer (namespace UnityEngine.Audio): a level that is set is a line on standard output.
namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		public bool SetFloat (string name, float value)
		{
			System.Console.WriteLine ("mixer: " + name + " " + value);
			return true;
		}
	}
}
