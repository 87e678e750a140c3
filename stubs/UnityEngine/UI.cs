// A plain stand-in for Unity, written for this project: the UI components the scripts use.
using System;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {
			private Action listeners;

			public void AddListener (Action _call) {
				listeners += _call;
			}

			public void Invoke () {
				if (listeners != null) {
					listeners ();
				}
			}
		}
	}
}
