// Stand-in for the Google Mobile Ads SDK: there is no ad network here. LoadAd reports a loaded ad at
// once; Show, Hide and Destroy each print one line naming the ad and the call.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition {
		Bottom
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class Ad {
		bool loaded;

		public event EventHandler AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public void LoadAd (AdRequest request) {
			loaded = true;
			if (AdLoaded != null) {
				AdLoaded (this, EventArgs.Empty);
			}
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			Console.WriteLine (GetType ().Name + " Show");
		}

		public void Hide () {
			Console.WriteLine (GetType ().Name + " Hide");
		}

		public void Destroy () {
			Console.WriteLine (GetType ().Name + " Destroy");
		}
	}

	public class BannerView : Ad {
		public BannerView (string adUnitId, AdSize size, AdPosition position) {
		}
	}

	public class InterstitialAd : Ad {
		public InterstitialAd (string adUnitId) {
		}
	}
}
