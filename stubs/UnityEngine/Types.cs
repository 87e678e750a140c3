// A plain stand-in for Unity, written for this project: values, input, camera, 2D physics, resources,
// PlayerPrefs, sound, animation and the application. The art and the sounds are missing: a resource
// is a blank placeholder that carries its path as its name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float _x, float _y) {
			x = _x;
			y = _y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float _x, float _y, float _z) {
			x = _x;
			y = _y;
			z = _z;
		}

		public static implicit operator Vector2 (Vector3 _v) {
			return new Vector2 (_v.x, _v.y);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float _x, float _y, float _width, float _height) {
			x = _x;
			y = _y;
			width = _width;
			height = _height;
		}
	}

	public class SerializeField : Attribute {
	}

	public enum SystemLanguage {
		English,
		Japanese
	}

	public static class Debug {
		public static void Log (object _message) {
			Engine.Log.Add (_message == null ? "Null" : _message.ToString ());
		}
	}

	public static class Application {
		/// <summary>
		/// Taken from LANG and settable here, while Unity's property is read-only.
		/// </summary>
		public static SystemLanguage systemLanguage { get; set; } =
			(Environment.GetEnvironmentVariable ("LANG") ?? "").StartsWith ("ja") ? SystemLanguage.Japanese : SystemLanguage.English;

		public static void OpenURL (string _url) {
			// Only logged; no browser opens.
			Debug.Log ("OpenURL: " + _url);
		}
	}

	public static class WWW {
		public static string EscapeURL (string _s) {
			return EscapeURL (_s, Encoding.UTF8);
		}

		public static string EscapeURL (string _s, Encoding _e) {
			StringBuilder sb = new StringBuilder ();
			foreach (byte b in _e.GetBytes (_s)) {
				char c = (char)b;
				if (char.IsAsciiLetterOrDigit (c) || c == '-' || c == '_' || c == '.' || c == '*') {
					sb.Append (c);
				} else if (c == ' ') {
					sb.Append ('+');
				} else {
					sb.Append ('%').Append (b.ToString ("x2"));
				}
			}
			return sb.ToString ();
		}
	}

	public static class Screen {
		public static int width { get; private set; } = 640;
		public static int height { get; private set; } = 1136;

		/// <summary>
		/// The fullscreen flag is ignored.
		/// </summary>
		public static void SetResolution (int _width, int _height, bool _fullscreen) {
			width = _width;
			height = _height;
		}
	}

	public static class Input {
		private static bool down, up;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown (int _button) {
			// Only button 0 exists here; Unity also reports the right and middle buttons.
			return _button == 0 && down;
		}

		public static bool GetMouseButtonUp (int _button) {
			return _button == 0 && up;
		}

		// ホスト用: 一フレームだけ押す、離す
		public static void Press (Vector3 _pos) {
			mousePosition = _pos;
			down = true;
		}

		public static void Release (Vector3 _pos) {
			mousePosition = _pos;
			up = true;
		}

		internal static void Clear () {
			down = false;
			up = false;
		}
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main {
			// Any camera on an active object is returned, not only an enabled one tagged
			// MainCamera as in Unity.
			get { return (Camera)FindObjectOfType (typeof(Camera)); }
		}

		// ここでは画面座標 = ワールド座標
		public Vector3 ScreenToWorldPoint (Vector3 _pos) {
			return _pos;
		}
	}

	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2 (1, 1);
	}

	public static class Physics2D {
		public static Collider2D OverlapPoint (Vector2 _point) {
			foreach (GameObject obj in Engine.Objects) {
				Collider2D col = obj.GetComponent<Collider2D> ();
				if (col && col.enabled && obj.activeInHierarchy) {
					Vector3 p = obj.transform.position;
					// Each collider is an unrotated box of its size centred on the object,
					// ignoring scale and offset, unlike Unity's shapes.
					if (Math.Abs (_point.x - p.x) <= col.size.x / 2 && Math.Abs (_point.y - p.y) <= col.size.y / 2) {
						return col;
					}
				}
			}
			return null;
		}
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public static class Resources {
		public static T Load<T> (string _path) where T : Object, new() {
			// Never null here, unlike Unity, which gives null for a path it cannot load.
			T asset = new T ();
			asset.name = _path;
			return asset;
		}

		public static void UnloadAsset (Object _asset) {
		}

		public static void UnloadUnusedAssets () {
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
			Debug.Log ("Sound: " + (clip ? clip.name : "none"));
		}

		public void Stop () {
		}
	}

	public class Animator : Behaviour {
		public void Play (string _stateName) {
			Debug.Log ("Animation " + name + ": " + _stateName);
		}
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		private static string FilePath {
			get { return Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "PlayerPrefs.txt"; }
		}

		internal static void Reload () {
			values.Clear ();
			if (File.Exists (FilePath)) {
				foreach (string line in File.ReadAllLines (FilePath)) {
					int eq = line.IndexOf ('=');
					if (eq > 0) {
						values [line.Substring (0, eq)] = line.Substring (eq + 1);
					}
				}
			}
		}

		public static string GetString (string _key, string _defaultValue) {
			string value;
			return values.TryGetValue (_key, out value) ? value : _defaultValue;
		}

		public static void SetString (string _key, string _value) {
			values [_key] = _value;
		}

		public static int GetInt (string _key, int _defaultValue) {
			int value;
			return int.TryParse (GetString (_key, null), out value) ? value : _defaultValue;
		}

		public static void SetInt (string _key, int _value) {
			values [_key] = _value.ToString ();
		}

		public static void DeleteAll () {
			values.Clear ();
		}

		public static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> kv in values) {
				lines.Add (kv.Key + "=" + kv.Value);
			}
			File.WriteAllLines (FilePath, lines);
		}
	}
}
