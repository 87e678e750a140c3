// A plain stand-in for Unity, written for this project: the part of the engine that runs scenes
// (life cycle, coroutines on its own clock, scene loading) and the engine log. The host program
// (the example) registers the scenes, boots the first one and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameStep = 1f / 60f;

		public static readonly List<string> Log = new List<string> ();
		internal static readonly List<GameObject> Objects = new List<GameObject> ();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		private static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static bool loading;
		private static string pendingScene;
		private static int frameCount;

		public static double time { get; private set; }
		public static string SceneName { get; private set; }

		public static IEnumerable<GameObject> SceneObjects {
			get { return Objects.ToArray (); }
		}

		// 待っているコルーチン、シーンの読み込み、まだ呼ばれていない Start があるか
		public static bool Waiting {
			get { return coroutines.Count > 0 || pendingScene != null || Behaviours ().Exists (b => !b.started); }
		}

		public static void RegisterScene (string _name, Action _build) {
			scenes [_name] = _build;
		}

		// アプリの起動: 状態を初期化し、最初のシーンを読み込む
		public static void Boot (string _sceneName) {
			Unload ();
			Log.Clear ();
			time = 0;
			frameCount = 0;
			Screen.SetResolution (640, 1136, true);
			Input.Clear ();
			PlayerPrefs.Reload ();
			Load (_sceneName);
		}

		public static void Quit () {
			PlayerPrefs.Save ();
			Unload ();
		}

		public static void Frame () {
			foreach (Behaviour b in Behaviours ()) {
				if (!b.started) {
					b.started = true;
					object ret = Call (b, "Start", null);
					if (ret is IEnumerator) {
						Run (new Coroutine (b, (IEnumerator)ret));
					}
				}
			}
			foreach (Behaviour b in Behaviours ()) {
				if (b.started && b.gameObject.activeInHierarchy && b.enabled) {
					Call (b, "Update", null);
				}
			}
			foreach (Coroutine co in coroutines.ToArray ()) {
				if (coroutines.Contains (co) && frameCount >= co.resumeFrame && time >= co.resumeTime) {
					coroutines.Remove (co);
					Run (co);
				}
			}
			Input.Clear ();
			frameCount++;
			// The clock moves a fixed 1/60 s per frame, unlike Unity's Time.time, which follows
			// real elapsed time, so waits here depend only on frames run.
			time += FrameStep;
			if (pendingScene != null) {
				string next = pendingScene;
				Unload ();
				Load (next);
			}
		}

		internal static void LoadScene (string _name) {
			pendingScene = _name;
		}

		private static void Load (string _name) {
			pendingScene = null;
			SceneName = _name;
			loading = true;
			scenes [_name] ();
			loading = false;
			foreach (GameObject obj in Objects.ToArray ()) {
				if (obj.activeInHierarchy) {
					Activate (obj);
				}
			}
		}

		private static void Unload () {
			foreach (GameObject obj in Objects.ToArray ()) {
				if (obj.activeInHierarchy) {
					Deactivate (obj);
				}
			}
			// Objects are only marked destroyed and no OnDestroy is sent, unlike Unity, which
			// calls it on each behaviour destroyed with the scene.
			foreach (GameObject obj in Objects) {
				obj.destroyed = true;
				foreach (Component comp in obj.components) {
					comp.destroyed = true;
				}
			}
			Objects.Clear ();
			coroutines.Clear ();
			pendingScene = null;
		}

		private static List<Behaviour> Behaviours () {
			List<Behaviour> list = new List<Behaviour> ();
			foreach (GameObject obj in Objects.ToArray ()) {
				if (obj.activeInHierarchy) {
					foreach (Component comp in obj.components) {
						if (comp is MonoBehaviour && ((Behaviour)comp).enabled && ((Behaviour)comp).awoken) {
							list.Add ((Behaviour)comp);
						}
					}
				}
			}
			return list;
		}

		internal static void Activate (GameObject _obj) {
			foreach (Component comp in _obj.components.ToArray ()) {
				Behaviour b = comp as Behaviour;
				if (b == null || !_obj.activeInHierarchy) {
					continue;
				}
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake", null);
				}
				if (b.enabled && !b.onEnabled && _obj.activeInHierarchy) {
					b.onEnabled = true;
					Call (b, "OnEnable", null);
				}
			}
		}

		internal static void Deactivate (GameObject _obj) {
			coroutines.RemoveAll (co => ReferenceEquals (co.owner.gameObject, _obj));
			foreach (Component comp in _obj.components.ToArray ()) {
				Behaviour b = comp as Behaviour;
				if (b != null && b.onEnabled) {
					b.onEnabled = false;
					Call (b, "OnDisable", null);
				}
			}
		}

		// 名前でメソッドを呼ぶ (非公開も)。スクリプトの例外は Unity と同じくログに出して続ける
		internal static object Call (object _target, string _methodName, object[] _args) {
			MethodInfo method = null;
			for (Type t = _target.GetType (); t != null && method == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == _methodName && m.GetParameters ().Length <= (_args == null ? 0 : _args.Length)) {
						method = m;
						break;
					}
				}
			}
			if (method == null) {
				return null;
			}
			try {
				return method.Invoke (_target, method.GetParameters ().Length == 0 ? null : _args);
			} catch (TargetInvocationException e) {
				Log.Add ("Exception: " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour _owner, string _methodName, object[] _args) {
			IEnumerator routine = Call (_owner, _methodName, _args) as IEnumerator;
			Coroutine co = new Coroutine (_owner, routine);
			if (routine != null) {
				Run (co);
			}
			return co;
		}

		// 次の yield まで進め、待ちを登録する
		private static void Run (Coroutine _co) {
			bool more;
			try {
				more = _co.routine.MoveNext ();
			} catch (Exception e) {
				Log.Add ("Exception: " + e.GetType ().Name + ": " + e.Message);
				more = false;
			}
			if (!more || !_co.owner || !_co.owner.gameObject.activeInHierarchy) {
				return;
			}
			WaitForSeconds wait = _co.routine.Current as WaitForSeconds;
			_co.resumeFrame = frameCount + 1;
			// Anything yielded other than WaitForSeconds resumes on the next frame, a yielded
			// coroutine included. Unity instead waits for a yielded coroutine to finish.
			_co.resumeTime = wait != null ? time + wait.seconds : 0;
			coroutines.Add (_co);
		}
	}

	public class Coroutine {
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal int resumeFrame;
		internal double resumeTime;

		internal Coroutine (Behaviour _owner, IEnumerator _routine) {
			owner = (MonoBehaviour)_owner;
			routine = _routine;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float _seconds) {
			seconds = _seconds;
		}
	}
}
