// Stand-in for the Unity engine, not Unity itself: the components the scripts use, holding their
// state plainly. Sounds are written to standard output, so a run shows what is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public enum WrapMode { Once, Loop }
public enum RigidbodyConstraints { None, FreezeAll }
public enum ForceMode { Impulse }

public class AnimationClip : Object { }
public class AudioClip : Object { public float length; }

public class AnimationState {
	public WrapMode wrapMode;
	public int layer;
	public float length;
}

public class Animation : Behaviour {
	private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
	private HashSet<string> playing = new HashSet<string>();

	/// <summary>
	/// Any name yields a state here, new and empty with length 0, unlike Unity, which gives null
	/// for a clip the component lacks.
	/// </summary>
	public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();
	public void Play(string name) { playing.Clear(); playing.Add(name); }
	/// <summary>
	/// Switches at once, unlike Unity's timed blend.
	/// </summary>
	public void CrossFade(string name) => Play(name);
	public void Stop(string name) => playing.Remove(name);
	public bool IsPlaying(string name) => playing.Contains(name);
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume, minDistance;

	public void Play() => Heard(clip);
	public void PlayOneShot(AudioClip clip, float volumeScale) => Heard(clip);
	private void Heard(AudioClip c) => Console.WriteLine($"{Time.time:F2}s {name} plays {(c ? c.name : "nothing")}");
}

public class Rigidbody : Component {
	public RigidbodyConstraints constraints;
	public bool useGravity = true;
	public Vector3 velocity;

	public Vector3 position => transform.position;
	public void MovePosition(Vector3 position) => transform.position = position;
	public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
}

public class CapsuleCollider : Component {
	public int direction;
	public float radius = 0.5f, height;
}

public class SkinnedMeshRenderer : Behaviour { }

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
}
