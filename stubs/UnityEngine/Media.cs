// Stand-in for the Unity engine's Camera, AudioSource and AudioClip. Own code: a camera projects
// orthographically onto the Screen and draws nothing; an audio source's speaker is a line on
// standard output naming the clip.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>The viewport, as fractions of the screen.</summary>
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>Half the viewport's height, in world units.</summary>
		public float orthographicSize = 5f;

		/// <summary>The first active camera tagged "MainCamera".</summary>
		public static Camera main => Engine.SceneObjects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
			.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float width = rect.width * Screen.width, height = rect.height * Screen.height;
			float pixelsPerUnit = height / (2f * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3(rect.x * Screen.width + width / 2f + offset.x * pixelsPerUnit,
			                   rect.y * Screen.height + height / 2f + offset.y * pixelsPerUnit, offset.z);
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds; a blank placeholder clip is 0 long.</summary>
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		float startTime;

		/// <summary>True from Play until Stop or the clip's end; a looping source plays until Stop.</summary>
		public bool isPlaying => playing && (loop || Time.time < startTime + (clip ? clip.length : 0f));

		public void Play()
		{
			playing = true;
			startTime = Time.time;
			Debug.Log("[sound] " + (clip ? clip.name : "(no clip)") + (loop ? " (looping)" : ""));
		}

		public void Stop()
		{
			if (isPlaying) Debug.Log("[sound stopped] " + (clip ? clip.name : "(no clip)"));
			playing = false;
		}
	}
}
