// Stand-in for UnityEngine's built-in components and assets: Camera, colliders, renderers, text,
// audio, animation, particles and textures. No drawing and no sound device: each keeps the state
// the game reads (a clip plays for its length, an animation runs for its clip's length).
using System.Collections.Generic;

namespace UnityEngine
{
	/// Every camera is orthographic here: orthographicSize is half the view's height in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		public float fieldOfView = 60f;

		/// <summary>
		/// This always projects orthographically and ignores the camera's rotation, unlike Unity,
		/// which uses the camera's full projection, perspective included.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float unit = Screen.height * 0.5f / orthographicSize;
			return new Vector3((p.x - c.x) * unit + Screen.width * 0.5f, (p.y - c.y) * unit + Screen.height * 0.5f, p.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			float unit = Screen.height * 0.5f / orthographicSize;
			return new Vector3((s.x - Screen.width * 0.5f) / unit + c.x, (s.y - Screen.height * 0.5f) / unit + c.y, c.z + s.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0f)), new Vector3(0f, 0f, 1f));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// The base collider never hits in this stub, unlike Unity, which tests the ray against the
		/// collider's shape.
		/// </summary>
		public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
	}

	/// A blank sprite's box: 0.2 world units a side unless a placeholder sets its size.
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(0.2f, 0.2f, 0.2f);
		public Vector3 extents { get { return size * 0.5f; } set { size = value * 2f; } }

		/// The game's rays run along z, so a hit is the ray's x,y inside the box's x,y.
		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			if (!enabled || !gameObject.activeInHierarchy) return false;
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(center, s);
			float hx = System.Math.Abs(extents.x * s.x), hy = System.Math.Abs(extents.y * s.y);
			if (System.Math.Abs(ray.origin.x - c.x) > hx || System.Math.Abs(ray.origin.y - c.y) > hy) return false;
			hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, c.z);
			hitInfo.distance = c.z - ray.origin.z;
			hitInfo.collider = this;
			return true;
		}
	}

	public class MaterialPropertyBlock
	{
		internal Dictionary<string, object> m_Values = new Dictionary<string, object>();
		public void SetFloat(string name, float value) { m_Values[name] = value; }
		public void AddFloat(string name, float value) { m_Values[name] = value; }
		public void SetColor(string name, Color value) { m_Values[name] = value; }
		public void AddColor(string name, Color value) { m_Values[name] = value; }
		public void SetVector(string name, Vector3 value) { m_Values[name] = value; }
		public void SetTexture(string name, Texture value) { m_Values[name] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		internal MaterialPropertyBlock m_Block;
		public void SetPropertyBlock(MaterialPropertyBlock block) { m_Block = block; }
		public void GetPropertyBlock(MaterialPropertyBlock block) { if (m_Block != null) block.m_Values = new Dictionary<string, object>(m_Block.m_Values); }
	}
	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Texture : Object
	{
		public int width = 64, height = 64;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	/// A blank clip: only its length.
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool playOnAwake;
		public float time;
		bool m_Playing;

		public bool isPlaying { get { return m_Playing; } }
		public void Play() { m_Playing = clip != null; time = 0f; }
		public void Stop() { m_Playing = false; time = 0f; }
		public void Pause() { m_Playing = false; }
		internal override void Tick(float dt)
		{
			if (!m_Playing || !enabled) return;
			time += dt * (pitch <= 0f ? 1f : pitch);
			if (clip.length <= time)
			{
				if (loop) time %= clip.length > 0f ? clip.length : 1f;
				else Stop();
			}
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		internal AnimationClip m_Clip;
		internal bool m_Playing;
		public float time;
		public float speed = 1f;
		public bool enabled;
		public float weight = 1f;
		public WrapMode wrapMode;
		public string name { get { return m_Clip.name; } }
		public float length { get { return m_Clip.length; } }
		public AnimationClip clip { get { return m_Clip; } }
		public float normalizedTime
		{
			get { return length > 0f ? time / length : 1f; }
			set { time = value * length; }
		}
	}

	/// Named clips with lengths (from the placeholder); one plays at a time, for its length.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		internal List<AnimationState> m_States = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get { foreach (AnimationState s in m_States) if (s.m_Clip.name == name) return s; return null; }
		}
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.m_Clip; }
		public void AddClip(AnimationClip c, string name)
		{
			c.name = name;
			AnimationState s = new AnimationState();
			s.m_Clip = c;
			s.wrapMode = c.wrapMode;
			m_States.Add(s);
			if (clip == null) clip = c;
		}
		public int GetClipCount() { return m_States.Count; }
		internal void SampleAt(AnimationClip c, float time) { AnimationState s = this[c.name]; if (s != null) s.time = time; }

		public bool isPlaying { get { foreach (AnimationState s in m_States) if (s.m_Playing) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.m_Playing; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState o in m_States) if (o != s) { o.m_Playing = false; o.enabled = false; }
			s.m_Playing = true;
			s.enabled = true;
			s.time = 0f;
			return true;
		}
		/// <summary>
		/// The mode is ignored here, so every other state stops, while Unity's StopSameLayer stops
		/// only the states on the same layer.
		/// </summary>
		public bool Play(string name, PlayMode mode) { return Play(name); }
		public void Stop() { foreach (AnimationState s in m_States) { s.m_Playing = false; s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.m_Playing = false; s.enabled = false; s.time = 0f; } }
		/// <summary>
		/// This does nothing here, while Unity applies the animation states' current times to the
		/// object.
		/// </summary>
		public void Sample() { }

		internal override void OnCloned()
		{
			List<AnimationState> states = m_States;
			m_States = new List<AnimationState>();
			foreach (AnimationState s in states)
			{
				AnimationState c = new AnimationState();
				c.m_Clip = s.m_Clip; c.wrapMode = s.wrapMode; c.speed = s.speed;
				m_States.Add(c);
			}
		}
		internal override void OnActivated() { if (playAutomatically && clip != null && !isPlaying) Play(); }
		internal override void Tick(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState s in m_States)
			{
				if (!s.m_Playing) continue;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) continue;
				if (s.speed >= 0f ? s.length <= s.time : s.time <= 0f) { s.m_Playing = false; s.enabled = false; }
			}
		}
	}

	/// No particles are made here, so a system is never alive.
	public class ParticleSystem : Component
	{
		public bool IsAlive() { return false; }
		public void Play() { }
		public void Stop() { }
	}

	public static class LayerMask
	{
		static List<string> s_Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string name)
		{
			// An unknown name is added as a new layer here, while Unity returns -1 for a layer
			// that is not defined.
			int i = s_Names.IndexOf(name);
			if (i < 0) { s_Names.Add(name); i = s_Names.Count - 1; }
			return i;
		}
	}

	/// Nothing is drawn; OnGUI code runs and its calls are accepted.
	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture) { }
	}

	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, Repaint = 7, Layout = 8 }

	/// The GUI event of the current OnGUI call: the host's finger.
	public class Event
	{
		public EventType type;
		public Vector2 mousePosition;
		public static Event current
		{
			get
			{
				Event e = new Event();
				// Only MouseDown, MouseUp or Repaint arise here, never Layout, which Unity sends
				// before each repaint.
				e.type = Input.GetButtonDown("Fire1") ? EventType.MouseDown : (Input.GetButtonUp("Fire1") ? EventType.MouseUp : EventType.Repaint);
				e.mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
				return e;
			}
		}
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
		/// <summary>
		/// This never reports a click in this stub, while Unity returns true on the frame the
		/// button is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
	}
}
