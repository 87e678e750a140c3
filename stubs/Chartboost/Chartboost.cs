// A plain stand-in for the Chartboost ad SDK, written for this project: no network and no real ad;
// an interstitial that may be shown is written to the engine log and its events are raised.
using System;
using UnityEngine;

namespace ChartboostSDK {
	public enum CBImpressionError {
		Internal,
		NoAdFound
	}

	public enum CBClickError {
		Internal
	}

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ("Default");
		private readonly string name;

		private CBLocation (string _name) {
			name = _name;
		}

		public override string ToString () {
			return name;
		}
	}

	public static class Chartboost {
		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation> didDisplayInterstitial;
		public static event Action<CBLocation, CBClickError> didFailToRecordClick;

		public static void showInterstitial (CBLocation _location) {
			if (shouldDisplayInterstitial != null) {
				foreach (Func<CBLocation, bool> ask in shouldDisplayInterstitial.GetInvocationList ()) {
					if (!ask (_location)) {
						return;
					}
				}
			}
			Debug.Log ("Chartboost: interstitial shown at " + _location);
			if (didDisplayInterstitial != null) {
				didDisplayInterstitial (_location);
			}
			if (didDismissInterstitial != null) {
				didDismissInterstitial (_location);
			}
			if (didCloseInterstitial != null) {
				didCloseInterstitial (_location);
			}
		}
	}
}
