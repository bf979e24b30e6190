// Stand-in for the Unity engine's built-in components and assets the scripts use (Camera, Animator,
// AudioSource, colliders, ParticleSystem, SpriteRenderer, Sprite, Texture2D, WWW). Not Unity: no
// rendering, physics or animation clips; each keeps the state the scripts read and set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				return Engine.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);
			}
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			float halfHeight = orthographicSize, halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 d = p - transform.position;
			return new Vector3 ((d.x / halfWidth + 1f) * Screen.width / 2f, (d.y / halfHeight + 1f) * Screen.height / 2f, d.z);
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName (string name) { return state == name; }
	}

	/// <summary>A trigger makes its state current at once; the host reads the triggers set since it last looked.</summary>
	public class Animator : Behaviour
	{
		public string state = "";
		public List<string> triggers = new List<string> ();
		public Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetTrigger (string name) { state = name; triggers.Add (name); }
		public void ResetTrigger (string name) { triggers.Remove (name); }
		public void SetInteger (string name, int value) { integers[name] = value; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) { Debug.Log ("[Audio] " + gameObject.name + " plays " + clip.name); }
	}

	public class Collider2D : Behaviour { }
	public class CircleCollider2D : Collider2D { }
	public class ParticleSystem : Component { }

	public class SpriteRenderer : Component
	{
		public Color color = new Color (1, 1, 1, 1);
		public Sprite sprite;
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Bounds bounds;

		/// <summary>A sprite of the rectangle, at 100 pixels a unit.</summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { bounds = new Bounds (new Vector3 (), new Vector3 (rect.width / 100f, rect.height / 100f, 0)) };
		}
	}

	/// <summary>Fetches http:// and file:// URLs for real.</summary>
	public class WWW
	{
		static readonly HttpClient http = new HttpClient ();
		readonly Task<byte[]> fetch;

		public WWW (string url) { fetch = Get (url); }

		static Task<byte[]> Get (string url)
		{
			try {
				var uri = new Uri (url);
				if (uri.IsFile) return Task.FromResult (File.ReadAllBytes (uri.LocalPath));
				if (uri.Scheme == "http" || uri.Scheme == "https") return http.GetByteArrayAsync (uri);
				throw new NotSupportedException ("unsupported protocol " + uri.Scheme);
			} catch (Exception e) {
				return Task.FromException<byte[]> (e);
			}
		}

		/// <summary>Frames here run faster than the network, so a frame waits for the answer (up to 10 s).</summary>
		internal bool Finish ()
		{
			try { fetch.Wait (10000); } catch (AggregateException) { }
			return fetch.IsCompleted;
		}

		public string error {
			get { return fetch.IsFaulted ? fetch.Exception.InnerException.Message : null; }
		}

		byte[] bytes { get { return fetch.Result; } }

		public string text { get { return System.Text.Encoding.UTF8.GetString (bytes); } }

		/// <summary>The image's size, read from its PNG header.</summary>
		public Texture2D texture {
			get {
				byte[] b = bytes;
				if (b.Length < 24 || b[1] != 'P' || b[2] != 'N' || b[3] != 'G') return new Texture2D (8, 8);
				return new Texture2D (BigEndian (b, 16), BigEndian (b, 20));
			}
		}

		static int BigEndian (byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}
}
